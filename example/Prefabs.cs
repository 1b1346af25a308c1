// The prefabs the game's code instantiates: its windows, heroes, monsters, bullets, drops and backgrounds.
using System.Collections.Generic;
using UnityEngine;
using static Parts;

/// <summary>
/// Builds every prefab once in Register, then hands the window prefabs to each scene's
/// PopWindowMgr. Register must run before MenuWindows or BattleWindows, because the window map and
/// the two pass windows are only filled there.
/// </summary>
public static class Prefabs
{
	/// <summary>
	/// Indexed by drop type. Only entries 1 to 7 are filled, and entry 0 stays null.
	/// </summary>
	public static GameObject[] Drops = new GameObject[8];
	/// <summary>
	/// Backgrounds Map0 to Map5, at the index of their number.
	/// </summary>
	public static GameObject[] Maps = new GameObject[6];
	/// <summary>
	/// Maps a window name to its prefab. Window fills it and Join reads it.
	/// </summary>
	static Dictionary<string, GameObject> windows = new Dictionary<string, GameObject>();
	/// <summary>
	/// Kept apart from the map because MenuWindows assigns them to their own manager fields rather
	/// than through Join.
	/// </summary>
	static GameObject passMenu, passData;
	/// <summary>
	/// Join treats a window as belonging to the battle scene only when its name is in this list.
	/// Entries from the fifth on are guide windows built by one loop in Battle; the first four are
	/// built one by one.
	/// </summary>
	static readonly string[] battleWindows = { "LoserWindow", "SuccessWindow", "EndlessWindow", "RebirthWindow", "GuiGameItemWindow", "GuiBoomWindow", "GuiOpenBoxWindow" };

	public static void Register()
	{
		// Drops the names left by an earlier call, so only windows built in this call are joined.
		windows.Clear();
		// The hero and monster loops below read the config tables, so they must be loaded first.
		// After the first call this returns at once.
		ConfigManager.InitAllData();
		// The five bullet levels are built once, and every hero gun generator gets the same list.
		List<GameObject> heroBullets = new List<GameObject>();
		for (int level = 0; level < 5; level++) {
			heroBullets.Add(HeroBullet(level));
		}
		// Probes heroes 1 to 5 and grades 1 to 3. A missing combination gives null and is skipped.
		for (uint hero = 1; hero <= 5; hero++) {
			for (uint grade = 1; grade <= 3; grade++) {
				HeroInfo info = HeroTypeData.GetHeroInfo(hero, grade);
				if (info != null) {
					// The full configured path is the registration key, while Hero names the
					// object after its last segment only.
					Engine.RegisterPrefab(info.heroPrefab, Hero(info.heroPrefab, hero, heroBullets));
				}
			}
		}
		// One enemy bullet prefab, shared by every monster's gun.
		GameObject enemyBullet = Engine.Prefab("EnemyBullet");
		enemyBullet.tag = "EnemyBullet";
		EnemyBulletBase aimed = enemyBullet.AddComponent<EnemyBulletBase>();
		aimed.moveType = 1;
		aimed.moveSpeed = 0.12f;
		enemyBullet.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
		// Probes ids 1 to 100. Ids absent from the monster table return null and get no prefab.
		for (uint id = 1; id <= 100; id++) {
			MosterinfoData monster = MosterinfoData.GetTypeData(id);
			if (monster != null) {
				Engine.RegisterPrefab(monster.Monsterprefab, Monster(monster, enemyBullet));
			}
		}
		// The loop runs from 1 to 7, so a drop's array index, its name number and its
		// DropItem.typeid are the same value.
		for (int type = 1; type <= 7; type++) {
			Drops[type] = Engine.Prefab("Drop" + type);
			Drops[type].AddComponent<DropItem>().typeid = type;
			Drops[type].AddComponent<tk2dSprite>();
			Drops[type].AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
		}
		for (int map = 0; map < Maps.Length; map++) {
			Maps[map] = Engine.Prefab("Map" + map);
			Maps[map].AddComponent<Backgroundmoves>().Speed = 0.02f;
		}
		// Menu and Battle fill the window map that Join later reads.
		TaskItem();
		Menu();
		Battle();
	}

