// The main menu's jobs (J3-J17, J21), played through the scenes with typed commands, and the rules they rest on.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// Every line `show` prints for that name, in order.
	static string[] All(string name)
	{
		return Host.Show().Split('\n').Where(l => l.StartsWith(name + ": ")).Select(l => l.Substring(name.Length + 2)).ToArray();
	}

	static void Give(int money, int gold = 20)
	{
		Play.Save.Money = money;
		Play.Save.Gold = gold;
		GameDataManager.SaveData();
	}

	static string Clicks(string name, int times)
	{
		return Play.Do(Enumerable.Repeat("click " + name, times).ToArray());
	}

	[Fact]
	public void J3_DailyRewardPaysTheDayOnceAndTheSeventhDayToo()
	{
		string save = Play.ToMenu();
		Assert.Equal(new[] { "x288", "x588", "x10", "x1288", "x30", "x5888", "x50" }, All("NumLabel"));
		Play.Save.ActionNum = 30;
		Play.Do("click Okbtn");
		Assert.Equal("1288", Play.Shown("Moneylabel"));
		Assert.Equal(0, Play.Save.ActionNum);
		Assert.Equal("button (off)", Play.Shown("Okbtn"));
		Assert.Contains("can't be clicked", Play.Do("click Okbtn"));
		Assert.Equal(1288, Play.Save.Money);

		Play.ToMenu(save);
		Assert.Null(Play.Shown("Okbtn"));

		Play.Save.getDayIndex = 5;
		Play.Save.getDayTimeMark = "yesterday";
		GameDataManager.SaveData();
		Play.ToMenu(save);
		Assert.Equal(Enumerable.Repeat("Received", 5).Concat(new[] { "x5888", "x50" }), All("NumLabel"));
		Play.Do("click Okbtn");
		Assert.Equal(1288 + 5888, Play.Save.Money);
		Play.Save.getDayTimeMark = "yesterday";
		GameDataManager.SaveData();
		Play.ToMenu(save);
		Play.Do("click Okbtn");
		Assert.Equal("70", Play.Shown("GlodLabel"));
		Assert.Equal(0u, Play.Save.getDayIndex);
	}

	[Fact]
	public void J4_TopBarFollowsCoinsAndDiamondsAndShowsThePrompts()
	{
		Play.ToMenuAfterReward();
		Play.Do("wait 4");
		Assert.Null(Play.Shown("PromptSprite"));
		Assert.Null(Play.Shown("TaskPromptSprite"));
		Give(20000, 5);
		Play.Do("click HeroBtn", "wait 1");
		Clicks("StrongBtn", 3);
		Play.Do("wait 4");
		Assert.Equal(Play.Save.Money.ToString(), Play.Shown("Moneylabel"));
		Assert.Equal("5", Play.Shown("GlodLabel"));
		Assert.Null(Play.Shown("PromptSprite"));
		Assert.Equal("Ui_Main_Prompt", Play.Shown("TaskPromptSprite"));
		Play.Do("click StrongBtn", "wait 4");
		Assert.Equal("Ui_Main_Prompt", Play.Shown("PromptSprite"));
		Clicks("StrongBtn", 6);
		Play.Do("click BackStartBtn", "wait 1", "click TaskBtn", "wait 0.5", "click item1/GetBtn", "click BackBtn", "wait 4");
		Assert.Equal("Ui_Main_Prompt", Play.Shown("TaskPromptSprite"));
		Play.Do("click TaskBtn", "wait 0.5", "click item8/GetBtn", "click BackBtn", "wait 4");
		Assert.Null(Play.Shown("TaskPromptSprite"));
	}

	[Fact]
	public void J5_HeroHouseShowsTheHeroAndBrowsesOneToFiveWrapping()
	{
		Play.ToMenuAfterReward();
		Play.Do("click HeroBtn", "wait 1");
		Assert.Equal(new[] { "1/30", "1000", "50", "1%", "Sakura", "Cherry Storm", "Head1", "100", "Up Cost" },
			new[] { "LevelLabel", "HpLabel", "AttackLabel", "ScoreLabel", "HeroName", "Skillname", "HeadIcon", "CostLabel", "Cost" }.Select(Play.Shown));
		Play.Do("click LeftChaneHeroBtn", "wait 2");
		Assert.Equal("Gourd Sage", Play.Shown("HeroName"));
		Assert.Equal("200", Play.Shown("CostLabel"));
		Assert.Equal("icon_system_gold", Play.Shown("CostSprite"));
		Assert.Equal("Buy Cost", Play.Shown("Cost"));
		Play.Do("click RightChaneHeroBtn", "wait 2", "click RightChaneHeroBtn", "wait 2");
		Assert.Equal("Raiden", Play.Shown("HeroName"));
		Assert.Equal("Hero2_1", Play.Shown("NewHeroSprite"));
	}

	[Fact]
	public void J6_BuyHeroSpendsItsPriceAndRefusesWithoutMoney()
	{
		Play.ToMenuAfterReward();
		Play.Do("click HeroBtn", "wait 1", "click RightChaneHeroBtn", "wait 2", "click BuyHeroBtn");
		Assert.Equal("button", Play.Shown("BuyHeroBtn"));
		Assert.Equal(1288, Play.Save.Money);
		Assert.False(Play.Save.IsHeroActived(2));
		Give(5000, 250);
		Play.Do("click BuyHeroBtn");
		Assert.Null(Play.Shown("BuyHeroBtn"));
		Assert.Equal("button", Play.Shown("StrongBtn"));
		Assert.Equal("Up Cost", Play.Shown("Cost"));
		Assert.Equal(2000, Play.Save.Money);
		Play.Do("click LeftChaneHeroBtn", "wait 2", "click LeftChaneHeroBtn", "wait 2", "click BuyHeroBtn");
		Assert.True(Play.Save.IsHeroActived(5));
		Assert.Equal(50, Play.Save.Gold);
	}

	[Fact]
	public void J7_StrengthenRaisesTheShownHeroToItsCapAndCounts()
	{
		Play.ToMenuAfterReward();
		Give(100000);
		int price = Enumerable.Range(1, 29).Sum(l => HeroLevelData.GetData(1, (uint)l).needMoney);
		Play.Do("click HeroBtn", "wait 1");
		Clicks("StrongBtn", 31);
		Assert.Equal("30/30", Play.Shown("LevelLabel"));
		Assert.Equal(100000 - price, Play.Save.Money);
		Assert.Equal("button (dark)", Play.Shown("StrongBtn"));
		Assert.Equal(new uint[] { 1, 10, 29, 5 }, new[] { Play.Save.GetroleTaskNums(1), Play.Save.GetroleTaskNums(8), Play.Save.GetroleTaskNums(9), Play.Save.GetActionItems(0) });
		Play.Do("click RightChaneHeroBtn", "wait 2", "click BuyHeroBtn", "click StrongBtn");
		Assert.Equal("2/30", Play.Shown("LevelLabel"));
		Assert.Equal(30u, Play.Save.GetHeroLevel(1));
		Play.Save.Money = 50;
		Play.Do("click StrongBtn");
		Assert.Equal(2u, Play.Save.GetHeroLevel(2));
		Assert.Equal(50, Play.Save.Money);
	}

	[Fact]
	public void J8_FlyThisHeroIsSavedAndUsedByStartAndBattle()
	{
		string save = Play.ToMenuAfterReward();
		Give(5000);
		Play.Do("click HeroBtn", "wait 1", "click RightChaneHeroBtn", "wait 2", "click BuyHeroBtn", "click ActionBtn");
		Assert.Equal(2u, Play.Save.CurHero);
		Assert.Equal("button (dark)", Play.Shown("ActionBtn"));
		Play.Do("click BackStartBtn", "wait 1");
		Assert.Equal("Raiden", Play.Shown("StratHeroNameLabel"));
		Play.ToMenu(save);
		Assert.Equal("Raiden", Play.Shown("StratHeroNameLabel"));
		Assert.Equal("Hero2_1", Play.Shown("HeroSprite"));
		Play.Do("click PassBtn", "wait 1", "click Pass1/PassBtn", "click FireBtn", "wait 3");
		Assert.Equal("GameSence", Engine.SceneName);
		Assert.Equal("Raiden", Play.Shown("HeroNameLabel"));
	}

	[Fact]
	public void J9_AdvanceNeedsTheCapMaterialsAndPriceUpToTheTopGrade()
	{
		Play.ToMenuAfterReward();
		Give(1000000);
		Play.Do("click HeroBtn", "wait 1");
		Clicks("StrongBtn", 29);
		Play.Do("click AdvanceBtn", "wait 1");
		Assert.Equal(new[] { "30/30", "30/60", "5000" }, new[] { "BeforLevenLabel", "AfateLevenLabel", "CostLabel" }.Select(Play.Shown));
		Assert.Equal("[-][ff6633]0[-]/8", Play.Shown("Material1"));
		int money = Play.Save.Money;
		Play.Do("click ChaneBtn");
		Assert.Equal(1u, Play.Save.GetheroGrade(1));
		Assert.Equal(money, Play.Save.Money);

		for (int i = 0; i < 5; i++) {
			Play.Save.SetItemNum(i, 30);
		}
		GameDataManager.SaveData();
		Play.Do("click BackStrongBtn", "wait 1.1", "click AdvanceBtn", "wait 1");
		Assert.Equal(new[] { "30/8", "30/3", "30/3", "30/3", "30/3" }, Enumerable.Range(1, 5).Select(i => Play.Shown("Material" + i)));
		Assert.Equal("Can evolve", Play.Shown("term"));
		Play.Do("click ChaneBtn");
		Assert.Equal(2u, Play.Save.GetheroGrade(1));
		Assert.Equal(money - 5000, Play.Save.Money);
		Assert.Equal(new uint[] { 22, 27, 27, 27, 27 }, Enumerable.Range(0, 5).Select(i => Play.Save.GetItemNum(i)));
		Assert.Null(Play.Shown("IsMax"));

		Play.Do("click BackStrongBtn", "wait 1.1");
		Clicks("StrongBtn", 30);
		Play.Do("click AdvanceBtn", "wait 1", "click ChaneBtn");
		Assert.Equal(3u, Play.Save.GetheroGrade(1));
		Assert.Equal("Max", Play.Shown("IsMax"));
		Assert.Equal("button (dark)", Play.Shown("ChaneBtn"));
	}

	[Fact]
	public void J10_BackToTheStartScreenShowsTheCurrentHero()
	{
		Play.ToMenuAfterReward();
		Give(5000);
		Play.Do("click HeroBtn", "wait 1", "click RightChaneHeroBtn", "wait 2", "click BackStartBtn", "wait 1");
		Assert.Equal("Sakura", Play.Shown("StratHeroNameLabel"));
		Play.Do("click HeroBtn", "wait 1", "click RightChaneHeroBtn", "wait 2", "click BuyHeroBtn", "click ActionBtn", "click StrongBtn");
		Play.Do("click AdvanceBtn", "wait 1", "click ChaneBcakStartBtn", "wait 1");
		Assert.Null(Play.Shown("ChaneBtn"));
		Assert.Equal(new[] { "Raiden", "Lv.2", "Hero2_1" }, new[] { "StratHeroNameLabel", "StratHeroLevelLabel", "HeroSprite" }.Select(Play.Shown));
	}

	[Fact]
	public void J11_PackShowsTheFiveMaterialsOwned()
	{
		Play.ToMenuAfterReward();
		for (int i = 0; i < 5; i++) {
			Play.Save.SetItemNum(i, (uint)(i * 3));
		}
		Play.Do("click PackBtn", "wait 0.1");
		Assert.Equal(new[] { "x0", "x3", "x6", "x9", "x12" }, Enumerable.Range(1, 5).Select(i => Play.Shown("Item" + i)));
		Play.Do("click CloseBtn");
		Assert.Null(Play.Shown("Item1"));
	}

	[Fact]
	public void J12_PassMenuSectionsPassesDetailsAndFire()
	{
		Play.ToMenuAfterReward();
		Play.Save.Seation = 2;
		Play.Save.Pass = 12;
		Play.Save.SetStarNum(0, 3);
		Play.Save.SetStarNum(1, 1);
		Play.Do("click PassBtn", "wait 1");
		Assert.Equal("Cherry Valley", Play.Shown("SectionName"));
		Assert.Equal(10, All("BtnName").Length);
		Assert.Equal(2, All("PassSart1").Length);
		Assert.Single(All("PassSart3"));
		Assert.DoesNotContain("button (off)", All("PassBtn"));
		Play.Do("click PassLastBtn", "wait 1");
		Assert.Equal("Chapter 8", Play.Shown("SectionNum"));
		Assert.EndsWith("(dark)", Play.Shown("Map"));
		Play.Do("click PassNextBtn", "wait 1", "click PassNextBtn", "wait 1");
		Assert.Equal("Elf Forest", Play.Shown("SectionName"));
		Assert.DoesNotContain("(dark)", Play.Shown("Map"));
		Assert.Equal(new[] { "button", "button", "button (off)" }, All("PassBtn").Skip(All("PassBtn").Length - 10).Take(3));
		Assert.Contains("can't be clicked", Play.Do("click Pass3/PassBtn"));
		Play.Do("click Pass2/PassBtn", "wait 0.1");
		Assert.Equal("2-2", Play.Shown("PassnumLabel"));
		Assert.NotEmpty(Play.Shown("PassNameLabel") + Play.Shown("Passintroduce") + Play.Shown("UseLiveLabel") + Play.Shown("RemainNumLabel"));
		Assert.NotNull(Play.Shown("ItemSprite"));
		Play.Do("click FireBtn", "wait 3");
		Assert.Equal("GameSence", Engine.SceneName);
		Assert.Equal(12u, Global.SelectPass);

		Play.ToMenuAfterReward();
		Play.Do("click PassBtn", "wait 1", "click BackBtn");
		Assert.Null(Play.Shown("SectionName"));
		Play.Do("wait 0.2", "click PassBtn", "wait 1", "click BackHeroBtn", "wait 1");
		Assert.Null(Play.Shown("SectionName"));
		Assert.Equal("Sakura", Play.Shown("HeroName"));
	}

	[Fact]
	public void J13_EndlessReadyBuysBuffsCountsAndStarts()
	{
		Play.ToMenuAfterReward();
		Play.Do("click EndlessBtn", "wait 0.2");
		Assert.Equal(GlobalString.ReadyBuyItem, All("ReadNum"));
		Play.Do("click Buff0/BuyBtn", "click Buff4/BuyBtn", "click Buff0/BuyBtn", "click Buff4/BuyBtn");
		Assert.Equal(new[] { "x1", "x0", "x0", "x0", "x1" }, All("BuffNum"));
		Assert.Equal(new[] { 88, 0 }, new[] { Play.Save.Money, Play.Save.Gold });
		Assert.Equal(new uint[] { 1, 1, 2 }, new[] { Play.Save.GetroleTaskNums(0), Play.Save.GetroleTaskStates(0), Play.Save.GetActionItems(3) });
		Assert.Equal(10, Play.Save.ActionNum);
		Play.Do("click FirtBtn", "wait 3");
		Assert.Equal("GameSence", Engine.SceneName);
		Assert.True(Global.IsEndless);
	}

	[Fact]
	public void J14_ActivityShowsStarsAndPaysEachLitStarInTurn()
	{
		Play.ToMenuAfterReward();
		Give(100000);
		Play.Do("click HeroBtn", "wait 1");
		Clicks("StrongBtn", 5);
		Play.Do("click BackStartBtn", "wait 1", "click EndlessBtn", "wait 0.2");
		Clicks("Buff1/BuyBtn", 3);
		Play.Do("click ClosedBtn", "click LiveBtn", "wait 0.3");
		Assert.Equal("0.40", Play.Shown("ActionProgressBar"));
		Assert.Equal(new[] { "", "", " (dark)", " (dark)", " (dark)" }, Enumerable.Range(1, 5).Select(i => Play.Shown("Star" + i).Substring(20)));
		Assert.Equal(new[] { "5/5", "0/5", "0/5", "3/3", "0/2" }, All("FinshNum"));
		Assert.Equal("300", Play.Shown("GetNumLabel"));
		int money = Play.Save.Money;
		Play.Do("click GetBtn");
		Assert.Equal(money + 300, Play.Save.Money);
		Assert.Equal("Icon_Buff_02", Play.Shown("GetSprite"));
		Play.Do("click GetBtn");
		Assert.Equal(1u, Play.Save.GetBuffNum(2));
		Assert.Null(Play.Shown("GetBtn"));
		Play.Do("click Star3");
		Assert.Equal(new[] { "800", "Unfinish" }, new[] { Play.Shown("GetNumLabel"), Play.Shown("IsGetLabel") });
		Play.Do("click Star1");
		Assert.Equal("Finish", Play.Shown("IsGetLabel"));
		Assert.Null(Play.Shown("GetBtn"));
	}

	[Fact]
	public void J15_TasksListTenAndPayAFinishedTaskOnce()
	{
		Play.ToMenuAfterReward();
		Give(10000);
		Play.Do("click HeroBtn", "wait 1", "click StrongBtn", "click RightChaneHeroBtn", "wait 2", "click BuyHeroBtn", "click BackStartBtn", "wait 1");
		Play.Do("click TaskBtn", "wait 0.5");
		Assert.Equal(10, All("TaskItemLabel").Length);
		Assert.Equal("1/1", All("TaskProgressLabel")[1]);
		Assert.Equal(2, All("GetBtn").Length);
		int money = Play.Save.Money;
		Play.Do("click item1/GetBtn", "click item3/GetBtn");
		Assert.Equal(money + 300, Play.Save.Money);
		Assert.Equal(40, Play.Save.Gold);
		Assert.Contains("no active object", Play.Do("click item1/GetBtn"));
		Play.Do("click BackBtn", "click TaskBtn", "wait 0.5");
		Assert.Equal(new[] { "Unfinish", "Received", "Unfinish", "Received" }, All("IsGetLabel").Take(4));
		Assert.Empty(All("GetBtn"));
		Assert.Equal(money + 300, Play.Save.Money);
	}

	[Fact]
	public void J16_SettingsSwitchMusicAndSound()
	{
		Play.ToMenuAfterReward();
		AudioSource music = Host.Find("SoundsManager").GetComponents<AudioSource>()[0];
		Play.Do("click SetBtn", "wait 0.1");
		Assert.Equal(new[] { "Ui_Set_Check", "Ui_Set_Check" }, new[] { Play.Shown("MusicSprite"), Play.Shown("SoundSprite") });
		Play.Do("click MusicBtn");
		Assert.Null(Play.Shown("MusicSprite"));
		Assert.False(Global.Music || music.isPlaying);
		Play.Do("click MusicBtn");
		Assert.True(Global.Music && music.isPlaying);
		Assert.Equal("MeunMusic", music.clip.name);
		Play.Do("click SoundEffectBtn", "click ClosedBtn", "click SetBtn", "wait 0.1");
		Assert.False(Global.Soundefft);
		Assert.Null(Play.Shown("SoundSprite"));
		Assert.NotNull(Play.Shown("MusicSprite"));
	}

	[Fact]
	public void J17_ChestsOpenOneOrFiveOnlyWithThatManyAndTheAdCloses()
	{
		Play.ToMenuAfterReward();
		Play.Save.BoxNum = 6;
		Play.Do("click ChestBtn", "wait 0.1");
		Assert.Equal("x6", Play.Shown("BoxMunLabel"));
		Play.Do("click OpenAnyBtn", "wait 2");
		Assert.Equal(5, All("NameLabel").Length);
		Assert.Null(Play.Shown("Box"));
		Assert.Equal(1, Play.Save.BoxNum);
		Play.Do("click ClosedBtn", "click ChestBtn", "wait 0.1");
		Assert.Equal(new[] { "x1", "button (off)", "button" }, new[] { "BoxMunLabel", "OpenAnyBtn", "OpenonlyBtn" }.Select(Play.Shown));
		Assert.Contains("can't be clicked", Play.Do("click OpenAnyBtn"));
		Play.Do("click OpenonlyBtn", "wait 2");
		Assert.Single(All("NameLabel"));
		Assert.Equal(0, Play.Save.BoxNum);
		Play.Do("click ClosedBtn", "click ChestBtn", "wait 0.1", "click OpenadBtn");
		Assert.Null(Play.Shown("BoxMunLabel"));
		Assert.Equal(0, Play.Save.BoxNum);
	}

	[Fact]
	public void J21_ProgressIsSavedAtEachChangeAndLoadedUnlessAnotherDevices()
	{
		string save = Play.ToMenuAfterReward();
		string file = Path.Combine(save, "DowData.dat");
		Play.Do("click HeroBtn", "wait 1", "click StrongBtn");
		Assert.Contains("<Money>1188</Money>", File.ReadAllText(file));
		Play.ToMenu(save);
		Assert.Equal("1188", Play.Shown("Moneylabel"));
		Assert.Equal("Lv.2", Play.Shown("StratHeroLevelLabel"));
		Assert.Null(Play.Shown("Okbtn"));
		File.WriteAllText(file, File.ReadAllText(file).Replace(SystemInfo.deviceUniqueIdentifier, "another-device"));
		Play.ToMenu(save);
		Assert.Equal("1000", Play.Shown("Moneylabel"));
		Assert.Equal("Lv.1", Play.Shown("StratHeroLevelLabel"));
	}

	// ---- rules

	[Fact]
	public void Rules_SaveDataPricesAndCaps()
	{
		ConfigManager.InitAllData();
		SaveData save = new SaveData();
		Assert.False(save.SetHeroActived(2));
		Assert.Equal(1000, save.Money);
		save.Money = 3000;
		Assert.True(save.SetHeroActived(2) && save.IsHeroActived(2));
		Assert.Equal(0, save.Money);
		save.Gold = 199;
		Assert.False(save.SetHeroActived(5));
		save.Gold = 200;
		Assert.True(save.SetHeroActived(5));
		Assert.Equal(0, save.Gold);
		Assert.False(save.AddHeroLevel(2));
		save.Money = HeroLevelData.GetData(2, 1).needMoney;
		Assert.True(save.AddHeroLevel(2));
		Assert.Equal(new[] { 2, 0 }, new[] { (int)save.GetHeroLevel(2), save.Money });
		save.Money = 4999;
		Assert.False(save.UpdateHeroGrade(1));
		save.Money = 25000;
		Assert.True(save.UpdateHeroGrade(1) && save.UpdateHeroGrade(1));
		Assert.Equal(3u, save.GetheroGrade(1));
		Assert.False(save.UpdateHeroGrade(1));
		Assert.Equal(0, save.Money);
		for (int i = 0; i < 1000; i++) {
			save.SetBuffNum(1);
		}
		Assert.Equal(999u, save.GetBuffNum(1));
	}

	[Fact]
	public void Rules_DayIndexWrapsAfterTheSeventhDay()
	{
		SaveData save = new SaveData();
		for (uint day = 0; day < 7; day++) {
			Assert.Equal(day, save.GetDayReward());
			Assert.True(save.GetDayRewardState((int)day) && !save.GetDayRewardState((int)day + 1));
			save.SetDayRewardGeted();
		}
		Assert.Equal(0u, save.GetDayReward());
		Assert.Equal(DateTime.Now.Date.ToString("d"), save.getDayTimeMark);
	}

	[Fact]
	public void Rules_TaskAndActivityCountersStopAtTheirCaps()
	{
		Play.ToMenuAfterReward();
		Give(200000);
		Play.Do("click HeroBtn", "wait 1");
		Clicks("StrongBtn", 29);
		Play.Do("click RightChaneHeroBtn", "wait 2", "click BuyHeroBtn");
		Clicks("StrongBtn", 11);
		Play.Do("click BackStartBtn", "wait 1", "click EndlessBtn", "wait 0.2");
		Clicks("Buff0/BuyBtn", 4);
		SaveData s = Play.Save;
		Assert.Equal(new uint[] { 1, 1, 10, 36, 5, 3 }, new[] { s.GetroleTaskNums(0), s.GetroleTaskNums(1), s.GetroleTaskNums(8), s.GetroleTaskNums(9), s.GetActionItems(0), s.GetActionItems(3) });
		Assert.Equal(new uint[] { 1, 1, 0, 1, 1, 1 }, new[] { 0, 1, 2, 3, 8, 9 }.Select(s.GetroleTaskStates));
		Assert.Equal(40, s.ActionNum);
		Play.Do("click ClosedBtn", "click TaskBtn", "wait 0.5");
		Assert.Equal(new[] { "20/20", "30/40", "30/60", "30/80" }, All("TaskProgressLabel").Skip(4).Take(4));
		Assert.Equal(new uint[] { 1, 0 }, new[] { s.GetroleTaskStates(4), s.GetroleTaskStates(5) });
		Play.Do("click BackBtn", "click LiveBtn", "wait 0.3");
		Assert.Equal(new uint[] { 1, 1, 0, 0, 0 }, Enumerable.Range(0, 5).Select(s.GetActionstate));
	}

	[Fact]
	public void Rules_ChestOddsTableRanges()
	{
		FieldInfo[] fields = { typeof(ChestWindow).GetField("Probability", BindingFlags.NonPublic | BindingFlags.Instance), typeof(ChestWindow).GetField("GetMoney", BindingFlags.NonPublic | BindingFlags.Instance) };
		ChestWindow chest = new GameObject().AddComponent<ChestWindow>();
		int[] edges = (int[])fields[0].GetValue(chest);
		int[] amounts = (int[])fields[1].GetValue(chest);
		Assert.Equal(0, edges[0]);
		Assert.Equal(1000, edges[edges.Length - 1]);
		Assert.Equal(edges.Length - 1, amounts.Length);
		Assert.True(edges.Zip(edges.Skip(1), (a, b) => a < b).All(up => up));
		int[] kindEdges = { 0, 200, 300, 440, 580, 720, 860, 1000 };
		Assert.All(kindEdges, e => Assert.Contains(e, edges));
		Assert.Equal(new[] { 100, 200, 500, 800, 1500, 2000 }, amounts.Take(6));
		Assert.Equal(new[] { 1, 3, 5, 8, 15 }, amounts.Skip(6).Take(5));
		for (int kind = 2; kind < 7; kind++) {
			Assert.Equal(new[] { 1, 2, 3, 5, 8, 10 }, amounts.Where((a, k) => edges[k] >= kindEdges[kind] && edges[k + 1] <= kindEdges[kind + 1]));
		}

		Play.ToMenuAfterReward();
		string[] names = { "Gold", "Diamond", "Cherry Powder", "ELF Scroll", "Walnut Wood", "Crystal Ball", "Cucurbit Liquor" };
		for (int seed = 1; seed <= 6; seed++) {
			Play.Save.BoxNum = 5;
			Play.Do("click ChestBtn", "wait 0.1");
			UnityEngine.Random.seed = seed;
			System.Random draws = new System.Random(seed);
			Play.Do("click OpenAnyBtn", "wait 2");
			string[] got = All("NameLabel").Zip(All("NumLabel").Skip(All("NumLabel").Length - 5), (n, a) => n + " " + a).ToArray();
			for (int i = 0; i < 5; i++) {
				int j1 = draws.Next(0, 1000);
				int k = Array.FindIndex(edges, e => e >= j1) - 1;
				int kind = Array.FindIndex(kindEdges, e => e >= j1) - 1;
				Assert.Equal(names[kind] + " x" + amounts[k], got[i]);
			}
			Play.Do("click ClosedBtn");
		}
	}
}
