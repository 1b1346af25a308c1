/*
 * Starts a game session: loads config and game data, spawns the hero prefab below the screen and
 * tweens it into place. The hero enters either by a rush (Hero.StartRush, then a tween to y 0) or
 * by a normal entrance that enables hero control, firing and enemies at once. OnDrag moves the
 * hero by the drag delta converted to world units, but only while the moved position stays on
 * screen. Reborn asks GameDataManager for a rebirth and respawns the hero when one is granted.
 */
using UnityEngine;

public class GameControll : MonoBehaviour {

	private GameObject hero;

	private bool IsPlay = false;
	private bool isColore = false;
	private Vector3  posHero;
	private Vector2 sizeHero ;
	private byte Alpha  = 180;
	private Vector3 HeroBirthPos;
	private Vector3 HeroFirstPos;
	// Use this for initialization
	void  Start (){
		HeroBirthPos = new Vector3 (0, -5, 0);
		HeroFirstPos = new Vector3 (0, -3, 0);
		InitGame ();
	}

	void InitGame() {
		ConfigManager.InitAllData();
		GameDataManager.Init ();
		GameDataManager.StartGame ();
		GenerateHero ();
		// Tints the freshly spawned hero semi-transparent.
		hero.GetComponent<tk2dSprite> ().color = new Color32(255, 255, 255, 160);
	}
	// Update is called once per frame
	void Update (){
		
	}
	void FixedUpdate() {
	}
	void GenerateHero() {
		string heroPrefabPath = GameDataManager.GetHeroPrefab ();
		// An empty prefab path spawns nothing, so hero stays unset.
		if (heroPrefabPath != string.Empty) {
			GameDataManager.InitHero ();
			Transform heroPrefab = Resources.Load<Transform>(heroPrefabPath);
			hero =  (GameObject) Instantiate (heroPrefab.gameObject, HeroBirthPos, Quaternion.identity);
			// Hero.Instance is assigned in the new hero's Awake during Instantiate, so this
			// targets the hero just created.
			Hero.Instance.Rebirthinvincible ();
			posHero= hero.transform.position;
			sizeHero = new Vector2 (0.24f , 0.25f);
			if (GameDataManager.gameInfo.bStartRush) {
				Hero.Instance.StartRush();
				iTween.MoveTo(hero.gameObject,iTween.Hash("y",0,
					"EaseType","easeInQuad",
					"time",0.4f
				));

			} else {

				iTween.MoveTo(hero.gameObject,iTween.Hash("y",HeroFirstPos.y,
					"EaseType","easeOutCirc",
					"time",0.8f
				));

				GameDataManager.gameInfo.isHeroAction = true;
				Global.isHeroCanBullet = true;
				GameDataManager.gameInfo.isEnemyStart = true;

			}
			isColore = true;
		}
	}

	void OnDrag(DragGesture gesture) {
		if(!GameDataManager.gameInfo.isHeroAction){
			return;
		}
		if (GameDataManager.gameInfo.isGamePause) {
			return;
		}
		Vector2 data = VisibleUtil.getWorldSize (gesture.DeltaMove); 
		posHero.x += data.x;
		posHero.y += data.y;
		// The position is tested before moving, so a drag that would leave the screen is dropped
		// entirely.
		if(VisibleUtil.IsInScreen(posHero,sizeHero)){
			hero.transform.Translate(data.x,data.y,0);
		}

		// Resyncing from the real transform keeps rejected deltas from piling up in posHero.
		posHero= hero.transform.position;
	}
		
	void StopBlink() {
		
	}

	public bool Reborn() {
		if (GameDataManager.Reborn()) {
			GenerateHero();
			return true;
		}
		return false;
	}
}
