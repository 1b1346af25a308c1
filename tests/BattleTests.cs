// The battle's jobs J22-J31, played from the main menu as a player does, and the rules they rest on.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test starts through Play.ToMenuAfterReward or Play.Launch and then sets the save,
/// Random.seed and any global state it needs, so each fight can be replayed on its own.
/// </summary>
public class BattleTests
{
	// A new player's way into pass 1: the pass menu and its guides, the pass details, FireBtn, the loading screen.
	static void NewPlayerToPassOne()
	{
		Play.ToMenuAfterReward();
		Random.seed = 1;  // the same fight at each run
		// Each CloseBtn dismisses the guide opened by the click before it; the final 3-second wait
		// covers the loading screen into GameSence, which J22 then checks.
		Play.Do("click PassBtn", "wait 1", "click CloseBtn", "click Pass1/PassBtn", "click CloseBtn", "click FireBtn", "wait 3");
	}

	// A player past the tutorial, in the menu, with these coins and diamonds, pass 2 reached and a hero of this level.
	static SaveData Player(int money, int gold, int heroLevel = 1)
	{
		Play.ToMenuAfterReward();
		Random.seed = 1;  // the same fight at each run
		SaveData save = Play.Save;
		// Enough coins to pay for the upgrades below. The loop ends once the hero reaches
		// heroLevel or AddHeroLevel returns false, so a level past the cap stops instead of
		// looping forever.
		save.Money = 100000;
		while (save.GetHeroLevel(1) < heroLevel && save.AddHeroLevel(1)) { }
		// Coins and diamonds are set after the upgrades, so callers start with exactly these
		// counts whatever the levels cost.
		save.Money = money;
		save.Gold = gold;
		// 3 is the value J20 in JoinTests reaches once the hero and endless guides are done, so no
		// guide opens in these battles.
		save.FirstGame = 3;
		save.Pass = 2;
		GameDataManager.SaveData();
		return save;
	}

	// Clicks through the pass's dialogue.
	static void Talk()
	{
		// At most ten clicks, so a dialogue that never closes fails the next assertion instead of
		// hanging the test.
		for (int i = 0; i < 10 && Host.Find("HeroSpeak") != null; i++) {
			Play.Do("click HeroSpeak", "wait 1");
		}
	}

	// Lets the fight go on, a second at a time with these commands, until that object shows.
	static void Until(string name, int seconds, params string[] each)
	{
		// The check comes before each wait, so an object already shown costs no time; after each
		// one-second wait the given commands run, such as the "click Closed" J22 and J23 pass in.
		for (int i = 0; i < seconds && Play.Shown(name) == null; i++) {
			Play.Do("wait 1");
			Play.Do(each);
		}
		// Fails the test when the object has not shown within the given seconds.
		Assert.NotNull(Play.Shown(name));
	}

	static string Music()
	{
		// The first AudioSource plays the music; J30 takes a null clip as music switched off,
		// while the effects are read from the second source's lastOneShot.
		AudioClip clip = SoundsManager.Instance.GetComponents<AudioSource>()[0].clip;
		return clip == null ? null : clip.name;
	}

