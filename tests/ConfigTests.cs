// Tests of the rules no job test reaches: hero grade caps, endless rounds past the data, the waves' decimals in any locale, the boss path loop, VisibleUtil's margins.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class ConfigTests
{
	static ConfigTests()
	{
		// Gives the run its own GAME_DATA folder under the temp path, named by process id, unless
		// one is already set. A static constructor runs once, before the class's first test.
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_DATA")))
		{
			Environment.SetEnvironmentVariable("GAME_DATA", Path.Combine(Path.GetTempPath(), "game-data-tests-" + Environment.ProcessId));
		}
	}

	static void Load()
	{
		ConfigManager.InitAllData();
	}

	// ---- heroes: grades, caps and prices
	[Fact]
	public void HeroGradesAndLevelCaps()
	{
		Load();
		for (uint h = 1; h <= 5; h++)
		{
			uint last = 0;
			// For heroes 1 to 5 and grades 1 to 3, each cap must rise with the grade and
			// IsMaxLevel must turn true exactly at it. The top cap must be at least 80, with level
			// data for each level up to it.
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
			// Hero 1 may be free; heroes 2 to 5 each cost coins or diamonds.
			if (h > 1)
				Assert.True(HeroTypeData.GetData(h).BuyHeroMoney + HeroTypeData.GetData(h).BuyHeroGold > 0);
		}
		// Hero 9, past the five checked, already counts as at its top grade and level.
		Assert.True(HeroTypeData.IsMaxGrade(9, 1));
		Assert.True(HeroTypeData.IsMaxLevel(9, 1, 1));
	}

	// ---- endless rounds past the last one in the data take the rounds there are
	[Fact]
	public void EndlessRoundElevenTakesRoundOnesWaves()
	{
		Load();
		bool endless = Global.IsEndless;
		try
		{
			// The try/finally puts IsEndless back and reloads the enemy data, so later tests see
			// the usual tables.
			Global.IsEndless = true;
			ConfigManager.InitEnemy();
			Assert.Equal(GeneratorsData.getWaveCount(1), GeneratorsData.getWaveCount(11));
			// Round 11 returns the very same list object as round 1, while round 10 has its own.
			Assert.Same(GeneratorsData.getEnemyGenerators(1, 0), GeneratorsData.getEnemyGenerators(11, 0));
			Assert.NotSame(GeneratorsData.getEnemyGenerators(1, 0), GeneratorsData.getEnemyGenerators(10, 0));
		}
		finally
		{
			Global.IsEndless = endless;
			ConfigManager.InitEnemy();
		}
	}

	// ---- the waves' decimals read the same on a phone whose locale writes 3,5
	[Fact]
	public void WavesReadTheirDecimalsInEveryLocale()
	{
		Load();
		CultureInfo culture = CultureInfo.CurrentCulture;
		bool endless = Global.IsEndless;
		try
		{
			// de-DE writes three and a half as 3,5.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			// Loads the other mode's tables and then the current mode's, both under de-DE.
			Global.IsEndless = !endless;
			ConfigManager.InitEnemy();
			Global.IsEndless = endless;
			ConfigManager.InitEnemy();
			PassmonstermoveData first = GeneratorsData.getEnemyGenerators(1, 0)[0];
			// These exact values show that the data's decimal points were read as points.
			Assert.Equal(new[] { -1f, 3.5f, 0.5f }, new[] { first.genposX, first.genposY, first.gentime });
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
			Global.IsEndless = !endless;
			ConfigManager.InitEnemy();
			Global.IsEndless = endless;
			ConfigManager.InitEnemy();
		}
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
	public void BossPathLoopsAfterArrival()
	{
		Load();
		NewScene();
		GameObject go = new GameObject("Boss");
		go.transform.position = new Vector3(0, 7, -5);
		MoveBase move = go.AddComponent<MoveBase>();
		move.InitMovePathById(21);
		bool crossed = false;
		// Runs 2400 steps. After the first 360, the boss must be past path point 0 and on screen
		// with no margin, and at some step it must come within 0.1 of x = 0.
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
		// A positive margin narrows the area: with 0.2, x = 2.9 lies past 3 - 0.2 = 2.8. A margin
		// of -2 widens it, so y = -6.9 is in and -7.1 is out.
		Assert.False(VisibleUtil.IsInScreen(new Vector3(2.9f, 0, 0), new Vector2(0.2f, 0)));
		Assert.True(VisibleUtil.IsInScreen(new Vector3(4.9f, -6.9f, 0), new Vector2(-2, -2)));
		Assert.False(VisibleUtil.IsInScreen(new Vector3(0, -7.1f, 0), new Vector2(-2, -2)));
		// 80 pixels out of an 800-pixel screen spanning 10 world units is 1 unit.
		Assert.Equal(1f, VisibleUtil.getWorldSize(new Vector2(80, 80)).y, 4);
		// z is ignored, so the 3-4 offset in x and y gives 5.
		Assert.Equal(5f, VisibleUtil.getDistance2D(new Vector3(0, 0, 3), new Vector3(3, 4, -1)), 4);
		// a bullet moving down its own axis: straight down is 0, towards +x is 90
		Assert.Equal(0f, VisibleUtil.getLookAngle(Vector3.zero, new Vector3(0, -1, 0)), 3);
		Assert.Equal(90f, VisibleUtil.getLookAngle(Vector3.zero, new Vector3(1, 0, 0)), 3);
	}
}
