/*
 * Drives the player hero during play: timed invincibility, hit handling, death and its follow-ups,
 * rush dashes, the screen-clearing skill and left/right animation. Most shared state lives in
 * GameDataManager.gameInfo and Global flags (life, bullet level, crazy time, rush and rebirth
 * flags), which these methods read and write alongside GameControll. bWudiState with wudiTimeMark
 * gives invincibility counted down in FixedUpdate, and isColore makes the sprite blink until a
 * delayed callback clears it. Death branches into a dead rush, an immediate rebirth or a delayed
 * popup, and StopRush resolves the same branches when a rush ends.
 */
using UnityEngine;
using System;

public class Hero : ElementBase {
	/// <summary>
	/// Set in Awake, so it points at the most recently created hero.
	/// </summary>
	public static  Hero Instance;
	private Transform LevelUp;
	private Transform CrazyUp;
	private Transform DefBuff;
	private Transform CrazyUp1;
	private Transform DefBuff1;
	private Transform RunBuff;
	private Transform RunBuff1;
	private Transform RunBuff2;
	private Transform RunBuff3;
	private Transform RunBuffBg;
	private Transform RunBuffBg1;
	private GameControll gameControll;

	private bool isColore;
	private bool bWudiState;
	private float wudiTimeMark;
	private byte Alpha  = 120;
	private bool bRush;
	void Awake(){
		Instance = this;
	}
	// Use this for initialization
	void Start (){
		GameObject obj = GameObject.Find ("GameControll");
		if (obj) {
			gameControll = obj.GetComponent<GameControll> ();
		}
		lastX = gameObject.transform.position.x;
		bInScene = false;
		moveState = 0;
		_sprite = gameObject.GetComponent<tk2dSprite> ();
		_scale = _sprite.scale;
		_flipScale = _scale;
		// Mirrored scale used when the hero moves left.
		_flipScale.x *= -1;
		_animator = gameObject.GetComponent<tk2dSpriteAnimator> ();
		idleClipName = _animator.DefaultClip.name;
	}
	// Update is called once per frame
	void Update (){
		if (Global.IsHeroinUI) {
			return;
		}
		UpdateAnimation ();
	}
	/// <summary>
	/// 播放攻击提升
	/// </summary>
	public void PlayLevelUpFx() {
		LevelUp = Resources.Load<Transform>("Effects/gongjitisheng");
		// Spawned from the "Hero" pool without a parent, so it stays where the hero was.
		PoolManager.Pools["Hero"].Spawn (LevelUp,gameObject.transform.position,Quaternion.identity);
	}
	/// <summary>
	/// 播放狂暴特效
	/// </summary>
	public void PlayCrazyFx() {
		CrazyUp = Resources.Load<Transform>("Effects/zhujiaobaozou");
		CrazyUp1 = PoolManager.Pools["Hero"].Spawn (CrazyUp,gameObject.transform.position,Quaternion.identity);
		// Parented so the effect follows the hero, one unit above it.
		CrazyUp1.parent = transform;
		CrazyUp1.localPosition = new Vector3 (0, 1, 0);
	}
	/// <summary>
	/// 播放药丸后的效果，增加防御
	/// </summary>
	public void StartDefAdd() {
		bWudiState = true;
		wudiTimeMark = Global.itemWudiTime;
		// The old shield is removed first, so only one stays attached.
		if (DefBuff1) {
			Destroy (DefBuff1.gameObject);
		}
		DefBuff = Resources.Load<Transform>("Effects/hudun");
		DefBuff1 = PoolManager.Pools["Hero"].Spawn (DefBuff,gameObject.transform.position,Quaternion.identity);
		DefBuff1.parent = transform;
		DefBuff1.localPosition = new Vector3 (0, 0, 0);
	}

