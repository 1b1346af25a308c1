// Tests of the game's config tables (Resources/Config/*.xml), MoveBase paths, VisibleUtil and the save file.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ConfigTests
{
	static ConfigTests()
	{
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_DATA")))
		{
			Environment.SetEnvironmentVariable("GAME_DATA", Path.Combine(Path.GetTempPath(), "game-data-tests-" + Environment.ProcessId));
		}
	}

	static void Load()
	{
		ConfigManager.InitAllData();
	}

	// ---- every table loads from the shipped files; a look-up answers null for an id it lacks
	[Fact]
	public void EveryTableLoadsAndLooksUp()
	{
		Load();
		Assert.Equal(36, TaskItemData.GetData(10).TaskLimlt);
		Assert.Null(TaskItemData.GetData(11));
		Assert.NotNull(PassSeactionDate.GetData(8));
		Assert.Null(PassSeactionDate.GetData(9));
		Assert.Equal(0, HeroTypeData.GetData(1).BuyHeroMoney + HeroTypeData.GetData(1).BuyHeroGold);
		Assert.Null(HeroTypeData.GetData(6));
		Assert.Equal("Heros/Hero2_3", HeroTypeData.GetHeroInfo(2, 3).heroProfab);
		Assert.Null(HeroTypeData.GetHeroInfo(2, 4));
		Assert.Equal(100, HeroLevelData.GetData(1, 1).needMoney);
		Assert.Null(HeroLevelData.GetData(1, 91));
		Assert.Equal(1, PassMenuInfoData.GetData(80).IsBossPass);
		Assert.Null(PassMenuInfoData.GetData(81));
		Assert.Equal("Cherry Powder", ItemTypeData.GetItem(1000).name);
		Assert.Equal("Icon_Item_015", ItemTypeData.GetItem(1004).icon);
		Assert.Null(ItemTypeData.GetItem(1005));
		Assert.Equal("300", ActioneGetData.GetData(1).DropIDNum[0]);
		Assert.Null(ActioneGetData.GetData(6));
		Assert.Equal(3u, PassInfo.GetData(1).SpeakNum);
		Assert.Null(PassInfo.GetData(81));
		Assert.Equal(4, MosterinfoData.GetTypeData(31).MonsterType);
		Assert.Null(MosterinfoData.GetTypeData(99));
		Assert.NotEmpty(DropRulesData.GetData(4).dropItems);
		Assert.Null(DropRulesData.GetData(0));
		Assert.NotNull(PathData.GetData(21));
		Assert.Null(PathData.GetData(999));
	}

	// ---- heroes: grades, caps and prices
	[Fact]
	public void HeroGradesAndLevelCaps()
	{
		Load();
		for (uint h = 1; h <= 5; h++)
		{
			uint last = 0;
			for (uint g = 1; g <= 3; g++)
			{
				HeroInfo info = HeroTypeData.GetHeroInfo(h, g);
				Assert.True(info.maxLevel > last, "caps rise with the grade");
				last = info.maxLevel;
				Assert.Equal(5, info.needCounts.Length);
				Assert.True(info.maxBulletLevel >= 0 && info.maxBulletLevel < HeroDamageDefines.HeroPowerAdust.Length);
				Assert.Equal(g == 3, HeroTypeData.IsMaxGrade(h, g));
				Assert.False(HeroTypeData.IsMaxLevel(h, g, info.maxLevel - 1));
				Assert.True(HeroTypeData.IsMaxLevel(h, g, info.maxLevel));
			}
			Assert.True(last >= 80);
			for (uint l = 1; l <= last; l++)
				Assert.NotNull(HeroLevelData.GetData(h, l));
			if (h > 1)
				Assert.True(HeroTypeData.GetData(h).BuyHeroMoney + HeroTypeData.GetData(h).BuyHeroGold > 0);
		}
		Assert.True(HeroTypeData.IsMaxGrade(9, 1));
		Assert.True(HeroTypeData.IsMaxLevel(9, 1, 1));
	}

	// ---- passes, waves, bosses, paths
	[Fact]
	public void PassesWavesAndPaths()
	{
		Load();
		bool endless = Global.IsEndless;
		try
		{
			Global.IsEndless = false;
			ConfigManager.InitEnemy();
			for (uint p = 1; p <= 80; p++)
			{
				PassMenuInfoData data = PassMenuInfoData.GetData(p);
				Assert.Equal(p % 10 == 0 ? 1 : 0, data.IsBossPass);
				Assert.Equal(data.DropNum, data.DropID.Length);
				Assert.True(data.MapID <= 5);
				Assert.NotNull(PassInfo.GetData(p));
				int waves = GeneratorsData.getWaveCount((int)p);
				Assert.InRange(waves, 2, 5);
				for (uint w = 0; w < waves; w++)
				{
					foreach (PassmonstermoveData e in GeneratorsData.getEnemyGenerators(p, w))
					{
						Assert.InRange(MosterinfoData.GetTypeData(e.Monstertype).MonsterType, 1, 3);
						Assert.NotNull(DropRulesData.GetData((int)e.dropId));
						PathData path = PathData.GetData(e.movePathId);
						Assert.False(path.loop);
						Assert.True(e.GetGenPos().y * 2 > 5, "spawned above the screen");
						Vector3 end = path.points[path.points.Count - 1];
						Assert.True(Math.Abs(end.x) > 5 || Math.Abs(end.y) > 7, "the path leaves the screen");
					}
				}
			}
			Assert.Equal(9, GeneratorsData.BossGeneratorsList.Count);
			foreach (PassmonstermoveData b in GeneratorsData.BossGeneratorsList)
			{
				Assert.Equal(4, MosterinfoData.GetTypeData(b.Monstertype).MonsterType);
				Assert.True(PathData.GetData(b.movePathId).loop);
			}
			Global.IsEndless = true;
			ConfigManager.InitEnemy();
			Assert.True(GeneratorsData.getWaveCount(10) > 0);
		}
		finally
		{
			Global.IsEndless = endless;
			ConfigManager.InitEnemy();
		}
	}

	// the dialogue of pass 1: the last line hands over (IsEnd 0), a monster speaks with a name
	[Fact]
	public void PassOneDialogue()
	{
		Load();
		uint n = PassInfo.GetData(1).SpeakNum;
		Assert.Equal(1, PassInfo.GetPassPlayData(1, 0).SpreakManType);
		Assert.Equal(0, PassInfo.GetPassPlayData(1, n - 1).IsEnd);
		Assert.False(string.IsNullOrEmpty(PassInfo.GetPassPlayData(1, n - 1).SpeakName));
		Assert.Null(PassInfo.GetPassPlayData(1, n));
	}

	// ---- MoveBase and VisibleUtil in the engine
	static GameObject NewScene()
	{
		Engine.Reset();
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}

	[Fact]
	public void MoveBaseFollowsItsPathAndStops()
	{
		Load();
		NewScene();
		GameObject go = new GameObject("Monster");
		go.transform.position = new Vector3(-2, 7, -5);
		MoveBase move = go.AddComponent<MoveBase>();
		move.InitMovePathById(7);     // (-2,4) then down to (-2,-8), 2.5 units/s
		Assert.Equal(0, move.PathIndex);
		Assert.False(move.CanBullet());
		Engine.Run(1.5f);
		Assert.Equal(1, move.PathIndex);
		Assert.True(move.CanBullet());
		Assert.Equal(-2f, go.transform.position.x, 3);
		Assert.Equal(-5f, go.transform.position.z, 3);
		move.Stop = true;
		Vector3 at = go.transform.position;
		Engine.Run(1f);
		Assert.Equal(at.y, go.transform.position.y, 4);
		Assert.False(move.CanBullet());
	}

	[Fact]
	public void BossPathLoopsAfterArrival()
	{
		Load();
		NewScene();
		GameObject go = new GameObject("Boss");
		go.transform.position = new Vector3(0, 7, -5);
		MoveBase move = go.AddComponent<MoveBase>();
		move.InitMovePathById(21);
		bool crossed = false;
		for (int i = 0; i < 60 * 40; i++)
		{
			Engine.Step();
			if (i > 60 * 6)
			{
				Assert.True(move.PathIndex > 0);
				Assert.True(VisibleUtil.IsInScreen(go.transform.position, new Vector2(0, 0)));
				crossed |= Math.Abs(go.transform.position.x) < 0.1f;
			}
		}
		Assert.True(crossed);
	}

	[Fact]
	public void VisibleUtilRules()
	{
		NewScene();
		// 480x800, orthographicSize 5: x in [-3,3], y in [-5,5]
		Assert.True(VisibleUtil.IsInScreen(new Vector3(2.9f, 4.9f, 0), new Vector2(0, 0)));
		Assert.False(VisibleUtil.IsInScreen(new Vector3(2.9f, 0, 0), new Vector2(0.2f, 0)));
		Assert.True(VisibleUtil.IsInScreen(new Vector3(4.9f, -6.9f, 0), new Vector2(-2, -2)));
		Assert.False(VisibleUtil.IsInScreen(new Vector3(0, -7.1f, 0), new Vector2(-2, -2)));
		Assert.Equal(1f, VisibleUtil.getWorldSize(new Vector2(80, 80)).y, 4);
		Assert.Equal(5f, VisibleUtil.getDistance2D(new Vector3(0, 0, 3), new Vector3(3, 4, -1)), 4);
		// a bullet moving down its own axis: straight down is 0, towards +x is 90
		Assert.Equal(0f, VisibleUtil.getLookAngle(Vector3.zero, new Vector3(0, -1, 0)), 3);
		Assert.Equal(90f, VisibleUtil.getLookAngle(Vector3.zero, new Vector3(1, 0, 0)), 3);
	}

	// ---- the save file
	[Fact]
	public void SaveRoundTrip()
	{
		Load();
		SaveData save = new SaveData();
		save.key = "device-a";
		save.Money = 5000;
		save.AddHeroLevel(1);
		save.SetItemNum(4, 7);
		save.SetStarNum(79, 3);
		save.SetBuffNum(2);
		save.FormatSaveData();
		DataFileUtil util = new DataFileUtil();
		string file = Path.Combine(Path.GetTempPath(), "config-tests-" + Guid.NewGuid() + "/DowData.dat");
		util.CreateXML(file, util.SerializeObject(save, typeof(SaveData)));
		Assert.True(util.hasFile(file));
		SaveData back = (SaveData)util.DeserializeObject(util.LoadXML(file), typeof(SaveData));
		back.FormatLoadData();
		Assert.Equal("device-a", back.key);
		Assert.Equal(save.Money, back.Money);
		Assert.Equal(2u, back.GetHeroLevel(1));
		Assert.Equal(7u, back.GetItemNum(4));
		Assert.Equal(3u, back.GetStarNum(79));
		Assert.Equal(1u, back.GetBuffNum(2));
		Directory.Delete(Path.GetDirectoryName(file), true);
	}
}
