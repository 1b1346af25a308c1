/*
 * Fires hero bullets on a physics-step counter. FixedUpdate counts steps and calls Bulleting every
 * bulletSpeed steps, or every bulletCrazySpeed steps while bulletLevel is 4. Bulleting picks a
 * prefab from bullets by level, spawns it at this object's position and sets owner type + 1 on
 * every HeroBulletBase inside it. NotButtle cancels pending invokes and disables the component,
 * which stops FixedUpdate; CanButtle turns it back on.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroBulletGenerator : MonoBehaviour {
	private GameObject bullet;
	/// <summary>
	/// 实例对象
	/// </summary>
	private GameObject bulletObj;
	public int type;
	public int bulletSpeed = 5;
	public int bulletCrazySpeed = 5;
	public List<GameObject> bullets = new List<GameObject>();
	private int bulletLevel;
	private int bulletFrameMark;
	private int UIbulletFrameMark;

	public static bool IsBullet = false;
	// Use this for initialization
	void  Start (){
		bulletFrameMark = 0;
		UIbulletFrameMark = 0;
	}
	/// <summary>
	/// 停止子弹打出来
	/// </summary>
	public void NotButtle() {
		CancelInvoke ("Bulleting");
		enabled = false;
	}
	/// <summary>
	/// 启动子弹
	/// </summary>
	public void CanButtle() {
		enabled = true;
	}

	// Update is called once per frame
	void Update (){
		
	}
	/// <summary>
	/// 子弹打出来
	/// </summary>
	public void Bulleting() {
		if (!Global.IsHeroinUI) {
			// Game level is clamped to the last prefab index, e.g. 3 prefabs and level 5 gives
			// index 2.
			bulletLevel = Mathf.Min (bullets.Count - 1, GameDataManager.gameInfo.bulletLevel);
			bullet = bullets [bulletLevel];
		} else {
			// In the UI preview the level cycles through 0-4 instead, advancing once every 10
			// shots.
			UIbulletFrameMark ++;
			bullet = bullets [bulletLevel];
			if(UIbulletFrameMark % 10 == 0){
				bulletLevel ++;
				if(bulletLevel > 4){
					bulletLevel = 0;
				
				}
			}
			
		}
		// Spawns only when the chosen prefab exists and firing is globally allowed.
		if (bullet&&Global.isHeroCanBullet) {
			if (!Global.IsHeroinUI) {
				SoundsManager.Instance.PlaySound (Global.HerobutttleSound);
			}
			bulletObj = (GameObject) Instantiate(bullet,gameObject.transform.position,new Quaternion());
			HeroBulletBase[] heroBullets = bulletObj.GetComponentsInChildren<HeroBulletBase>();
			foreach (HeroBulletBase heroBullet in heroBullets) {
				heroBullet.bulletOwner = type + 1;
			}
		}
	}
	void shengji() {
		if (bulletLevel == 4) {
			bulletLevel = 0;
		}
		bulletLevel ++;
	}

	void FixedUpdate() {
		bulletFrameMark ++;
		if (bulletLevel == 4) {
			if (bulletFrameMark % bulletCrazySpeed == 0) {
				Bulleting();
				// Resetting the counter makes the modulo test count from zero after each shot.
				bulletFrameMark = 0;
			}
		}else if (bulletFrameMark % bulletSpeed == 0) {
			Bulleting();
			bulletFrameMark = 0;
		}
	}
}
