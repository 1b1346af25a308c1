/*
 * Drives one pickup dropped during play. When the hero comes within pickrange, the pickup flies
 * toward the hero every frame. When it touches the hero, it applies an effect chosen by typeid and
 * destroys itself. Pickup, flight and effects all pause while the game life is 0 or below, unless
 * the hero is rushing. A pickup that leaves the screen is destroyed.
 */
using UnityEngine;

public class DropItem : MonoBehaviour
{
	public bool isrotation=false;
	private DropItemInfo dropInfo;
	public int typeid = 1;
	public int autopick = 1;
	public float pickrange = 2.4f;
	private bool bAutoFly;

	bool bStop = false;

	// Use this for initialization
	void Start()
	{
		if (isrotation)
		{
			iTween.RotateAdd(gameObject,iTween.Hash("z",360,"time",1,"LoopType","loop","EaseType","linear"));
		}
	}

	/// <summary>
	/// Stop only freezes movement; the off-screen check in Update still runs, so a stopped item is
	/// still destroyed off screen.
	/// </summary>
	public bool Stop 
	{
		get { return bStop; }
		set { bStop = value; }
	}

	// Update is called once per frame
	void Update()
	{
		UpdateMove();

		if (!VisibleUtil.IsInScreen(this.transform.position, new Vector2(-1.0f, -0.2f)))
		{
			GameObject.Destroy(this.gameObject);
		}
	}

	void UpdateMove()
	{
		if (bStop)
		{
			return;
		}

		if (autopick == 1)
		{
			if (InAutoPickRange())
			{
				AutoFlyToHero();
				return;
			}
		}

	}

	// 自动飞向英雄
	void AutoFlyToHero()
	{
		if (Hero.Instance == null)  return;
		if (GameDataManager.gameInfo.life <= 0 && !Hero.Instance.IsRush) return;
		Vector3 dir = VisibleUtil.getDir2D(this.gameObject.transform.position, Hero.Instance.transform.position);
		// Each step is autoflySpeed times deltaTime times gameFrameRate long. With the defaults
		// 0.2 and 40, the item moves about 8 units per second whatever the frame rate. The move is
		// applied along the hero transform's axes.
		this.gameObject.transform.Translate(dir.normalized * Global.autoflySpeed * Time.deltaTime * Global.gameFrameRate, Hero.Instance.transform);
	}

	bool InAutoPickRange()
	{
		// Once bAutoFly is set, this keeps returning true for the item's lifetime, even if the
		// hero moves out of range. AutoFlyToHero still makes its own life check.
		if(bAutoFly)
		{
			return true;
		}

		if (Hero.Instance == null) return false;
		if (GameDataManager.gameInfo.life <= 0 && !Hero.Instance.IsRush) return false;
		float fdis = VisibleUtil.getDistance2D(Hero.Instance.transform.position, this.gameObject.transform.position);
		if(fdis<pickrange)
		{
			bAutoFly=true;
			return true;
		}
		return false;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Only an object tagged Hero triggers pickup. A typeid outside 1 to 7 applies no effect,
		// but the item is still destroyed.
		if (other && other.gameObject.tag.Equals("Hero"))//角色
		{
			// Returning here skips Dead, so the item stays in the scene and can be collected later
			// if life rises above 0 or a rush starts.
			if (GameDataManager.gameInfo.life <= 0 && !Hero.Instance.IsRush) return;
			switch (typeid)
			{
				case 1:
					AddblueHandle();
					break;

				case 2:
					AddgreenHandle();
					break;

				case 3:
					AddpurpleHandle();
					break;

				case 4:
					PowerUpHandle();
					break;

				case 5:
					SuperHeroHandle();
					break;

				case 6:
					HpAddHandle();
					break;

				case 7:
					DefAddHandle();
					break;
			}

			Dead();
		}
	}

	// 蓝吸星石
	void AddblueHandle()
	{
		GameDataManager.gameInfo.score += Global.BlueAddScore;
		SoundsManager.Instance.PlaySound(Global.AddSoulSound);
	}
	// 绿吸星石
	void AddgreenHandle()
	{
		GameDataManager.gameInfo.score += Global.GreenAddScore;
		SoundsManager.Instance.PlaySound(Global.AddSoulSound);
	}
	// 紫吸星石
	void AddpurpleHandle()
	{
		GameDataManager.gameInfo.score += Global.PurpleAddScore;
		SoundsManager.Instance.PlaySound(Global.AddSoulSound);
	}

	// 吃子弹升级
	void PowerUpHandle()
	{
		if (Hero.Instance != null)
		{
			GameDataManager.gameInfo.changeBulletLev(1);

			// While crazyTime is above 0, the crazy effect plays instead of the level-up effect,
			// though the bullet level still goes up by 1.
			if(GameDataManager.gameInfo.crazyTime>0)
			{
				Hero.Instance.PlayCrazyFx();
			}
			else
			{
				Hero.Instance.PlayLevelUpFx();
			}
			SoundsManager.Instance.PlaySound(Global.PowerUpSound);
		}
	}

	// 超级英雄
	void SuperHeroHandle()
	{
		if (Hero.Instance != null)
		{
			GameDataManager.gameInfo.superBulletLev();
			Hero.Instance.PlayCrazyFx();
		}
	}

	// 加防御
	void DefAddHandle()
	{
		if (Hero.Instance != null)
		{
			Hero.Instance.StartDefAdd();
		}
	}

	// 加血
	void HpAddHandle()
	{
		if (Hero.Instance != null)
		{
			// A health pickup gives nothing during a rush, yet it is still consumed by the Dead
			// call in the trigger handler.
			if (Hero.Instance.IsRush) return;

			GameDataManager.gameInfo.addHeroLife();
		}
	}

	public void Dead()
	{
		GameObject.Destroy(this.gameObject);
	}
}
