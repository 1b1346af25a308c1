// The main menu's jobs (J3-J17, J21), played through the scenes with typed commands, and the rules they rest on.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// Every line `show` prints for that name, in order.
	static string[] All(string name)
	{
		// Splits the show output into lines, keeps every line that starts with the name and ": ",
		// and cuts those name.Length + 2 characters; unlike Play.Shown, which keeps only the last
		// match, this keeps all of them in order, so counts and sequences over repeated objects
		// can be checked.
		return Host.Show().Split('\n').Where(l => l.StartsWith(name + ": ")).Select(l => l.Substring(name.Length + 2)).ToArray();
	}

	static void Give(int money, int gold = 20)
	{
		// Sets Money and Gold directly on the loaded save and then calls SaveData, as the tests do
		// after direct edits; Gold defaults to 20, the amount J2 expects on a new save.
		Play.Save.Money = money;
		Play.Save.Gold = gold;
		GameDataManager.SaveData();
	}

	static string Clicks(string name, int times)
	{
		// Sends the same click the given number of times and joins what each printed.
		return Play.Do(Enumerable.Repeat("click " + name, times).ToArray());
	}

	// The hero house, hero 2 shown and its BuyHeroBtn clicked.
	static void BuyHeroTwo()
	{
		// With the 1288 Money a claimed first day leaves, this purchase is refused, as J6 checks,
		// so callers that need hero 2 owned call Give first.
		Play.Do("click HeroBtn", "wait 1", "click RightChaneHeroBtn", "wait 2", "click BuyHeroBtn");
	}

	[Fact]
	public void J3_DailyRewardPaysTheDayOnceAndTheSeventhDayToo()
	{
		string save = Play.ToMenu();
		Assert.Equal(new[] { "x288", "x588", "x10", "x1288", "x30", "x5888", "x50" }, All("NumLabel"));
		// ActionNum is set before the claim to check that claiming resets it to 0.
		Play.Save.ActionNum = 30;
		Play.Do("click Okbtn");
		// A new save has 1000 Money and day one pays x288: 1000 + 288 = 1288.
		Assert.Equal("1288", Play.Shown("Moneylabel"));
		Assert.Equal(0, Play.Save.ActionNum);
		Assert.Equal("button (off)", Play.Shown("Okbtn"));
		Assert.Contains("can't be clicked", Play.Do("click Okbtn"));
		Assert.Equal(1288, Play.Save.Money);

		// Relaunching the same folder on the same day no longer offers the reward window.
		Play.ToMenu(save);
		Assert.Null(Play.Shown("Okbtn"));

		// Five days marked claimed and a mark from another day bring the window back, with the
		// first five labels Received and day six, x5888, next.
		Play.Save.getDayIndex = 5;
		Play.Save.getDayTimeMark = "yesterday";
		GameDataManager.SaveData();
		Play.ToMenu(save);
		Assert.Equal(Enumerable.Repeat("Received", 5).Concat(new[] { "x5888", "x50" }), All("NumLabel"));
		Play.Do("click Okbtn");
		Assert.Equal(1288 + 5888, Play.Save.Money);
		// Moving the mark again lets day seven pay x50 Gold: 20 + 50 = 70, after which the day
		// index is back at 0.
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
		// The wait lets the top bar's prompts update; with nothing to collect, neither prompt
		// sprite shows.
		Play.Do("wait 4");
		Assert.Null(Play.Shown("PromptSprite"));
		Assert.Null(Play.Shown("TaskPromptSprite"));
		Give(20000, 5);
		Play.Do("click HeroBtn", "wait 1");
		// The test expects three strengthens to light only the task prompt and a fourth to light
		// PromptSprite too.
		Clicks("StrongBtn", 3);
		Play.Do("wait 4");
		Assert.Equal(Play.Save.Money.ToString(), Play.Shown("Moneylabel"));
		Assert.Equal("5", Play.Shown("GlodLabel"));
		Assert.Null(Play.Shown("PromptSprite"));
		Assert.Equal("Ui_Main_Prompt", Play.Shown("TaskPromptSprite"));
		Play.Do("click StrongBtn", "wait 4");
		Assert.Equal("Ui_Main_Prompt", Play.Shown("PromptSprite"));
		Clicks("StrongBtn", 6);
		// After item1 is claimed the task prompt stays lit; after item8 it goes out.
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
		// Hero 1 at level 1, the values in the same order as the object names in the second array.
		Assert.Equal(new[] { "1/30", "1000", "50", "1%", "Sakura", "Cherry Storm", "Head1", "100", "Up Cost" },
			new[] { "LevelLabel", "HpLabel", "AttackLabel", "ScoreLabel", "HeroName", "Skillname", "HeadIcon", "CostLabel", "Cost" }.Select(Play.Shown));
		// One step left from hero 1 reaches the unowned Gourd Sage, priced 200 Gold with "Buy
		// Cost" in place of "Up Cost".
		Play.Do("click LeftChaneHeroBtn", "wait 2");
		Assert.Equal("Gourd Sage", Play.Shown("HeroName"));
		Assert.Equal("200", Play.Shown("CostLabel"));
		Assert.Equal("icon_system_gold", Play.Shown("CostSprite"));
		Assert.Equal("Buy Cost", Play.Shown("Cost"));
		// Two steps right from there pass hero 1 and reach hero 2.
		Play.Do("click RightChaneHeroBtn", "wait 2", "click RightChaneHeroBtn", "wait 2");
		Assert.Equal("Raiden", Play.Shown("HeroName"));
		Assert.Equal("Hero2_1", Play.Shown("NewHeroSprite"));
	}

	[Fact]
	public void J6_BuyHeroSpendsItsPriceAndRefusesWithoutMoney()
	{
		Play.ToMenuAfterReward();
		BuyHeroTwo();
		// With 1288 Money the price turns red and neither Money nor ownership changes.
		Assert.Equal("button", Play.Shown("BuyHeroBtn"));
		Assert.Equal(Color.red, Host.Find("CostLabel").GetComponent<UILabel>().color);
		Assert.Equal(1288, Play.Save.Money);
		Assert.False(Play.Save.IsHeroActived(2));
		Give(5000, 250);
		Play.Do("click BuyHeroBtn");
		Assert.Null(Play.Shown("BuyHeroBtn"));
		Assert.Equal("button", Play.Shown("StrongBtn"));
		Assert.Equal("Up Cost", Play.Shown("Cost"));
		// The purchase took 5000 - 2000 = 3000 Money.
		Assert.Equal(2000, Play.Save.Money);
		// Two steps left from hero 2 pass hero 1 and reach hero 5, whose purchase takes 250 - 200
		// = 50 Gold.
		Play.Do("click LeftChaneHeroBtn", "wait 2", "click LeftChaneHeroBtn", "wait 2", "click BuyHeroBtn");
		Assert.True(Play.Save.IsHeroActived(5));
		Assert.Equal(50, Play.Save.Gold);
	}

	[Fact]
	public void J7_StrengthenRaisesTheShownHeroToItsCapAndCounts()
	{
		Play.ToMenuAfterReward();
		Give(100000);
		// Raising hero 1 from level 1 to 30 takes 29 steps, each priced by needMoney for the level
		// being left.
		int price = Enumerable.Range(1, 29).Sum(l => HeroLevelData.GetData(1, (uint)l).needMoney);
		Play.Do("click HeroBtn", "wait 1");
		// The two clicks past the 29 steps land on the cap and must neither charge nor raise the
		// level.
		Clicks("StrongBtn", 31);
		Assert.Equal("30/30", Play.Shown("LevelLabel"));
		Assert.Equal(100000 - price, Play.Save.Money);
		Assert.Equal("button (dark)", Play.Shown("StrongBtn"));
		// The test expects task 9 to equal the 29 level-ups while task 1, task 8 and action item 0
		// hold at 1, 10 and 5.
		Assert.Equal(new uint[] { 1, 10, 29, 5 }, new[] { Play.Save.GetroleTaskNums(1), Play.Save.GetroleTaskNums(8), Play.Save.GetroleTaskNums(9), Play.Save.GetActionItems(0) });
		Play.Do("click RightChaneHeroBtn", "wait 2", "click BuyHeroBtn");
		// Hero 2, bought with what is left, takes eight level-ups to 9/30 while hero 1 stays at
		// 30.
		Clicks("StrongBtn", 8);
		Assert.Equal("9/30", Play.Shown("LevelLabel"));
		Assert.Equal(30u, Play.Save.GetHeroLevel(1));
		Assert.Equal(new uint[] { 36, 1 }, new[] { Play.Save.GetroleTaskNums(9), Play.Save.GetroleTaskStates(9) });
		// With Money cut to 50, the test expects the next strengthen to change neither level nor
		// Money.
		Play.Save.Money = 50;
		Play.Do("click StrongBtn");
		Assert.Equal(9u, Play.Save.GetHeroLevel(2));
		Assert.Equal(50, Play.Save.Money);
	}

	[Fact]
	public void J8_FlyThisHeroIsSavedAndUsedByStartAndBattle()
	{
		string save = Play.ToMenuAfterReward();
		Give(5000);
		BuyHeroTwo();
		// ActionBtn makes the shown hero the flying one, so CurHero becomes 2 and the button dims.
		Play.Do("click ActionBtn");
		Assert.Equal(2u, Play.Save.CurHero);
		Assert.Equal("button (dark)", Play.Shown("ActionBtn"));
		Play.Do("click BackStartBtn", "wait 1");
		Assert.Equal("Raiden", Play.Shown("StratHeroNameLabel"));
		// Relaunching the same folder checks that the choice was saved; a pass is then started to
		// check the battle scene uses it too.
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
		BuyHeroTwo();
		Clicks("StrongBtn", 29);
		uint[] owned = { 8, 3, 3, 3, 3 };  // hero 1's needs, short of hero 2's 3, 8, 3, 3, 3
		for (int i = 0; i < 5; i++) {
			Play.Save.SetItemNum(i, owned[i]);
		}
		// Hero 2 is at its cap of 30 but has 3 of the 8 Material2 it needs, shown in the ff6633
		// colour markup, so the advance is refused with nothing taken.
		Play.Do("click AdvanceBtn", "wait 1");
		Assert.Equal(new[] { "8/3", "[-][ff6633]3[-]/8" }, new[] { Play.Shown("Material1"), Play.Shown("Material2") });
		Assert.Equal("Insufficient condition", Play.Shown("term"));
		int money = Play.Save.Money;
		Play.Do("click ChaneBtn");
		Assert.Equal(1u, Play.Save.GetheroGrade(2));
		Assert.Equal(money, Play.Save.Money);
		Assert.Equal(owned, Enumerable.Range(0, 5).Select(i => Play.Save.GetItemNum(i)));

		// With 30 of every material, hero 1 is taken to its cap and advanced instead.
		for (int i = 0; i < 5; i++) {
			Play.Save.SetItemNum(i, 30);
		}
		Play.Do("click BackStrongBtn", "wait 1.1", "click LeftChaneHeroBtn", "wait 2");
		Clicks("StrongBtn", 29);
		Play.Do("click AdvanceBtn", "wait 1");
		// Grade 1 to 2 lifts the cap from 30 to 60 for 5000 Money.
		Assert.Equal(new[] { "30/30", "30/60", "5000" }, new[] { "BeforLevenLabel", "AfateLevenLabel", "CostLabel" }.Select(Play.Shown));
		Assert.Equal(new[] { "30/8", "30/3", "30/3", "30/3", "30/3" }, Enumerable.Range(1, 5).Select(i => Play.Shown("Material" + i)));
		Assert.Equal("Can evolve", Play.Shown("term"));
		Play.Do("click ChaneBtn");
		Assert.Equal(2u, Play.Save.GetheroGrade(1));
		// Money spent since the refused advance: the 5000 advance plus hero 1's 29 level-ups,
		// priced as in J7.
		Assert.Equal(money - 5000 - Enumerable.Range(1, 29).Sum(l => HeroLevelData.GetData(1, (uint)l).needMoney), Play.Save.Money);
		// Hero 1's needs of 8, 3, 3, 3, 3 taken from 30 of each.
		Assert.Equal(new uint[] { 22, 27, 27, 27, 27 }, Enumerable.Range(0, 5).Select(i => Play.Save.GetItemNum(i)));
		Assert.Null(Play.Shown("IsMax"));

		Play.Do("click BackStrongBtn", "wait 1.1");
		// Thirty more level-ups take hero 1 from 30 to the new cap of 60; the next advance is
		// expected to reach the top grade 3, showing Max and dimming the button.
		Clicks("StrongBtn", 30);
		Play.Do("click AdvanceBtn", "wait 1");
		Assert.Equal("", Play.Shown("IsAdvancedLabel"));
		Play.Do("click ChaneBtn");
		Assert.Equal(3u, Play.Save.GetheroGrade(1));
		Assert.Equal("Max", Play.Shown("IsMax"));
		Assert.Equal("button (dark)", Play.Shown("ChaneBtn"));
	}

	[Fact]
	public void J10_BackToTheStartScreenShowsTheCurrentHero()
	{
		Play.ToMenuAfterReward();
		// Browsing to hero 2 without choosing it leaves the start screen on the current hero.
		Play.Do("click HeroBtn", "wait 1", "click RightChaneHeroBtn", "wait 2", "click BackStartBtn", "wait 1");
		Assert.Equal("Sakura", Play.Shown("StratHeroNameLabel"));
		// One strengthen, then the advance window's own back button: the window closes and the
		// start screen shows Lv.2.
		Play.Do("click HeroBtn", "wait 1", "click StrongBtn", "click AdvanceBtn", "wait 1", "click ChaneBcakStartBtn", "wait 1");
		Assert.Null(Play.Shown("ChaneBtn"));
		Assert.Equal(new[] { "Sakura", "Lv.2", "Hero1_1" }, new[] { "StratHeroNameLabel", "StratHeroLevelLabel", "HeroSprite" }.Select(Play.Shown));
	}

	[Fact]
	public void J11_PackShowsTheFiveMaterialsOwned()
	{
		Play.ToMenuAfterReward();
		for (int i = 0; i < 5; i++) {
			// Counts of 0, 3, 6, 9 and 12 give each pack slot a distinct label.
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
		// Section 2 with pass 12 reached and stars on the first two passes.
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
		// PassLastBtn leads to Chapter 8, shown dimmed, and two PassNextBtn clicks from there lead
		// to Elf Forest, not dimmed.
		Play.Do("click PassLastBtn", "wait 1");
		Assert.Equal("Chapter 8", Play.Shown("SectionNum"));
		Assert.EndsWith("(dark)", Play.Shown("Map"));
		Play.Do("click PassNextBtn", "wait 1", "click PassNextBtn", "wait 1");
		Assert.Equal("Elf Forest", Play.Shown("SectionName"));
		Assert.DoesNotContain("(dark)", Play.Shown("Map"));
		Assert.Equal(11, All("PassBtn").Length);  // the start screen's and one page's ten
		// On this page the first two passes can be entered and the third cannot.
		Assert.Equal(new[] { "button", "button", "button (off)" }, All("PassBtn").Skip(1).Take(3));
		Assert.Contains("can't be clicked", Play.Do("click Pass3/PassBtn"));
		Play.Do("click Pass2/PassBtn");
		Assert.Equal("2-2", Play.Shown("PassnumLabel"));
		Assert.NotEmpty(Play.Shown("PassNameLabel") + Play.Shown("Passintroduce") + Play.Shown("UseLiveLabel") + Play.Shown("RemainNumLabel"));
		Assert.NotNull(Play.Shown("ItemSprite"));
		// Collecting the log lets the test check that starting the battle logged no exception.
		string log = "";
		Engine.Log = line => log += line + "\n";
		Play.Do("click FireBtn", "wait 3");
		Assert.Equal("GameSence", Engine.SceneName);
		Assert.DoesNotContain("Exception", log);
		// With ten passes a section, as the page's ten BtnName lines show, pass 2-2 is 10 + 2 =
		// 12.
		Assert.Equal(12u, Global.SelectPass);

		Play.ToMenuAfterReward();
		// A fresh menu checks that both back buttons close the pass menu, BackHeroBtn opening the
		// hero house on Sakura.
		Play.Do("click PassBtn", "wait 1", "click PassNextBtn", "wait 1", "click PassLastBtn", "wait 1", "click BackBtn");
		Assert.Null(Play.Shown("SectionName"));
		Play.Do("wait 0.2", "click PassBtn", "wait 1", "click PassNextBtn", "wait 1", "click BackHeroBtn", "wait 1");
		Assert.Null(Play.Shown("SectionName"));
		Assert.Equal("Sakura", Play.Shown("HeroName"));
	}

	[Fact]
	public void J13_EndlessReadyBuysBuffsCountsAndStarts()
	{
		Play.ToMenuAfterReward();
		Give(2500, 40);
		Play.Do("click EndlessBtn", "wait 0.2");
		Assert.Equal(GlobalString.ReadyBuyItem, All("ReadNum"));
		// Three clicks on each buff buy only two: the asserted totals imply 1200 Money a buff 0
		// and 20 Gold a buff 4, so 2500 - 2400 = 100 and 40 - 40 = 0 leave the third click unpaid.
		Clicks("Buff0/BuyBtn", 3);
		Clicks("Buff4/BuyBtn", 3);
		Assert.Equal(new[] { "x2", "x0", "x0", "x0", "x2" }, All("BuffNum"));
		Assert.Equal(new[] { 100, 0 }, new[] { Play.Save.Money, Play.Save.Gold });
		Assert.Equal(new uint[] { 1, 1, 3 }, new[] { Play.Save.GetroleTaskNums(0), Play.Save.GetroleTaskStates(0), Play.Save.GetActionItems(3) });
		Assert.Equal(15, Play.Save.ActionNum);
		string log = "";
		Engine.Log = line => log += line + "\n";
		// FirtBtn starts the endless mode, which Global.IsEndless records.
		Play.Do("click FirtBtn", "wait 3");
		Assert.Equal("GameSence", Engine.SceneName);
		Assert.DoesNotContain("Exception", log);
		Assert.True(Global.IsEndless);
	}

	[Fact]
	public void J14_ActivityShowsStarsAndPaysEachLitStarInTurn()
	{
		Play.ToMenuAfterReward();
		Give(100000);
		Play.Do("click HeroBtn", "wait 1");
		// Five strengthens and three buff-1 purchases complete two of the five activity goals, so
		// two stars light and the bar reads 0.40.
		Clicks("StrongBtn", 5);
		Play.Do("click BackStartBtn", "wait 1", "click EndlessBtn", "wait 0.2");
		Clicks("Buff1/BuyBtn", 3);
		Play.Do("click ClosedBtn", "click LiveBtn", "wait 0.3");
		Assert.Equal("0.40", Play.Shown("ActionProgressBar"));
		// Skipping the first 20 characters of each star's line keeps only its tail, where the
		// dimmed marker appears.
		Assert.Equal(new[] { "", "", " (dark)", " (dark)", " (dark)" }, Enumerable.Range(1, 5).Select(i => Play.Shown("Star" + i).Substring(20)));
		Assert.Equal(new[] { "5/5", "0/5", "0/5", "3/3", "0/2" }, All("FinshNum"));
		Assert.Equal("300", Play.Shown("GetNumLabel"));
		int money = Play.Save.Money;
		// Each GetBtn click pays the next lit star in turn: 300 Money, then a buff 2, after which
		// the button is gone.
		Play.Do("click GetBtn");
		Assert.Equal(money + 300, Play.Save.Money);
		Assert.Equal("Icon_Buff_02", Play.Shown("GetSprite"));
		Play.Do("click GetBtn");
		Assert.Equal(1u, Play.Save.GetBuffNum(2));
		Assert.Null(Play.Shown("GetBtn"));
		// Star 3 is unlit, so it shows its 800 reward as Unfinish; star 1, already paid, shows
		// Finish with no button.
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
		Give(100000);
		BuyHeroTwo();
		Play.Do("click StrongBtn", "click BackStartBtn", "wait 1");
		// AddHeroLevel is called on the save directly until it returns false, which the test takes
		// as hero 1 reaching its cap.
		while (Play.Save.AddHeroLevel(1)) { }
		Play.Do("click TaskBtn", "wait 0.5");
		Assert.Equal(10, All("TaskItemLabel").Length);
		Assert.Equal("1/1", All("TaskProgressLabel")[1]);
		// Tasks five to eight read 30 against goals 20, 40, 60 and 80, so only the first is done.
		Assert.Equal(new[] { "20/20", "30/40", "30/60", "30/80" }, All("TaskProgressLabel").Skip(4).Take(4));
		Assert.Equal(3, All("GetBtn").Length);
		int money = Play.Save.Money;
		// Two claims pay 300 Money and 20 Gold together, and a second click on item1 finds its
		// button gone.
		Play.Do("click item1/GetBtn", "click item3/GetBtn");
		Assert.Equal(money + 300, Play.Save.Money);
		Assert.Equal(40, Play.Save.Gold);
		Assert.Contains("no active object", Play.Do("click item1/GetBtn"));
		// Reopening the list shows both claims as Received, leaves one task payable and pays
		// nothing again.
		Play.Do("click BackBtn", "click TaskBtn", "wait 0.5");
		Assert.Equal(new[] { "Unfinish", "Received", "Unfinish", "Received" }, All("IsGetLabel").Take(4));
		Assert.Single(All("GetBtn"));
		Assert.Equal(money + 300, Play.Save.Money);
	}

	[Fact]
	public void J16_SettingsSwitchMusicAndSound()
	{
		Play.ToMenuAfterReward();
		// The first AudioSource on SoundsManager is taken as the music player.
		AudioSource music = Host.Find("SoundsManager").GetComponents<AudioSource>()[0];
		Play.Do("click SetBtn", "wait 0.1");
		Assert.Equal(new[] { "Ui_Set_Check", "Ui_Set_Check" }, new[] { Play.Shown("MusicSprite"), Play.Shown("SoundSprite") });
		Play.Do("click MusicBtn");
		Assert.Null(Play.Shown("MusicSprite"));
		// Music off clears the check, the flag and playback; on again it resumes the menu music.
		Assert.False(Global.Music || music.isPlaying);
		Play.Do("click MusicBtn");
		Assert.True(Global.Music && music.isPlaying);
		Assert.Equal("MeunMusic", music.clip.name);
		// Sound effects off must last through closing and reopening settings while music stays
		// checked.
		Play.Do("click SoundEffectBtn", "click ClosedBtn", "click SetBtn", "wait 0.1");
		Assert.False(Global.SoundEffect);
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
		// A fixed seed makes the five chest rewards repeatable, so names and amounts can be
		// checked.
		UnityEngine.Random.seed = 1;
		Play.Do("click OpenAnyBtn", "wait 2");
		// Pairs each reward name with the last five NumLabel lines, leaving out earlier NumLabel
		// lines the show output also lists.
		Assert.Equal(new[] { "Diamond x3", "Gold x500", "ELF Scroll x1", "Crystal Ball x2", "Walnut Wood x3" },
			All("NameLabel").Zip(All("NumLabel").Skip(All("NumLabel").Length - 5), (n, a) => n + " " + a));
		// Gold x500 goes to Money, 1288 + 500, and Diamond x3 to Gold, 20 + 3 = 23.
		Assert.Equal(new[] { 1288 + 500, 23 }, new[] { Play.Save.Money, Play.Save.Gold });
		Assert.Null(Play.Shown("Box"));
		Assert.Equal(1, Play.Save.BoxNum);
		Play.Do("click ClosedBtn", "click ChestBtn", "wait 0.1");
		// With one chest left, only the single open is allowed.
		Assert.Equal(new[] { "x1", "button (off)", "button" }, new[] { "BoxMunLabel", "OpenAnyBtn", "OpenonlyBtn" }.Select(Play.Shown));
		Assert.Contains("can't be clicked", Play.Do("click OpenAnyBtn"));
		Play.Do("click OpenonlyBtn", "wait 2");
		Assert.Single(All("NameLabel"));
		Assert.Equal(0, Play.Save.BoxNum);
		// The ad button closes the chest window without opening a chest.
		Play.Do("click ClosedBtn", "click ChestBtn", "wait 0.1", "click OpenadBtn");
		Assert.Null(Play.Shown("BoxMunLabel"));
		Assert.Equal(0, Play.Save.BoxNum);
	}

	[Fact]
	public void J21_ProgressIsSavedAtEachChangeAndLoadedUnlessAnotherDevices()
	{
		string save = Play.Launch();
		// The save file lies in the folder Play.Launch points GAME_DATA at and exists right after
		// launch.
		string file = Path.Combine(save, "DowData.dat");
		Assert.True(File.Exists(file));
		Play.ToMenuAfterReward(save);
		Play.Do("click HeroBtn", "wait 1", "click StrongBtn");
		// The file already holds the new Money at the strengthen itself: 1288 - 100 = 1188.
		Assert.Contains("<Money>1188</Money>", File.ReadAllText(file));
		Play.ToMenu(save);
		Assert.Equal("1188", Play.Shown("Moneylabel"));
		Assert.Equal("Lv.2", Play.Shown("StratHeroLevelLabel"));
		Assert.Null(Play.Shown("Okbtn"));
		// Replacing this device's identifier in the file makes the next launch start from a new
		// save: 1000 Money and level 1.
		File.WriteAllText(file, File.ReadAllText(file).Replace(SystemInfo.deviceUniqueIdentifier, "another-device"));
		Play.ToMenu(save);
		Assert.Equal("1000", Play.Shown("Moneylabel"));
		Assert.Equal("Lv.1", Play.Shown("StratHeroLevelLabel"));
	}

	// ---- rules

	[Fact]
	public void Rules_BuffCountsStopAt999()
	{
		SaveData save = new SaveData();
		// One thousand single adds to the same buff stop at 999.
		for (int i = 0; i < 1000; i++) {
			save.SetBuffNum(1);
		}
		Assert.Equal(999u, save.GetBuffNum(1));
	}
}