	[Fact]
	public void J22_PassOneGoesThroughItsDialogueWavesAndEndWithTheHeroHoldingStill()
	{
		NewPlayerToPassOne();
		Assert.Equal("GameSence", Engine.SceneName);
		Assert.StartsWith("Monster", Play.Shown("HeroSpeakLabel"));
		Talk();
		Assert.Null(Host.Find("HeroSpeak"));
		// The hero's starting point; the item window over it is closed by the click on Closed that
		// follows.
		Assert.Equal("at 0.0, -3.0", Play.Shown("Hero1_1(Clone)"));
		Assert.Equal("GuiGameItemWindow", Play.Shown("Text"));
		Play.Do("click Closed", "drag 0 0", "drag 80 0", "drag 2000 0");
		Assert.Equal("at 1.0, -3.0", Play.Shown("Hero1_1(Clone)"));
		Play.Do("drag -80 0", "wait 4");
		Assert.Contains(Engine.Objects, o => o.name == "HeroBullet0(Clone)");
		Assert.NotNull(Play.Shown("Monster1(Clone)"));
		Play.Do("wait 4");
		// After eight seconds of fighting, the score has risen, the hero has lost some HP,
		// HitHeroNum counts the hits and a Drop1 item is on screen.
		Assert.NotEqual("0", Play.Shown("ScoreLabel"));
		Assert.NotEqual("1.00", Play.Shown("hp_bar"));
		Assert.True(GameDataManager.gameInfo.HitHeroNum > 0);
		Assert.NotNull(Play.Shown("Drop1(Clone)"));
		Until("OpenBtn", 60, "click Closed");
		Play.Do("wait 1");
		// Only y is checked: after the win the hero ends at y 10.0, whatever its x.
		Assert.EndsWith(", 10.0", Play.Shown("Hero1_1(Clone)"));
	}