	public void HeroSuccessleave() {
		iTween.MoveTo(gameObject,iTween.Hash("y",10,
			"EaseType","easeOutExpo",
			"speed",8

		));
		SoundsManager.Instance.PlaySound (Global.HeroLeave);

	}
	public bool HitByEnemyBullet(int damage) {
		// Counted even for hits that are then ignored.
		GameDataManager.gameInfo.HitHeroNum ++;
		// Returns false when the hero is already dead or invincible, meaning the hit did no
		// damage.
		if (GameDataManager.gameInfo.life <= 0) {
			return false;
		}
		if (bWudiState) {
			return false;
		}
		GameDataManager.gameInfo.life -= damage;
		// Every damaging hit also lowers the bullet level.
		DownBulletLevel ();
		if (GameDataManager.gameInfo.life <= 0) {
			Dead();
		} else {
			// A surviving hit grants hitWudiTime seconds of invincibility and a blink of the same
			// length.
			bWudiState = true;
			wudiTimeMark = Global.hitWudiTime;
			isColore = true;
			ChaneColourTime(Global.hitWudiTime);
		}
		return true;
	}
	void Dead() {
		UnityEngine.Object Death = Resources.Load("Effects/zhujiaosiwan");
		UnityEngine.Object Death2 = Resources.Load("Effects/zhujiaobaozha02");

		GameDataManager.gameInfo.isHeroAction = false;
		Global.isHeroCanBullet = false;
		Vector3 deadPos = gameObject.transform.position;
		// The delay runs on SoundsManager, so the death effects still appear after this object is
		// destroyed; deadPos is captured beforehand for the same reason.
		SoundsManager.Instance.StartCoroutine(GeneralUtil.DelayToInvokeDo(()=>{
			Instantiate(Death, deadPos,Quaternion.identity);
			Instantiate(Death2, deadPos,Quaternion.identity);
			SoundsManager.Instance.PlaySound (Global.HeroDead);

		},1f));
		// Dead rush takes priority over rebirth; with neither, the end popup is shown.
		if (GameDataManager.gameInfo.bDeadRush) {
			Invoke("DeadRush",1.5f);
		}else if(GameDataManager.gameInfo.bReborn){
			if (gameControll != null && gameControll.Reborn()) {
				GameDataManager.gameInfo.isGamePause = false;
				GameDataManager.gameInfo.bReborn = false;
				GameDataManager.gameInfo.bDeadRush = false;
				Destroy(gameObject);
			}
		}else{
			PopUpwindow();
		}
	}
	void FixedUpdate(){

		if (wudiTimeMark > 0 && bWudiState) {
			wudiTimeMark -= Time.fixedDeltaTime;
			if (wudiTimeMark <= 0) {
				wudiTimeMark = 0;
				bWudiState = false;
			}
		}
		if (isColore) {
			// Alpha is a byte, so it wraps past 255 and makes the blink, e.g. 120, 140 … 240, then
			// 260 wraps to 4.
			Alpha += 20;
			GetComponent<tk2dSprite>().color = new Color32(255, 255, 255, Alpha);
		}else{
			GetComponent<tk2dSprite>().color = new Color32(255, 255, 255, 255);
		}

		if (Global.IsHeroinUI) {
			return;
		}
		// At max level crazy time drains each step, and the level drops once it runs out.
		if (GameDataManager.gameInfo.bulletLevel == GameDataManager.gameInfo.bulletMaxLevel) {
			GameDataManager.gameInfo.crazyTime -= Time.fixedDeltaTime;
			if (GameDataManager.gameInfo.crazyTime <= 0) {
				DownBulletLevel ();
			}
		}
	}