	// A hero: three guns of five bullet levels; hero 2 fires a laser from the centre instead.
	static GameObject Hero(string name, uint hero, List<GameObject> bullets)
	{
		// When the name has no '/', LastIndexOf gives -1, so the substring starts at 0 and keeps
		// the whole name. For example, "a/b" becomes "b".
		GameObject go = Engine.Prefab(name.Substring(name.LastIndexOf('/') + 1));
		go.tag = "Hero";
		go.AddComponent<Hero>();
		go.AddComponent<tk2dSprite>();
		// Each hero's default clip is named after its number, for example "Hero3".
		go.AddComponent<tk2dSpriteAnimator>().DefaultClip.name = "Hero" + hero;
		go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		// Gun 0 sits left at -0.4, gun 1 sits right at 0.4, and the third gun sits at the centre.
		float[] xs = { -0.4f, 0.4f, 0f };
		for (int type = 0; type < 3; type++) {
			// Only hero 2's third gun becomes "Laser". Every other gun is named Gun0, Gun1 or
			// Gun2.
			GameObject gun = Obj(type == 2 && hero == 2 ? "Laser" : "Gun" + type, go);
			gun.transform.localPosition = new Vector3(xs[type], 0.3f, 0);
			if (gun.name == "Laser") {
				HeroLineBullet laser = gun.AddComponent<HeroLineBullet>();
				laser.moveSpeed = 0;
				laser.LineButtle = 1;
				laser.StateButtle = 1;
				laser.LineHit.Add(Engine.Prefab("LineHit0"));
				laser.LineHit.Add(Engine.Prefab("LineHit1"));
				gun.AddComponent<tk2dSpriteAnimator>();
				BoxCollider2D beam = gun.AddComponent<BoxCollider2D>();
				// The collider is 10 units tall with its centre raised by 5, so it spans from the
				// gun at 0 up to 10 above it.
				beam.size = new Vector2(0.3f, 10f);
				beam.center = new Vector2(0, 5f);
			} else {
				// The generator is told its gun index, 0 or 1 (or 2 for heroes without the laser),
				// and gets all five bullet levels.
				HeroBulletGenerator generator = gun.AddComponent<HeroBulletGenerator>();
				generator.type = type;
				generator.bullets.AddRange(bullets);
			}
		}
		return go;
	}