	[Fact]
	public void J23_VictoryCountsUpStarsByHitsAddsTheDropsPaysAndOpensPassTwo()
	{
		NewPlayerToPassOne();
		Talk();
		Until("OpenBtn", 60, "click Closed");
		int hits = GameDataManager.gameInfo.HitHeroNum;
		// Stars from hits taken: under 3 give 3, 3 to 5 give 2, 6 or more give 1; for example 4
		// hits give 2 stars.
		int stars = hits < 3 ? 3 : hits < 6 ? 2 : 1;
		// The shown score is the game score plus 1%, truncated: 1234 gives (int)1246.34 = 1246.
		// Coins are that score times Global.Moneyamend, also truncated.
		int score = (int)(GameDataManager.gameInfo.score * 1.01f);
		int coins = (int)(score * Global.Moneyamend);
		// star3 is lit only for 3 stars, and star2 for 2 or more.
		Assert.Equal(stars >= 3 ? "Ui_ActiveTask_Star01" : "Ui_ActiveTask_Star02", Play.Shown("star3"));
		Assert.Equal(stars >= 2 ? "Ui_ActiveTask_Star01" : "Ui_ActiveTask_Star02", Play.Shown("star2"));
		Play.Do("click Closed", "wait 10");
		Assert.Equal(score.ToString(), Play.Shown("SroceLabel"));
		Assert.Equal(coins.ToString(), Play.Shown("MoneyLabel"));
		// The chest holds one Cherry Powder per star, and save item 0 already counts them before
		// BackBtn.
		Play.Do("click OpenBtn", "wait 2");
		Assert.Equal("Cherry Powder", Play.Shown("NameLabel"));
		Assert.Equal("x" + stars, Play.Shown("NumLabel"));
		Assert.Equal((uint)stars, Play.Save.GetItemNum(0));
		int money = Play.Save.Money;
		Play.Do("click BackBtn", "wait 1");
		Assert.Equal("GameStart", Engine.SceneName);
		// Coins reach the save only on going back to the menu: money read just before BackBtn
		// rises by exactly the coins.
		Assert.Equal(money + coins, Play.Save.Money);
		Assert.Equal(2u, Play.Save.Pass);
		Assert.Equal((uint)stars, Play.Save.GetStarNum(0));
		Assert.Equal(1u, Play.Save.GetroleTaskNums(2));
		Assert.Equal(1u, Play.Save.GetActionItems(2));
		Play.Do("click CloseBtn", "click PassBtn", "wait 1");
		// Pass 2's button is now clickable, while pass 3's stays locked.
		Assert.True(Host.Find("Pass2/PassBtn").GetComponent<BoxCollider>().enabled);
		Assert.False(Host.Find("Pass3/PassBtn").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void J24_FlyingIntoTheMonstersLosesPassOneAndTheLoserWindowGoesBackToTheMenu()
	{
		NewPlayerToPassOne();
		Talk();
		// Dragging 480 pixels up flies the hero into the monsters until its HP runs out.
		Play.Do("click Closed", "drag 0 480");
		Until("SroceLabel", 60);
		Assert.Equal("0.00", Play.Shown("hp_bar"));
		Play.Do("wait 20");
		// A loss offers no chest, yet the shown score still carries the 1% bonus, and the save
		// stays at pass 1.
		Assert.Null(Play.Shown("OpenBtn"));
		Assert.Equal(((int)(GameDataManager.gameInfo.score * 1.01f)).ToString(), Play.Shown("SroceLabel"));
		Play.Do("click BackBtn", "wait 1");
		Assert.Equal("GameStart", Engine.SceneName);
		Assert.Equal(1u, Play.Save.Pass);
	}

	[Fact]
	public void J25_EndlessShowsTheHighScoreReachesItsBossAndTheNextRound()
	{
		// HighScore is changed on the returned save after Player stored it, and the endless window
		// still shows 5000.
		Player(1000, 20).HighScore = 5000;
		Play.Do("click EndlessBtn", "wait 1", "click FirtBtn", "wait 3");
		Assert.Null(Play.Shown("HeroSpeakLabel"));
		Assert.Equal("5000", Play.Shown("HighScoreLabel"));
		Assert.Equal("FightMusic", Music());
		// At the start, the last effect played on the second source is Sound0.
		Assert.Equal("Sound0", SoundsManager.Instance.GetComponents<AudioSource>()[1].lastOneShot.name);
		Until("BossName", 40);
		// The boss is one of these nine names; the seed fixes which one.
		Assert.Contains(Play.Shown("BossName"), new[] { "Bat King", "Cherry Demon", "Elf Witch", "Walnut Titan", "Crystal Serpent", "Gourd Ogre", "Marsh Hydra", "Thunder Roc", "Demon Lord" });
		Assert.NotNull(Play.Shown("BossBar"));
		Assert.Equal("BossMusic", Music());
		// The next round opens with Monster2 and not yet Monster3. The boss and its name are gone,
		// the fight music is back and one boss kill is counted.
		Until("Monster2(Clone)", 20);
		Assert.Null(Play.Shown("Monster3(Clone)"));
		Assert.Null(Play.Shown("BossName"));
		Assert.Equal("FightMusic", Music());
		Assert.Equal(1, GameDataManager.gameInfo.BossDeadNum);
	}

	[Fact]
	public void J26_EndlessEndsThroughTheRebirthWindowWithOrWithoutFiftyDiamonds()
	{
		// 60 diamonds pay for one rebirth at 50, leaving the 10 checked below.
		SaveData save = Player(1000, 60);
		Play.Do("click EndlessBtn", "wait 1", "click FirtBtn", "wait 3");
		Until("ReBirthBtn", 80);
		Assert.Equal("button", Play.Shown("ReBirthBtn"));
		Play.Do("click ReBirthBtn", "wait 1");
		Assert.Equal(10, save.Gold);
		// The rebirth brings the hero back at full HP.
		Assert.Equal("1.00", Play.Shown("hp_bar"));
		Until("Srar", 80);
		// A second death brings no rebirth window; the fight goes straight to the grade screen
		// (Srar).
		Assert.Null(Play.Shown("ReBirthBtn"));
		int score = GameDataManager.gameInfo.score;
		int bosses = GameDataManager.gameInfo.BossDeadNum;
		// Samples MaxScore every 0.1 s for 10 s. A sample below the final score shows that the
		// label counts up to it.
		string[] counted = Enumerable.Range(0, 100).Select(i => { Play.Do("wait 0.1"); return Play.Shown("MaxScore"); }).ToArray();
		Assert.Contains(counted, shown => int.TryParse(shown, out int n) && n < score);
		Assert.Equal(score.ToString(), Play.Shown("SroceLabel"));
		Assert.Equal(score.ToString(), Play.Shown("MaxScore"));
		Assert.Equal("New record", Play.Shown("NewScore"));
		Assert.Equal("ui_Fight_D", Play.Shown("Srar"));
		// Each boss killed pays one diamond: GlodLabel shows x and the boss count, and gold goes
		// from 10 to 10 + bosses once back in the menu.
		Assert.Equal("x" + bosses, Play.Shown("GlodLabel"));
		Assert.Equal(score, save.HighScore);
		Play.Do("click OpenBtn", "wait 2");
		Assert.Equal("Nothing", Play.Shown("NothingLabel"));
		Play.Do("click BackBtn", "wait 1");
		Assert.Equal("GameStart", Engine.SceneName);
		Assert.Equal(1000 + (int)(score * Global.Moneyamend), save.Money);
		Assert.Equal(10 + bosses, save.Gold);

		// The second run starts with 10 + bosses diamonds, and its rebirth button is expected off.
		// BackBtn in that window still leads on to the grade screen.
		Play.Do("click EndlessBtn", "wait 1", "click FirtBtn", "wait 3");
		Until("ReBirthBtn", 80);
		Assert.Equal("button (off)", Play.Shown("ReBirthBtn"));
		Play.Do("click BackBtn", "wait 1");
		Assert.NotNull(Play.Shown("Srar"));
	}

	[Fact]
	public void J27_PauseStopsTheFightGoOnResumesAndGiveUpEndsAPassOrAnEndlessBattle()
	{
		Player(1000, 20);
		Play.Do("click PassBtn", "wait 1", "click Pass2/PassBtn", "click FireBtn", "wait 6", "click PauseBtn");
		Assert.Equal("button", Play.Shown("GoonBtn"));
		// A snapshot of every cloned object's line in Host.Show. It is equal after two paused
		// seconds because nothing moved or spawned, and it differs once the fight resumes.
		string[] screen = Host.Show().Split('\n').Where(l => l.Contains("(Clone)")).ToArray();
		Play.Do("wait 2");
		Assert.Equal(screen, Host.Show().Split('\n').Where(l => l.Contains("(Clone)")).ToArray());
		Play.Do("click GoonBtn", "wait 2");
		Assert.Null(Play.Shown("GoonBtn"));
		Assert.NotEqual(screen, Host.Show().Split('\n').Where(l => l.Contains("(Clone)")).ToArray());
		Play.Do("click PauseBtn", "click GiveupBtn", "wait 1");
		// Giving up in a pass removes the hero and opens the score window; giving up in endless
		// leads to grade D.
		Assert.Null(Play.Shown("Hero1_1(Clone)"));
		Assert.NotNull(Play.Shown("SroceLabel"));
		Play.Do("click BackBtn", "wait 1", "click EndlessBtn", "wait 1", "click FirtBtn", "wait 5", "click PauseBtn", "click GiveupBtn", "wait 1");
		Assert.Equal("ui_Fight_D", Play.Shown("Srar"));
	}

	[Fact]
	public void J28_TheBombClearsEnemyBulletsHitsEveryMonsterAndWaitsThirtySeconds()
	{
		// A level-10 hero and 40 diamonds; Buff4 is bought twice, for two bombs.
		SaveData save = Player(1000, 40, 10);
		Play.Do("click EndlessBtn", "wait 1", "click Buff4/BuyBtn", "click Buff4/BuyBtn", "click FirtBtn", "wait 6");
		Assert.Equal("2", Play.Shown("BoomNum"));
		GameObject[] monsters = GameObject.FindGameObjectsWithTag("Enemy");
		Assert.NotEmpty(monsters);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("EnemyBullet"));
		Play.Do("click BoomBtn");
		Assert.Equal("1", Play.Shown("BoomNum"));
		// Using a bomb also lowers the save's Buff4 count from 2 to 1.
		Assert.Equal(1u, save.GetBuffNum(4));
		Assert.Equal("Hero1_1", Play.Shown("Heroshow"));
		Assert.Equal("30", Play.Shown("CDlabel"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("EnemyBullet"));
		Assert.Equal("button (off)", Play.Shown("BoomBtn"));
		Play.Do("wait 4.5");
		// Every monster found before the click must be destroyed by 4.5 s; under Unity's equality
		// a destroyed GameObject compares equal to null.
		Assert.All(monsters, m => Assert.True(m == null));
		Assert.Null(Play.Shown("Heroshow"));
		// At 30.5 s the button is still off. By 31.5 s it works again and spends the second bomb.
		Play.Do("wait 26");
		Assert.Equal("button (off)", Play.Shown("BoomBtn"));
		Play.Do("wait 1", "click BoomBtn");
		Assert.Equal("0", Play.Shown("BoomNum"));
	}

	[Fact]
	public void J29_BoughtBuffsRushInAddEightPercentRushOnDeathAndRevive()
	{
		SaveData save = Player(5000, 60);
		Play.Do("click EndlessBtn", "wait 1", "click Buff0/BuyBtn", "click Buff1/BuyBtn", "click Buff2/BuyBtn", "click FirtBtn", "wait 8");
		// The three bought buffs are used up when the fight starts, so each count is back to 0.
		Assert.Equal(new uint[] { 0, 0, 0 }, new[] { 0, 1, 2 }.Select(save.GetBuffNum).ToArray());
		// During the start rush the hero holds at 0,0 with full HP while the score rises; by 16 s
		// it is back at the usual 0,-3.
		Assert.Equal("at 0.0, 0.0", Play.Shown("Hero1_1(Clone)"));
		Assert.Equal("1.00", Play.Shown("hp_bar"));
		Assert.NotEqual("0", Play.Shown("ScoreLabel"));
		Play.Do("wait 8");
		Assert.Equal("at 0.0, -3.0", Play.Shown("Hero1_1(Clone)"));
		// Waits up to a minute for the hero's life to run out; two seconds later it is rushing
		// again at 0,0.
		for (int i = 0; i < 60 && GameDataManager.gameInfo.life > 0; i++) {
			Play.Do("wait 1");
		}
		Play.Do("wait 2");
		Assert.Equal("at 0.0, 0.0", Play.Shown("Hero1_1(Clone)"));
		Until("ReBirthBtn", 20);
		// The shown score adds 8% of the 1%-bonus score, each part truncated: 1000 gives 1010,
		// then 1010 + 80 = 1090.
		int score = (int)(GameDataManager.gameInfo.score * 1.01f);
		Play.Do("click BackBtn", "wait 10");
		Assert.Equal((score + (int)(score * 0.08f)).ToString(), Play.Shown("SroceLabel"));

		// With Buff3 bought, the first change in gold must be a drop of exactly 50, and HP must be
		// full again.
		Play.Do("click OpenBtn", "wait 2", "click BackBtn", "wait 1", "click EndlessBtn", "wait 1", "click Buff3/BuyBtn", "click FirtBtn", "wait 3");
		int gold = save.Gold;
		for (int i = 0; i < 60 && save.Gold == gold; i++) {
			Play.Do("wait 1");
		}
		Assert.Equal(gold - 50, save.Gold);
		Assert.Equal("1.00", Play.Shown("hp_bar"));
		Until("ReBirthBtn", 60);

		// Third run: a level-10 hero with Buff2 only, under seed 2.
		Player(5000, 60, 10);
		Random.seed = 2;  // Cherry Demon, on a path the start rush takes it on
		Play.Do("click EndlessBtn", "wait 1", "click Buff2/BuyBtn", "click FirtBtn", "wait 3");
		for (int i = 0; i < 40 && GameDataManager.gameInfo.BossDeadNum == 0; i++) {
			Play.Do("wait 0.5");
		}
		// The boss died while the hero was still rushing. For the next 3 s the score holds and the
		// kill count stays at one; then Monster3 must show within 5 s.
		Assert.True(Hero.Instance.IsRush);
		int rushed = GameDataManager.gameInfo.score;
		Play.Do("wait 3");
		Assert.Equal(new[] { rushed, 1 }, new[] { GameDataManager.gameInfo.score, GameDataManager.gameInfo.BossDeadNum });
		Until("Monster3(Clone)", 5);
	}

	[Fact]
	public void J30_MusicAndEffectsSwitchedOffStayOffInBattle()
	{
		Player(1000, 20);
		// Music and effects are switched off in settings before the endless fight. Bullets prove
		// the fight runs, yet no music clip is set and no effect is played.
		Play.Do("click SetBtn", "click MusicBtn", "click SoundEffectBtn", "click ClosedBtn", "click EndlessBtn", "wait 1", "click FirtBtn", "wait 6");
		Assert.Contains(Engine.Objects, o => o.name == "HeroBullet0(Clone)");
		Assert.Null(Music());
		Assert.Null(SoundsManager.Instance.GetComponents<AudioSource>()[1].lastOneShot);
	}

	[Fact]
	public void J31_AnAdClickAddsAChestAPaymentNobodyAskedForAddsNothing()
	{
		SaveData save = Player(1000, 20);
		// An ad click answered "ok" adds one chest; a payment callback with nothing bought leaves
		// the 20 diamonds unchanged.
		SdkAdPay.Instance.OnClickedAds("ok");
		Assert.Equal(1, save.BoxNum);
		SdkAdPay.Instance.payCallback("1");
		Assert.Equal(20, save.Gold);
	}

	// ---- the rules the battles rest on

	[Fact]
	public void J22_DamageFollowsTheHerosLevelAndTheBulletLevelWhichCapsAndGoesCrazyAtTheTop()
	{
		Play.Launch();
		// GameInfo is set up straight from Launch and StartGame, with no menu clicks.
		GameDataManager.StartGame();
		GameInfo info = GameDataManager.gameInfo;
		info.SetHeroInfo(1, 1, 1);
		Assert.Equal(new[] { 1000, 1000, 4, 2400 }, new[] { info.life, info.maxlife, info.bulletMaxLevel, info.xpDamage });
		Assert.Equal(new[] { 55, 35, 25 }, new[] { info.nDamageAdjust, info.nFzdamageAdjust, info.nLjdamageAdjust });
		// Bullet level 1 adds 5 to each of the three damage adjustments: 55/35/25 becomes
		// 60/40/30.
		info.changeBulletLev(1);
		Assert.Equal(new[] { 60, 40, 30 }, new[] { info.nDamageAdjust, info.nFzdamageAdjust, info.nLjdamageAdjust });
		Assert.Equal(0f, info.crazyTime);
		// From level 1, +5 would reach 6 but is capped at bulletMaxLevel 4. Reaching the cap
		// starts Global.heroCrazyTime, and level 4 gives 90/55/45, so the steps are not all 5.
		info.changeBulletLev(5);
		Assert.Equal(4, info.bulletLevel);
		Assert.Equal(Global.heroCrazyTime, info.crazyTime);
		Assert.Equal(new[] { 90, 55, 45 }, new[] { info.nDamageAdjust, info.nFzdamageAdjust, info.nLjdamageAdjust });
		// -9 floors the level at 0 and brings damage back to the base 55; superBulletLev jumps
		// straight to 4.
		info.changeBulletLev(-9);
		Assert.Equal(new[] { 0, 55 }, new[] { info.bulletLevel, info.nDamageAdjust });
		info.superBulletLev();
		Assert.Equal(4, info.bulletLevel);
		info.life = 900;
		// From 900, addHeroLife brings life back to the full 1000.
		info.addHeroLife();
		Assert.Equal(1000, info.life);
		info.bPowerUp = true;
		info.SetHeroInfo(1, 10, 1);
		// At level 10 with bPowerUp set, life is 3014 and damage adds 80% of the base 138 by
		// integer division: 138 + 1104 / 10 = 248.
		Assert.Equal(new[] { 3014, 138 + 138 * 8 / 10 }, new[] { info.life, info.nDamageAdjust });
	}

	[Fact]
	public void J25_AMonstersLifeAndDamageGrowWithThePassTheRoundAndTheWave()
	{
		Play.Launch();
		GameDataManager.StartGame();
		GameDataManager.gameInfo.SetHeroInfo(1, 1, 1);
		// life is a private instance field, so it is read by reflection.
		FieldInfo life = typeof(Enemy).GetField("life", BindingFlags.NonPublic | BindingFlags.Instance);
		System.Func<bool, uint, int, int, int[]> monster = (endless, pass, wave, type) => {
			Global.IsEndless = endless;
			Global.ModeIndex = Global.SelectPass = pass;
			GameDataManager.gameInfo.curWaveCount = wave;
			// The prefab number comes from the type: 1 gives Monster1 and 4 gives Monster31; any
			// other type gives type*10-9, so 2 gives Monster11 and 3 gives Monster21.
			Enemy enemy = ((GameObject)Object.Instantiate(Resources.Load("Monsters/Monster" + (type == 4 ? 31 : type == 1 ? 1 : type * 10 - 9)))).GetComponent<Enemy>();
			enemy.InitAttrib(20, 300, type, 1);
			// Returns the monster's life and the static Enemy.EnemyDamage. The Global mode, pass
			// and wave values stay as this call last set them.
			return new[] { (int)life.GetValue(enemy), Enemy.EnemyDamage };
		};
		Assert.Equal(new[] { 20, 51 }, monster(false, 1, 0, 1));
		// Wave 5 raises type 1's life from 20 to 30 and damage from 51 to 54. Type 2 starts at
		// 196/76; endless round 1 gives 95/74, and round 2 wave 5 gives 171/126.
		Assert.Equal(new[] { 30, 54 }, monster(false, 1, 5, 1));
		Assert.Equal(new[] { 196, 76 }, monster(false, 1, 0, 2));
		Assert.Equal(new[] { 95, 74 }, monster(true, 1, 0, 1));
		Assert.Equal(new[] { 171, 126 }, monster(true, 2, 5, 1));
	}

	[Fact]
	public void J22_TheBossPassEndsWithTheWarningTheBossAndItsBarThenOpensSectionTwo()
	{
		SaveData save = Player(1000, 20, 10);
		save.Pass = 10;
		Play.Do("click PassBtn", "wait 1", "click Pass10/PassBtn", "click FireBtn", "wait 3");
		Talk();
		Until("BossName", 60);
		// Pass 10 ends with the Cherry Demon, whose bar starts full and is lower four seconds
		// later.
		Assert.Equal("Cherry Demon", Play.Shown("BossName"));
		Assert.Equal("1.00", Play.Shown("BossBar"));
		Assert.Equal("BossMusic", Music());
		Play.Do("wait 4");
		Assert.NotEqual("1.00", Play.Shown("BossBar"));
		Until("OpenBtn", 40, "click Closed");
		Assert.Equal(1, GameDataManager.gameInfo.BossDeadNum);
		Play.Do("click Closed", "click OpenBtn", "wait 2", "click BackBtn", "wait 1");
		// Winning it moves Pass to 11 and Seation to 2.
		Assert.Equal(new uint[] { 11, 2 }, new[] { save.Pass, save.Seation });
	}

	[Fact]
	public void J22_EachDropRuleDropsItsItemsByItsOdds()
	{
		Player(1000, 20);
		Play.Do("click PassBtn", "wait 1", "click Pass2/PassBtn", "click FireBtn", "wait 3", "click PauseBtn");
		System.Func<int, int[]> drops = rule => {
			// Counts live objects named Drop0 to Drop7 before and after 1000 DropItem calls at the
			// origin; the difference is what the rule dropped.
			int[] before = Enumerable.Range(0, 8).Select(t => Engine.Objects.Count(o => o && o.name == "Drop" + t + "(Clone)")).ToArray();
			for (int i = 0; i < 1000; i++) {
				DropItemManager.Instance.DropItem(rule, Vector3.zero);
			}
			return Enumerable.Range(0, 8).Select(t => Engine.Objects.Count(o => o && o.name == "Drop" + t + "(Clone)") - before[t]).ToArray();
		};
		int[] four = drops(4);
		// Rule 4 always drops items 1, 2, 3 and 5, item 6 about half the time and item 7 about
		// 30%, and never items 0 or 4.
		Assert.Equal(new[] { 0, 1000, 1000, 1000, 0, 1000 }, four.Take(6).ToArray());
		Assert.InRange(four[6], 450, 550);
		Assert.InRange(four[7], 250, 350);
		int[] one = drops(1);
		// Rule 1 drops item 1 about 60% and item 4 about 5% of the time, and nothing else; rule 9
		// drops nothing.
		Assert.InRange(one[1], 550, 650);
		Assert.InRange(one[4], 30, 70);
		Assert.Equal(0, one.Sum() - one[1] - one[4]);
		Assert.Equal(0, drops(9).Sum());
	}

	[Fact]
	public void J23_StarsAndDropsFollowTheHitsTaken()
	{
		SaveData save = Player(1000, 20);
		Play.Do("click PassBtn", "wait 1", "click Pass1/PassBtn", "click FireBtn", "wait 3", "click PauseBtn");
		// Each row lists hits, stars lit, Cherry Powder added and best star record. 6 hits after 5
		// give 1 star and 1 item, but the record stays at 2; 2 hits raise it to 3.
		foreach (int[] hitsStarsDrops in new[] { new[] { 5, 2, 2, 2 }, new[] { 6, 1, 1, 2 }, new[] { 2, 3, 3, 3 } }) {
			uint items = save.GetItemNum(0);
			GameDataManager.gameInfo.HitHeroNum = hitsStarsDrops[0];
			PopWindowMgr.instance.ShowSuccessUI();
			Play.Do("wait 0.1");
			Assert.Equal(hitsStarsDrops[1], new[] { "star1", "star2", "star3" }.Count(star => Play.Shown(star) == "Ui_ActiveTask_Star01"));
			Assert.Equal(items + (uint)hitsStarsDrops[2], save.GetItemNum(0));
			Assert.Equal((uint)hitsStarsDrops[3], save.GetStarNum(0));
			// The window is removed so that the next row opens its own SuccessWindow.
			Object.Destroy(Host.Find("SuccessWindow(Clone)"));
		}
	}

	[Fact]
	public void J26_TheScoreGradesDToSAndTheChestHoldsMaterialsByGrade()
	{
		Player(1000, 20);
		Play.Do("click EndlessBtn", "wait 1", "click FirtBtn", "wait 3", "click PauseBtn", "click GiveupBtn", "wait 0.5");
		GameDataManager.gameInfo.heroAddScore = 0;
		string grades = "";
		// Grade limits are strict: 50000 is D, 50001 C, 80001 B, 120001 A and 300001 S.
		foreach (int score in new[] { 50000, 50001, 80001, 120001, 300001 }) {
			Object.Destroy(Host.Find("EndlessWindow(Clone)"));
			GameDataManager.gameInfo.score = score;
			PopWindowMgr.instance.ShowEndlessUI();
			Play.Do("wait 0.1");
			// Substring(9) drops "ui_Fight_", leaving the grade letter.
			grades += Play.Shown("Srar").Substring(9);
		}
		Assert.Equal("DCBAS", grades);
		Play.Do("click OpenBtn", "wait 2");
		// The S chest shows three NumLabel lines, each x5 to x8; Substring(11) skips "NumLabel:
		// x".
		string[] nums = Host.Show().Split('\n').Where(l => l.StartsWith("NumLabel: x")).ToArray();
		Assert.Equal(3, nums.Length);
		Assert.All(nums, n => Assert.InRange(int.Parse(n.Substring(11)), 5, 8));
	}
}