	/// <summary>
	/// 降级子弹
	/// </summary>
	void DownBulletLevel() {

		// Drops two levels while crazy time remains, otherwise one.
		if (GameDataManager.gameInfo.crazyTime > 0) {
			GameDataManager.gameInfo.changeBulletLev (-2);
		} else {
			GameDataManager.gameInfo.changeBulletLev (-1);
		}
		if(CrazyUp1){
			Destroy(CrazyUp1.gameObject);
		}
	}
	void ChaneColourTime(float times){

		StartCoroutine(GeneralUtil.DelayToInvokeDo(()=>{
			isColore = false;
		},times));
	}
	/// <summary>
	/// 清除子弹
	/// </summary>
	public void XpDestroyBullet() {
		// Clears every enemy bullet now and deals the skill damage 4 seconds later in XpDamage.
		GameDataManager.gameInfo.xpSkillState = true;
		int i=0;

		GameObject[] Bullets;
		Bullets = GameObject.FindGameObjectsWithTag ("EnemyBullet");
		if (Bullets == null)  return;
			for( i = 0;i < Bullets.Length; i++)
			{
				Destroy(Bullets[i]);
			}
		Invoke ("XpDamage", 4f);
	}
	void XpDamage() {
		GameDataManager.gameInfo.xpSkillState = false;
		GameObject [ ] Enemys;
		Enemys = GameObject.FindGameObjectsWithTag ("Enemy");
		if (Enemys == null) return;

		int i = 0;
		for (i = 0; i < Enemys.Length; i++) {
			Enemy enemyCom = Enemys[i].GetComponent<Enemy>();
			if (enemyCom != null) {
				// Damages every Enemy-tagged object that has an Enemy component, then re-enables
				// enemy firing.
				enemyCom.HitByHeroBullet(GameDataManager.gameInfo.xpDamage);
			}
		}
		GameDataManager.gameInfo.isEnemyCanBullet = true;
	}
	public void StartRush() {
		// A rush makes the hero invincible and takes away control and firing. A start rush returns
		// through BackBirth, which tweens down and then calls StopRush; any other rush calls
		// StopRush directly.
		bWudiState = true;
		Global.isHeroCanBullet = false;
		GameDataManager.gameInfo.isHeroAction = false;
		bRush = true;
		PlayRushFx ();

		if(GameDataManager.gameInfo.bStartRush){
		
			Invoke("BackBirth",Global.StartRushtime);
		}else{
			Invoke ("StopRush", Global.StartRushtime);
		}
	}
	public void StopRush() {
		bRush = false;

		if(GameDataManager.gameInfo.bStartRush){
			GameDataManager.gameInfo.isHeroAction = true;
			Global.isHeroCanBullet = true;
			GameDataManager.gameInfo.bStartRush = false;
			// Keeps invincibility only if an earlier timer still has time left.
			bWudiState = wudiTimeMark > 0;

		}else if(GameDataManager.gameInfo.bReborn){
			// Rebirth replaces this hero with a new one and unpauses.
			if (gameControll != null && gameControll.Reborn()) {
				GameDataManager.gameInfo.isGamePause = false;
				GameDataManager.gameInfo.bReborn = false;
				GameDataManager.gameInfo.bDeadRush = false;
				Destroy(gameObject);
			}
		}else{
			// With no rebirth, the game pauses. The rebirth offer also freezes time while
			// RebirthNum is 0; otherwise the endless UI is shown.
			GameDataManager.gameInfo.isGamePause = true;
			if( GameDataManager.gameInfo.RebirthNum == 0 )
			{
				Time.timeScale = 0.0f;
				PopWindowMgr.instance.ShowRebirthUI();
			}
			else
			{
				PopWindowMgr.instance.ShowEndlessUI();
			}
			Destroy(gameObject);
		}
		// The rush effects are removed at the end of every branch.
		Destroy (RunBuff1.gameObject);
		Destroy (RunBuffBg1.gameObject);
		Destroy (RunBuff3.gameObject);
	}
	public void BackBirth() {

		// Tweens to y -3, then calls StopRush on this object when finished.
		iTween.MoveTo(gameObject,iTween.Hash(
			"y",-3,
			"EaseType","easeInQuad",
			"time",0.4f,
			"onComplete","StopRush",
			"onCompletetarget",gameObject
		));
	}
	public bool IsRush {
		get {
			return bRush;
		}
	}
	void PlayRushFx() {
	
		RunBuff = Resources.Load<Transform>("Effects/chongci1");
		RunBuff1 = PoolManager.Pools["Hero"].Spawn (RunBuff,gameObject.transform.position,Quaternion.identity);
		RunBuff1.parent = transform;
		RunBuff1.localPosition = new Vector3(0.15f, -1.2f, 1);

		RunBuff2 = Resources.Load<Transform> ("chongci");
		RunBuff3 = PoolManager.Pools["Hero"].Spawn (RunBuff2,gameObject.transform.position,Quaternion.identity);
		RunBuff3.parent = transform;
		RunBuff3.localPosition = new Vector3(0f, -0.35f, 1);


		RunBuffBg = Resources.Load<Transform>("Effects/chongcibeijing");
		// The background effect is spawned at the origin and not parented.
		RunBuffBg1 =  PoolManager.Pools["Hero"].Spawn (RunBuffBg,new Vector3(0f, 0f, 0),Quaternion.identity);
	}
	private string idleClipName;
	private tk2dSprite _sprite;
	private tk2dSpriteAnimator _animator;
	private float lastX;
	private int moveState;
	private Vector3 _scale;
	private Vector3 _flipScale;
	private bool bInScene;
	void UpdateAnimation() {
		int lastMoveState = moveState;
		float curX = gameObject.transform.position.x;
		// A 0.03 threshold ignores jitter: lastX 1.00 and curX 0.95 gives 0.05 > 0.03, so
		// moveState 1 (moving left, flipped sprite, "R" clip).
		if (lastX - curX > 0.03f) {
			moveState = 1;
		}else if(lastX - curX < -0.03f){
			moveState = -1;
		}else{
			moveState = 0;
		}
	
		// The clip changes only when the state changes, so animations aren't restarted every
		// frame.
		if (moveState != lastMoveState) {
			switch (moveState) {
			case 0:
				_sprite.scale = _scale;
				_animator.Play(idleClipName);
				break;
			case -1:
				_sprite.scale = _scale;
				_animator.Play(idleClipName + "R");
				break;
			case 1:
				_sprite.scale = _flipScale;
				_animator.Play(idleClipName + "R");
				break;
			}
		}
		lastX = curX;
	}
	void PopUpwindow() {
		// After 2 seconds the game pauses and this hero is destroyed. Non-endless play shows the
		// loser UI; endless play shows the rebirth offer with time frozen while RebirthNum is 0,
		// otherwise the endless UI.
		StartCoroutine(GeneralUtil.DelayToInvokeDo(()=>{
			if(!Global.IsEndless ){
				PopWindowMgr.instance.ShowLoserUI();

			}
			else if( GameDataManager.gameInfo.RebirthNum == 0)
			{
				Time.timeScale = 0.0f;
				PopWindowMgr.instance.ShowRebirthUI();
			}else{
				PopWindowMgr.instance.ShowEndlessUI();
			}

			GameDataManager.gameInfo.isGamePause = true;
			Destroy(gameObject);
		},2f));

	}

	void DeadRush() {
		// Recentres the hero before the rush; StartRush then ends in StopRush unless bStartRush is
		// set.
		transform.position = new Vector3 (0, 0, 0);
		Hero.Instance.StartRush ();
	}

	public void Rebirthinvincible () {
		// Gives 1.5 seconds of invincibility plus matching blink after spawning.
		bWudiState = true;
		wudiTimeMark = 1.5f;
		isColore = true;
		ChaneColourTime(1.5f);

	}
	public void HeroDead() {
		bRush = false;
		GameDataManager.gameInfo.bDeadRush = false;
		Destroy(gameObject);
	}
}
