/*
 * Drives a continuous beam fired by the hero, resizing it and dealing damage on each physics step.
 * OnTriggerStay2D stores a living touched enemy in hitEnemy. The next FixedUpdate uses it to
 * stretch the beam up to that enemy's lower edge, place a hit effect there and call
 * HitByHeroBullet, and then clears it, so contact must be reported again on every step. With no
 * enemy, the beam keeps its starting height and the hit effect is destroyed. Width grows with
 * bullet level, read from the game state in play, or from a looping counter while
 * Global.IsHeroinUI is true.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroLineBullet : BulletBase
{
	private Enemy hitEnemy;
	private float colliderSizeX;
	private float colliderSizeY;
	private float curLineLength;
	private GameObject hitFxInstance;
	private float hitTime;
	private float initScaleX;
	private int bulletLevel;
	private int UIbulletFrameMark;
	public int StateButtle;
	private int level;
	public List<GameObject> LineHit = new List<GameObject>();
	private float initScaleY = 0.6f;
	private float upScaleX = 0.15f;
	private int i = 1;
    
void Start () {
		level=(int)GameDataManager.getSaveData().GetHeroLevel(GameDataManager.getSaveData().CurHero);
		colliderSizeY = this.gameObject.GetComponent<BoxCollider2D>().size.y;
		curLineLength = colliderSizeY;
		hitTime = 0;
		initScaleY = this.gameObject.transform.localScale.y;
		// The scale starts at zero, so the beam stays invisible until the first FixedUpdate sizes
		// it.
		this.gameObject.transform.localScale = new Vector3(0,0,0);
		// Damage is level raised to 1.3, plus 30, truncated to an int. For example, level 10 gives
		// about 19.95 + 30, so 49.
		damage = (int)(Mathf.Pow(level,1.3f)+30f);
	}
	
	void FixedUpdate () {
		UpdateBulletSize();
		UpdateHitDamage();

		hitEnemy = null;
	}

	void UpdateFzAni()
	{
		if(!GameDataManager.gameInfo.IsStart)
		{return;}



	}

	void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.tag.Equals("Enemy"))
		{
			hitEnemy = other.gameObject.GetComponent<Enemy>();
			if(hitEnemy.IsDead())
			{hitEnemy=null;}				
		}
	}

	void UpdateHitDamage()
	{
		if (hitEnemy)
		{
			hitEnemy.HitByHeroBullet(damage);
		}

	}

	void UpdateBulletSize()
	{
		float deltaW = 1;
		float deltaH = initScaleY;


		// check upgrade //
		if(!Global.IsHeroinUI)
		{
			// Each level adds 0.15 to the width; level 4 gives 1 + 0.6 = 1.6.
			deltaW += GameDataManager.gameInfo.bulletLevel * upScaleX;
			if(GameDataManager.gameInfo.bulletLevel==4)
			{
				gameObject.GetComponent<tk2dSpriteAnimator>().Play("Player02Bullet_"+StateButtle+"_2");
				// i picks the LineHit prefab: index 0 at level 4, otherwise 1. In the UI branch it
				// keeps its last value, which starts at 1, so LineHit needs at least two entries.
				i=0;

			}
			else
			{
				gameObject.GetComponent<tk2dSpriteAnimator>().Play("Player02Bullet_"+StateButtle+"_1");
				i=1;
			}
		}
		else
		{
			deltaW += bulletLevel * upScaleX;
			if(bulletLevel==4)
			{
				gameObject.GetComponent<tk2dSpriteAnimator>().Play("Player02Bullet_"+StateButtle+"_2");
			}
			else
			{
				gameObject.GetComponent<tk2dSpriteAnimator>().Play("Player02Bullet_"+StateButtle+"_1");
			}
			UpLineBullet();
		}

		if (hitEnemy)
		{
			// check enemy pos //
			float downDistance = hitEnemy.Down().y - this.transform.position.y;
			curLineLength = Mathf.Max(0.01f, downDistance);

			// The height scale is the wanted length divided by the collider height. For example,
			// an enemy 3 units above with a collider height of 2 gives 1.5. The 0.01 floor keeps
			// the length positive.
			deltaH = curLineLength / colliderSizeY;

			if (LineHit[i] != null)
			{
				if (hitFxInstance == null)
				{
					hitFxInstance = GameObject.Instantiate(LineHit[i]) as GameObject;
					hitFxInstance.transform.parent = gameObject.transform.parent;



				}

				Vector3 pos = this.transform.position;
				pos.y = this.transform.position.y + curLineLength - 1.5f;
				pos.x = this.transform.position.x;
				pos.z = this.transform.position.z - 1.0f;
				hitFxInstance.transform.position = pos;
			}

		}
		else
		{
			Destroy(hitFxInstance);
		}

		gameObject.transform.localScale = new Vector3(deltaW, deltaH-0.04f, 1);

	}
	
	// hero change bullet level //
	void UpLineBullet()
	{
		UIbulletFrameMark++;
		// Every 40 calls the preview level goes up by one, running 0 to 4 and then wrapping to 0.
		if(UIbulletFrameMark%40==0)
		{
			bulletLevel++;
			if(bulletLevel>4)
			{
				bulletLevel=0;
			}
		}
	}
}