	// A bullet level: level + 1 bullets side by side.
	static GameObject HeroBullet(int level)
	{
		GameObject go = Engine.Prefab("HeroBullet" + level);
		go.AddComponent<ElementContainer>();
		// Level n holds n + 1 bullets, so levels 0 to 4 hold 1 to 5.
		for (int i = 0; i <= level; i++) {
			GameObject bullet = Obj("Bullet", go);
			// Subtracting half the level centres the row on 0. At level 2 the offsets are -0.15, 0
			// and 0.15; at level 1 they are -0.075 and 0.075.
			bullet.transform.localPosition = new Vector3((i - level * 0.5f) * 0.15f, 0, 0);
			HeroBulletBase shot = bullet.AddComponent<HeroBulletBase>();
			shot.moveDir = new Vector3(0, 1, 0);
			bullet.AddComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.3f);
		}
		return go;
	}

	static GameObject Monster(MosterinfoData data, GameObject bullet)
	{
		int type = (int)data.MonsterType;
		GameObject go = Engine.Prefab(data.Monsterprefab.Substring(data.Monsterprefab.LastIndexOf('/') + 1));
		go.tag = "Enemy";
		go.AddComponent<Enemy>();
		go.AddComponent<MoveBase>();
		go.AddComponent<tk2dSprite>();
		go.AddComponent<tk2dSpriteAnimator>().DefaultClip.name = go.name;
		// The collider grows by 0.4 per type step. Type 1 gives 0.8 a side, type 3 gives 1.6 and
		// type 4 gives 2.0.
		go.AddComponent<BoxCollider2D>().size = new Vector2(0.4f + type * 0.4f, 0.4f + type * 0.4f);
		// Type 4 gets no progress bar of its own. Every other type gets a full bar, Value 1, with
		// a background child.
		if (type != 4) {
			tk2dUIProgressBar bar = Item<tk2dUIProgressBar>("Bar", go);
			bar.Value = 1;
			Obj("BarBg", bar.gameObject);
		}
		GameObject gun = Obj("Gun", go);
		// Type 1 gets an EnemyBulletGenerator and every other type gets an EnemyGun. Both fire the
		// shared enemy bullet.
		if (type == 1) {
			EnemyBulletGenerator shots = gun.AddComponent<EnemyBulletGenerator>();
			shots.bullet = bullet;
			shots.bulletSpeed = 25;
			shots.bulletAmount = 1;
			shots.bulletInterval = 2.5f;
		} else {
			EnemyGun shots = gun.AddComponent<EnemyGun>();
			shots.bullet = bullet;
			shots.startTime = 0.5f;
			shots.bulletTimes.AddRange(new float[] { 0.2f, 0.3f, 0.3f });
			shots.loopInterval = 2f;
			shots.loop = 0;
		}
		return go;
	}

	static void TaskItem()
	{
		GameObject item = Engine.Prefab("TaskItem");
		TaskItemInit task = item.AddComponent<TaskItemInit>();
		// GetBtn is built inactive and assigned before Fill, and Fill skips fields that are
		// already set.
		task.GetBtn = Btn("GetBtn", item, false);
		Fill(task);
		Engine.RegisterPrefab("TaskItem", item);
	}

	/// <summary>
	/// Adds the script to a fresh prefab and records it under its name. A later window with the
	/// same name replaces the entry.
	/// </summary>
	static GameObject Window<T>(string name, out T script) where T : MonoBehaviour
	{
		GameObject go = Engine.Prefab(name);
		script = go.AddComponent<T>();
		windows[name] = go;
		return go;
	}

	// A guidance window: no script of its own, a close button.
	static GameObject Guide<T>(string name) where T : MonoBehaviour
	{
		// The window's script has its public fields made by Fill. Its only other content is a
		// "Text" label showing the window's own name.
		T script;
		GameObject go = Window(name, out script);
		go.tag = "Window";
		Label("Text", go, name);
		return Fill(script).gameObject;
	}

	// Chest items: a sprite, a name and a number each.
	static void Items(GameObject parent, int count, List<GameObject> items, List<UISprite> sprites, List<UILabel> names, List<UILabel> nums)
	{
		for (int i = 0; i < count; i++) {
			// Every item starts inactive.
			GameObject item = Obj("Item" + i, parent, false);
			items.Add(item);
			UISprite sprite = Sprite("ItemSprite", item);
			UILabel name = Label("NameLabel", item);
			UILabel num = Label("NumLabel", item);
			// With null sprite lists, as for the chest, only the item objects are collected. When
			// sprites is given, names and nums must not be null either.
			if (sprites != null) {
				sprites.Add(sprite);
				names.Add(name);
				nums.Add(num);
			}
		}
	}

	// A window's list of count items named name + number (numbers from first), each told its index (from 0) and filled.
	static void Numbered<T>(string name, int first, int count, GameObject parent, System.Action<T, int> index) where T : MonoBehaviour
	{
		for (int i = 0; i < count; i++) {
			// Names count from first while the index passed on counts from 0. With first 1 and
			// count 7, the objects are Day1 to Day7 with indices 0 to 6. The callback runs before
			// Fill.
			T item = Item<T>(name + (first + i), parent);
			index(item, i);
			Fill(item);
		}
	}

	static GameObject Box(GameObject parent, MonoBehaviour window)
	{
		GameObject box = Sprite("Box", parent, "Icon_Item_010_00").gameObject;
		box.AddComponent<TweenRotation>().to = new Vector3(0, 0, 10);
		// The scale tween starts disabled and, when it finishes, calls the given window's
		// "ChaneSprite", growing the box from 1 to 1.3.
		TweenScale open = Tween<TweenScale>(box, window, "ChaneSprite");
		open.from = Vector3.one;
		open.to = new Vector3(1.3f, 1.3f, 1);
		return box;
	}

	static void Menu()
	{
		PopWindow pop;
		// The same variable is reused for three windows. Each Window call replaces it with the new
		// window's script, so every Fill must come before the next Window.
		Window("PackWindow", out pop);
		// The PackItem sits on the same object as the window and is filled first.
		Fill(pop.gameObject.AddComponent<PackItem>());
		Fill(pop);
		Window("BuyGoldWindow", out pop);
		Numbered<BuyGoldItem>("BuyGoldItem", 0, 5, pop.gameObject, (gold, i) => gold.Index = i);
		Fill(pop);
		Window("BuyMoneyWindow", out pop);
		Numbered<BuyMoneyItem>("BuyMoneyItem", 0, 5, pop.gameObject, (money, i) => money.Index = i);
		Fill(pop);

		ActiveWindow active;
		GameObject activeGo = Window("ActiveWindow", out active);
		// The button sits under a "Getwidget" child. It is assigned before Fill, so Fill does not
		// make a second one.
		active.GetBtn = Btn("GetBtn", Obj("Getwidget", activeGo));
		Fill(active);
		// StarItem[i - 1] reads back the sprite just added only while StarItem starts out empty.
		for (int i = 1; i <= 5; i++) {
			ActionStarItem star = Item<ActionStarItem>("Star" + i, activeGo);
			star.Index = i;
			star.ActionStarItemBtn = star.gameObject;
			star.gameObject.AddComponent<BoxCollider>();
			active.StarItem.Add(star.gameObject.AddComponent<UISprite>());
			active.StarItem[i - 1].spriteName = "Ui_ActiveTask_Star01";
			Tween<TweenScale>(star.gameObject).to = new Vector3(1.2f, 1.2f, 1);
			// These three fields were made by Fill(active) above, which is why that call comes
			// before this loop. All five stars share them.
			star.GetNumLabel.Add(active.GetNumLabel);
			star.GetSprite.Add(active.GetSprite);
			star.IsGetLabel = active.IsGetLabel;
		}
		// Makes Counter0 to Counter4, with indices 0 to 4.
		Numbered<ActionTaskItem>("Counter", 0, 5, activeGo, (task, i) => task.index = i);

		TaskWindow tasks;
		GameObject tasksGo = Window("TaskWindow", out tasks);
		tasks.grid = Item<UIGrid>("Grid", tasksGo);
		Fill(tasks);
		SetMusic music;
		GameObject musicGo = Window("SetMusicWindow", out music);
		music.MusicSprite = Sprite("MusicSprite", musicGo, "Ui_Set_Check").gameObject;
		music.SoundSprite = Sprite("SoundSprite", musicGo, "Ui_Set_Check").gameObject;
		Fill(music);
		AwawdWindow award;
		GameObject awardGo = Window("AwardWindow", out award);
		Fill(award);
		Numbered<AwardItem>("Day", 1, 7, awardGo, (day, i) => day.index = i);
		ReadyWindow ready;
		GameObject readyGo = Window("ReadyWindow", out ready);
		Fill(ready);
		Numbered<ReadItem>("Buff", 0, 5, readyGo, (buff, i) => buff.Index = i);
		ChestWindow chest;
		GameObject chestGo = Window("ChestWindow", out chest);
		chest.Box = Box(chestGo, chest);
		chest.ClosedBtn = Btn("ClosedBtn", chestGo, false);
		// Chest items get no sprite or label lists.
		Items(chestGo, 5, chest.Item, null, null, null);
		// This needs the items built by the line above.
		chest.Item[0].AddComponent<TweenScale>().enabled = false;
		Fill(chest);
		SurprisePromptWindow surprise;
		Window("SurprisePromptWindow", out surprise);
		Fill(surprise);
		foreach (string guide in new string[] { "GuidanceFirtWindow", "GuidanceSelectWindow", "GuidanceDataWindow", "GuiHeroWindow", "GuiHeroBackWindow", "GuiStrongWindow", "GuiEndlessWindow", "GuiBuyRushWindow", "GuiEndlessFirtWindow" }) {
			Guide<PopWindow>(guide);
		}

		GamePassMenu menu;
		passMenu = Window("PassMenu", out menu);
		// Makes Pass1 to Pass10. Each one's NumberLabel shows its own number, so Fill leaves that
		// field alone.
		for (int i = 1; i <= 10; i++) {
			PassInfoItem pass = Item<PassInfoItem>("Pass" + i, passMenu);
			pass.Index = i;
			pass.NumberLabel = Label("NumberLabel", pass.gameObject, i.ToString());
			Fill(pass);
		}
		Fill(menu);
		PassDataWindoow data;
		passData = Window("PassData", out data);
		// The number labels go into a new list that nothing keeps.
		Items(passData, 3, data.Item, data.ItemSprite, data.ItemLabel, new List<UILabel>());
		Fill(data);
	}

	static void Battle()
	{
		LoserWindow loser;
		Window("LoserWindow", out loser);
		Fill(loser);
		SuccessWindow success;
		GameObject successGo = Window("SuccessWindow", out success);
		success.Box = Box(successGo, success);
		success.BackBtn = Btn("BackBtn", successGo, false);
		Items(successGo, 3, success.Item, success.Itemsprite, success.ItemName, success.ItemMun);
		Fill(success);
		EndlessWindow endless;
		GameObject endlessGo = Window("EndlessWindow", out endless);
		endless.Box = Box(endlessGo, endless);
		endless.BackBtn = Btn("BackBtn", endlessGo, false);
		endless.NewScore = Label("NewScore", endlessGo, "New record", false).gameObject;
		endless.Srar = Sprite("Srar", endlessGo, "", false);
		endless.NothingLabel = Label("NothingLabel", endlessGo, "Nothing", false);
		Items(endlessGo, 3, endless.Item, endless.Itemsprite, endless.ItemName, endless.ItemMun);
		Fill(endless);
		RirthWindow rebirth;
		Window("RebirthWindow", out rebirth);
		Fill(rebirth);
		// Starting at the fifth entry skips the four windows built one by one above.
		for (int i = 4; i < battleWindows.Length; i++) {
			Guide<GuiGameItemWindow>(battleWindows[i]);
		}
	}

	// Each field of PopWindowMgr that names a window of this scene gets the prefab of that name.
	static void Join(PopWindowMgr manager, bool battle)
	{
		foreach (System.Reflection.FieldInfo field in typeof(PopWindowMgr).GetFields()) {
			// The comparison binds first, so the test reads (name in battleWindows) == battle. For
			// example, a "LoserWindow" field is set only for the battle scene, and a "PackWindow"
			// field only for the menu.
			if (field.FieldType == typeof(Object) && windows.ContainsKey(field.Name) && System.Array.IndexOf(battleWindows, field.Name) >= 0 == battle) {
				field.SetValue(manager, windows[field.Name]);
			}
		}
	}

	public static void MenuWindows(PopWindowMgr manager)
	{
		Join(manager, false);
		// The pass windows are not in the window map, so they are assigned directly.
		manager.PassmenuInstance = passMenu;
		manager.PassDataInstance = passData;
	}

	public static void BattleWindows(PopWindowMgr manager)
	{
		Join(manager, true);
	}
}
