// The game's four scenes, built as their scene files would hold them: the real scripts on the objects the code finds.
using UnityEngine;
using static Parts;

/// <summary>
/// Builds a scene's objects from its name by adding the scripts and setting the references the
/// scene would hold.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The login scene's typewriter label starts with this text.
	/// </summary>
	const string Intro = "Long ago the demons broke the seal of the sky. Only the fighters of the last city can stop them. Your fighter is ready.";

	/// <summary>
	/// Returns false and builds nothing for a name matching none of the four Global scene names.
	/// </summary>
	public static bool Build(string name)
	{
		if (name == Global.game_login) {
			Login();
		} else if (name == Global.game_loading) {
			Loading();
		} else if (name == Global.game_start) {
			Menu();
		} else if (name == Global.game_scene) {
			Battle();
		} else {
			return false;
		}
		return true;
	}

	// What every scene has: a camera, the sounds, the pool.
	static void Common()
	{
		GameObject camera = Obj("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 5;
		GameObject sounds = Obj("SoundsManager");
		sounds.AddComponent<AudioSource>();
		// Two AudioSources are added before SoundsManager, so they exist when it is created.
		sounds.AddComponent<AudioSource>();
		SoundsManager manager = sounds.AddComponent<SoundsManager>();
		manager.MeunMusic = new AudioClip { name = "MeunMusic" };
		manager.bossInMusic = new AudioClip { name = "BossInMusic" };
		manager.fightMusics.Add(new AudioClip { name = "FightMusic" });
		manager.bossMusics.Add(new AudioClip { name = "BossMusic" });
		// The bound is inclusive, so this makes Global.HeroDead + 1 clips, from Sound0 to
		// Sound{HeroDead}. For example, HeroDead 3 gives four clips.
		for (int i = 0; i <= Global.HeroDead; i++) {
			manager.gameSounds.Add(new AudioClip { name = "Sound" + i });
		}
		Obj("PoolManager").AddComponent<SpawnPool>().poolName = "Hero";
	}

	static void Login()
	{
		Common();
		GameObject root = Obj("UI Root");
		GameLogin login = root.AddComponent<GameLogin>();
		login.Introuce = Obj("Introuce", root);
		login.Label = Label("Label", login.Introuce, Intro).gameObject;
		TypewriterEffect typer = login.Label.AddComponent<TypewriterEffect>();
		// When the intro finishes typing, the label calls the login script's "ComeOut".
		typer.onFinished.Add(new EventDelegate(login, "ComeOut"));
		login.Herosprite = Sprite("Herosprite", root, "Hero1_1").gameObject;
		TweenScale grow = login.Herosprite.AddComponent<TweenScale>();
		grow.from = Vector3.zero;
		grow.to = Vector3.one;
		login.StartLabel = Label("StartLabel", root, "Tap to start").gameObject;
	}

	static void Loading()
	{
		Common();
		// Every field of GameLoadings is made by Fill.
		Fill(Obj("UI Root").AddComponent<GameLoadings>());
	}

	static void Menu()
	{
		Common();
		GameObject root = Obj("UI Root");
		GameStartUI ui = root.AddComponent<GameStartUI>();
		GameObject center = Obj("CenterAnchor", root);
		GameObject heroUI = Obj("HeroUI", center);
		Tween<TweenPosition>(heroUI);
		ui.HeroCenterUI = Obj("HeroCenterUI", heroUI);
		GameObject level = Obj("levelUI", Obj("BottomAnchor", root));
		Tween<TweenPosition>(level);
		// The buttons are set on ui before Fill(ui), which then only makes its remaining fields.
		ui.StrongBtn = Btn("StrongBtn", level);
		ui.ActionBtn = Btn("ActionBtn", level);
		ui.BuyHeroBtn = Btn("BuyHeroBtn", level);
		ui.LeftChaneHeroBtn = Btn("LeftChaneHeroBtn", level);
		ui.RightChaneHeroBtn = Btn("RightChaneHeroBtn", level);
		HeroHouseUI house = ui.HeroCenterUI.AddComponent<HeroHouseUI>();
		// The hero house shares the menu's StrongBtn instead of getting its own from Fill.
		house.StrongBtn = ui.StrongBtn;
		Fill(house);
		ui.AdvanceBtn = Btn("AdvanceBtn", Obj("BottomLeftAnchor", root));
		Tween<TweenPosition>(ui.AdvanceBtn);
		GameObject backStart = Obj("HeroBackStartBtn", Obj("BottomRightAnchor", root));
		Tween<TweenPosition>(backStart);
		ui.BackStartBtn = Btn("BackStartBtn", backStart);
		ui.ChaneBox = Obj("ChaneBox", root, false);
		// The component is added to ChaneBox itself, so ChaneCenterHeroUI and ChaneBox are one
		// object, and it starts inactive.
		ui.ChaneCenterHeroUI = Fill(ui.ChaneBox.AddComponent<ChaneCenterHeroUI>()).gameObject;
		TakeawayWindow takeaway = Item<TakeawayWindow>("TakeawayWindow", ui.ChaneBox);
		for (int i = 0; i < 5; i++) {
			takeaway.ItemLabel.Add(Label("Material" + (i + 1), takeaway.gameObject));
		}
		Fill(takeaway);
		ui.TakeawayWindow = takeaway.gameObject;
		ui.ChaneBtn = Btn("ChaneBtn", ui.ChaneBox);
		ui.BackStrongBtn = Btn("BackStrongBtn", ui.ChaneBox);
		ui.ChaneBcakStartBtn = Btn("ChaneBcakStartBtn", ui.ChaneBox);
		ui.IsMax = Label("IsMax", ui.ChaneBox, "Max", false).gameObject;
		Fill(ui);

		GameObject heroSprite = Sprite("HeroSprite", root).gameObject;
		// The same HeroSprite is later handed to StratHeroInfo.
		center.AddComponent<CenterAnchor>().HeroSprite = heroSprite.GetComponent<UISprite>();
		Sprite("WindowSprite", root);
		Obj("StratUI", root);
		Obj("StrartRightBox", root);
		StratHeroInfo info = Item<StratHeroInfo>("StratHeroInfo", root);
		info.StartsHeroSprite = heroSprite;
		Fill(info);

		TopInfo top = Item<TopInfo>("TopInfo", root);
		top.PromptSprite = Sprite("PromptSprite", top.gameObject, "Ui_Main_Prompt", false).gameObject;
		top.TaskPromptSprite = Sprite("TaskPromptSprite", top.gameObject, "Ui_Main_Prompt", false).gameObject;
		Fill(top);

		// MenuWindows only finds windows if Prefabs.Register has run. Otherwise the window map is
		// empty and the pass windows are null.
		PopWindowMgr windows = Item<PopWindowMgr>("PopWindowMgr", null);
		Prefabs.MenuWindows(windows);
		windows.CenterAnchor = center;
		foreach (string buy in new string[] { "BuyGold", "BuyMoney" }) {
			UIButton button = Btn(buy + "Btn", top.gameObject).GetComponent<UIButton>();
			button.onClick.Add(new EventDelegate(ui, "CameraChane"));
			// Each buy button runs ui.CameraChane first, then the manager's "ShowBuyGoldUI" or
			// "ShowBuyMoneyUI", in the order they were added.
			button.onClick.Add(new EventDelegate(windows, "Show" + buy + "UI"));
		}
		Obj("SdkAdPay").AddComponent<SdkAdPay>();
	}

	static void Battle()
	{
		Common();
		Obj("GameControll").AddComponent<GameControll>();
		GameObject root = Obj("UI Root");
		GameSceneUI ui = root.AddComponent<GameSceneUI>();
		ui.PauseWindow = Fill(Item<PauseWindow>("PauseWindow", root, false)).gameObject;
		HeroSkillWindow skill = Item<HeroSkillWindow>("HeroSkill", root, false);
		skill.SkillNameWindow = Obj("SkillNameWindow", skill.gameObject);
		// Tween leaves the tween disabled and makes it call the skill window's method when it
		// finishes.
		Tween<TweenPosition>(skill.SkillNameWindow, skill, "SkillNameWindowLive");
		skill.Heroshow = Sprite("Heroshow", skill.gameObject).gameObject;
		Tween<TweenPosition>(skill.Heroshow, skill, "HeroShowLive");
		ui.HeroSkill = Fill(skill).gameObject;
		SpeakWindow speak = Item<SpeakWindow>("HeroSpeak", root, false);
		speak.gameObject.AddComponent<BoxCollider>();
		speak.HeroSpeakLabel = Label("HeroSpeakLabel", speak.gameObject, "", false).gameObject;
		speak.HeroSpeakLabel.AddComponent<TypewriterEffect>();
		speak.HeroNameLabel = Label("HeroNameLabel", speak.gameObject, "", false).gameObject;
		speak.HeroBgSprite = Sprite("HeroBgSprite", speak.gameObject, "", false).gameObject;
		ui.HeroSpeak = Fill(speak).gameObject;
		ui.HighScore = Label("HighScore", root, "High score", false).gameObject;
		ui.HighScoreLabel = Label("HighScoreLabel", root, "", false);
		ui.HighScoreLabel.gameObject.AddComponent<TweenScale>().enabled = false;
		ui.CDlabel = Label("CDlabel", root, "", false).gameObject;
		ui.CDSprite = Sprite("CDSprite", root, "", false).gameObject;
		Monstergenerate monsters = Item<Monstergenerate>("Monstergenerate", null);
		monsters.BossLife = Obj("BossLife", root, false);
		monsters.BossBar = Item<UISlider>("BossBar", monsters.BossLife);
		monsters.BossName = Label("BossName", root, "", false).gameObject;
		// The boss bar is shared with the UI before Fill(ui), so Fill does not replace it.
		ui.boss_bar = monsters.BossBar;
		Fill(ui);

		DropItemManager drops = Item<DropItemManager>("DropItemManager", null);
		for (int i = 1; i <= 7; i++) {
			// Reads drop prefabs 1 to 7 made by Prefabs.Register, so Register must have run first.
			drops.dropList.Add(new DropItemInfo { dropItem = Prefabs.Drops[i], typeid = i });
		}
		// The scene list holds the six backgrounds in Map0 to Map5 order.
		Item<SceneManager>("SceneManager", null).sceneList = new System.Collections.Generic.List<Object>(Prefabs.Maps);
		Prefabs.BattleWindows(Item<PopWindowMgr>("PopWindowMgr", null));
	}
}
