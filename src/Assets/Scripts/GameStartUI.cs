/*
 * Drives the start-screen menu: it loads config and save data, shows the saved current hero, and
 * wires every button click through NGUI's UIEventListener. Browsing heroes swaps the on-screen
 * model: an incoming pooled copy is tweened in by iTween while Update slides the outgoing one away
 * frame by frame and then despawns it. Level-ups, purchases and grade advances write to
 * GameDataManager's save data and are followed by GameDataManager.SaveData. Popups go through
 * PopWindowMgr, and each popup path calls CameraChane first to swap the two cameras' draw order.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameStartUI : MonoBehaviour
{
	/// <summary>
	/// The two cameras whose depths CameraChane swaps between -1 and 1 when a popup opens.
	/// </summary>
	public Camera NguiCamera, TkCamera;
	public GameObject HeroBtn;
	public GameObject PackBtn;
	public GameObject PassBtn;
	public GameObject EndlessBtn;
	public GameObject HightLight;

	/// <summary>
	/// The hero model currently on the start or hero screen. Update, the switch handlers and the
	/// advance flow all replace this reference.
	/// </summary>
	private Transform hero;
	private Vector3 StartsHeroPos;
	public GameObject HeroCenterUI;
	public GameObject BackStartBtn;
	public GameObject LeftChaneHeroBtn;
	public GameObject RightChaneHeroBtn;
	public GameObject AdvanceBtn;
	public GameObject BuyHeroBtn;
	public GameObject StrongBtn;
	public GameObject ActionBtn;
	/// <summary>
	/// HeroUIPos is where OnHeroBtnClick slides the hero. HeroRestPos is where a switched-out hero
	/// slides off to; the left and right handlers reassign it to the side opposite the newcomer.
	/// </summary>
	private Vector3 HeroUIPos,HeroRestPos;
	/// <summary>
	/// hero2 is the incoming hero during a switch. hero1 keeps the outgoing hero during the return
	/// to start so DestroyHero can still reach it after hero is respawned.
	/// </summary>
	private Transform hero2,hero1,StrongEffect;
	private bool BackStart;
	/// <summary>
	/// Per-frame movement flags that Update polls. Each stays true until MoveTo reports the target
	/// has been reached.
	/// </summary>
	private bool Heromove1, Heromove2;

	public GameObject ChaneCenterHeroUI;
	public GameObject ChaneUI;
	public GameObject TakeawayWindow;
	public GameObject BackStrongBtn;
	public GameObject ChaneBcakStartBtn;
	public GameObject ChaneBtn;
	/// <summary>
	/// The side-by-side pair shown in ChaneBox: the current grade on the left, the next (or same,
	/// at max) grade on the right.
	/// </summary>
	private Transform Beforehero, Afterhero;
	/// <summary>
	/// Static, so other scripts can read the displayed hero's info without a reference to this
	/// component.
	/// </summary>
	public static HeroInfo Data;

	public static HeroLevelData heroLevelData;
	public static HeroTypeData heroTypeData;
	public GameObject ChaneBox;
	private Transform ChaneEffect;
	public GameObject IsMax;
	/// <summary>
	/// Its parity picks which of the two sprites receives the new hero's look on each switch. It
	/// starts odd, so the first switch writes NewHeroSprite and the next writes OldHeroSprite.
	/// </summary>
	private int RightCount = 1;
	public GameObject OldHeroSprite;
	public GameObject NewHeroSprite;

	/// <summary>
	/// Index of the hero being viewed. The switch buttons cycle it through 1 to 5.
	/// </summary>
	private uint heroIndex =0;
	/// <summary>
	/// Awake runs before any Start, so config and save data are loaded before InitData reads them.
	/// The 60 fps cap also fixes the per-frame speed of MoveTo.
	/// </summary>
	void Awake()  
	{
		Application.targetFrameRate = 60;
		ConfigManager.InitAllData();
		GameDataManager.Init();
	}
	void Start () {
		// Must run before InitHero, which loads the prefab named by Data.
		InitData();
        StartsHeroPos = new Vector3(-1.2f, 0.1f, 10);
        HeroUIPos = new Vector3(-1f,1f,10);
        HeroRestPos = new Vector3(-6.0f,1.1f,0);
		InitBottomLeftAnchor();
		InitBottom();
		InitHero();
		StrongEffect = Resources.Load<Transform>("Effects/ui/qianghua");
		ChaneEffect = Resources.Load<Transform>("Effects/ui/jinjie");
		CheckDayReward();
	}

	/// <summary>
	/// Compares today's date in the culture's short-date format with the saved mark. A different
	/// string opens the daily award. On the same day, FirstGame 1 or 2 opens the matching guidance
	/// popup, and any other value shows nothing.
	/// </summary>
	void CheckDayReward()
	{
		string day = System.DateTime.Now.Date.ToString("d");
		if(!GameDataManager.getSaveData().getDayTimeMark.Equals(day))
		{
			CameraChane();
			PopWindowMgr.instance.ShowAwardUI();
		}else{
			if(GameDataManager.getSaveData().FirstGame == 1)
			{
				CameraChane();
				PopWindowMgr.instance.ShowGuidanceFirtUI();
			}
			else if(GameDataManager.getSaveData().FirstGame == 2)
			{
				CameraChane();
				PopWindowMgr.instance.ShowGuiHeroUI();
			}
		}
	}

	/// <summary>
	/// Reloads the static hero data for the saved current hero and resets heroIndex to it,
	/// discarding any hero being browsed.
	/// </summary>
	void InitData()
	{
		heroIndex = GameDataManager.getSaveData().CurHero;
		uint heroGrade = GameDataManager.getSaveData().heroGrade;
		uint Curlevel = GameDataManager.getSaveData().GetHeroLevel(heroIndex);
		heroLevelData = HeroLevelData.GetData(heroIndex,Curlevel);
		heroTypeData = HeroTypeData.GetData(heroIndex);
		Data = HeroTypeData.GetHeroInfo(heroIndex,heroGrade);
	}

	// Update is called once per frame
	void Update () {
		
		// Walks the hero toward HeroUIPos by 1.2 units per frame. From (-6,1,0) the distance is
		// about 11.2, so it arrives in 10 frames.
		if(Heromove1)
		{
			Heromove1 = MoveTo(hero,HeroUIPos,1.2f);
		}
		if(Heromove2)
		{
			Heromove2 = MoveTo(hero,HeroRestPos,1.2f);
			// On arrival the outgoing hero is either put back at the start position or returned to
			// the pool. hero then takes over the incoming hero2 so later moves act on the new
			// model.
			if(!Heromove2)
			{
				if(BackStart)
				{
					hero.transform.position = StartsHeroPos;
					BackStart = false;	
				}else{
					PoolManager.Pools["Hero"].Despawn(hero);
				}
				if(hero2)
				{
					hero = hero2;
				}
			}
			// Runs only while the slide-out is active, forcing a collection on every 50th frame.
			if(Time.frameCount % 50 == 0)	System.GC.Collect();	
		}
	}

	/// <summary>
	/// Steps From toward To by at most Times world units per call and returns true while it still
	/// has distance left. Speed depends on frame rate, not on elapsed time, and Vector3's ==
	/// compares approximately.
	/// </summary>
	public bool MoveTo(Transform From , Vector3 To ,float Times)
	{
		From.transform.position = Vector3.MoveTowards(From.transform.position,To,Times);
		if(From.transform.position == To)		return false;
		return true;
	}

	/// <summary>
	/// Spawns the displayed hero from the "Hero" pool at the start position, using the prefab path
	/// in Data.
	/// </summary>
	void InitHero()
	{
		Transform heroPrefab = Resources.Load<Transform>(Data.heroPrefab);
		hero = PoolManager.Pools["Hero"].Spawn(heroPrefab,StartsHeroPos,Quaternion.identity);
	}

  	void InitBottom()
    {
		UIEventListener.Get(BuyHeroBtn).onClick = OnBuyHeroBtnClick;
		UIEventListener.Get(ActionBtn).onClick = OnActionBtnClick;
		UIEventListener.Get(StrongBtn).onClick = OnStrongBtnClick;
		UIEventListener.Get(LeftChaneHeroBtn).onClick = OnLeftChaneHeroBtnClick;
		UIEventListener.Get(HeroBtn).onClick = OnHeroBtnClick;
		UIEventListener.Get(BackStartBtn).onClick = OnBackStartBtnClick;
		UIEventListener.Get(PackBtn).onClick = OnPackBtnClick;
		UIEventListener.Get(ChaneBtn).onClick = OnChaneBtnClick;
		UIEventListener.Get(ChaneBcakStartBtn).onClick = OnChaneBcakStartBtnClick;
		UIEventListener.Get(PassBtn).onClick = OnPassBtnClick;
		UIEventListener.Get(EndlessBtn).onClick = OnEndlessBtnClick;
		UIEventListener.Get(RightChaneHeroBtn).onClick = OnRightChaneHeroBtnClick;
    }

	void InitBottomLeftAnchor()
	{
		UIEventListener.Get(AdvanceBtn).onClick = OnAdvanceBtnClick;
		UIEventListener.Get(BackStrongBtn).onClick = OnBackStrongBtnClick;
	}
	/// <summary>
	/// Swaps the cameras so the popup's camera draws on top before the ready window opens.
	/// </summary>
	public void OnEndlessBtnClick(GameObject button)
	{
		CameraChane();
		PopWindowMgr.instance.ShowReadyUI();
	}

	/// <summary>
	/// Parks the hero at (-6,1,0), refreshes the stat panel, and flags Update to slide the hero to
	/// HeroUIPos. Both comparison sprites start with the same look, so the first switch only
	/// changes one of them.
	/// </summary>
	public void OnHeroBtnClick(GameObject button)
	{
		HightLight.SetActive(false);
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
        GameObject.Find("StrartRightBox").transform.position = new Vector3(2.62f , 0.14f,0);
		if(hero)
		{
			hero.position = new Vector3(-6,1,0);	
		}
		uint CurLevel = GameDataManager.getSaveData().GetHeroLevel(heroIndex);
		HeroCenterUI.GetComponent<HeroHouseUI>().UpHeroHouseUI(heroIndex,CurLevel);
		InitData();
		OldHeroSprite.GetComponent<UISprite>().spriteName = Data.heroLook;
		NewHeroSprite.GetComponent<UISprite>().spriteName = Data.heroLook;
		Heromove1 = true;
		UpHeroUI();

	}

	/// <summary>
	/// An active hero gets the action and strengthen buttons, and a hero not yet owned gets only
	/// the buy button. The action button is disabled and tinted black when the viewed hero is
	/// already the current one.
	/// </summary>
	void UpHeroUI()
	{
		if(GameDataManager.getSaveData().IsHeroActived(heroIndex))
		{
			ActionBtn.SetActive(true);
			StrongBtn.SetActive(true);
			BuyHeroBtn.SetActive(false);
			if(heroIndex == GameDataManager.getSaveData().CurHero)
			{
				ActionBtn.GetComponent<UIButton>().enabled = false;
				ActionBtn.GetComponent<UISprite>().color = Color.black;
			}else{
				ActionBtn.GetComponent<UIButton>().enabled = true;
				ActionBtn.GetComponent<UISprite>().color = Color.white;
			}
		}else{
			ActionBtn.SetActive(false);
			StrongBtn.SetActive(false);
			BuyHeroBtn.SetActive(true);
		}
	}

	void OnPackBtnClick(GameObject button)
	{
		CameraChane();
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		PopWindowMgr.instance.ShowPackUI();
	}

	/// <summary>
	/// The old hero is kept in hero1 and tweened to x -2.5. iTween then sends DestroyHero to this
	/// object when it finishes. Meanwhile, 0.3 s later, StartHeroBack spawns the saved current hero
	/// into hero.
	/// </summary>
	public void OnBackStartBtnClick(GameObject button)
	{
		if(GameDataManager.getSaveData().FirstGame == 3)
		{
			PopWindowMgr.instance.ShowGuiEndlessUI();
		}
		HightLight.SetActive(true);
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
        GameObject.Find("StrartRightBox").transform.position = new Vector3(1.25f , 0.11f , 0);
		BtnSpacingTime(BackStartBtn,1.0f);
		hero1 = hero;
		Hashtable ht =new Hashtable();   
		ht.Add("x",-2.5f);   
		ht.Add("speed",10);   
		ht.Add("easetype","easeInOutQuad");
		ht.Add("onComplete","DestroyHero");
		ht.Add("onCompletetarget",gameObject);
		iTween.MoveTo(hero1.gameObject,ht);  

		StartCoroutine(GeneralUtil.DelayToInvokeDo(()=>
					{
					StartHeroBack();}, 0.3f));
		GameObject.Find("StratHeroInfo").GetComponent<StratHeroInfo>().UpStratHeroInfo();
	}

  	/// <summary>
  	/// Steps heroIndex down, so 1 becomes 0, which wraps to 5. The new hero spawns on the left at x
  	/// -4 and tweens to x -1, while Update slides the old one right to x 6.
  	/// </summary>
  	void OnLeftChaneHeroBtnClick(GameObject button)
    {
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		// Both arrows are locked for 1.5 s so a second switch can't start while hero2 is still
		// arriving.
		BtnSpacingTime(RightChaneHeroBtn,1.5f);
		BtnSpacingTime(LeftChaneHeroBtn,1.5f);
		heroIndex--;
		if(heroIndex <= 0)		heroIndex = 5;
		uint heroGrade =  GameDataManager.getSaveData().GetheroGrade(heroIndex);
		Data = HeroTypeData.GetHeroInfo(heroIndex, heroGrade);
		uint Curlevel = GameDataManager.getSaveData().GetHeroLevel(heroIndex);
		HeroCenterUI.GetComponent<HeroHouseUI>().UpHeroHouseUI(heroIndex,Curlevel);
		if(RightCount % 2 !=0)
		{
			NewHeroSprite.GetComponent<UISprite>().spriteName = Data.heroLook;
			RightCount ++;
		}else{
			OldHeroSprite.GetComponent<UISprite>().spriteName = Data.heroLook;
			RightCount ++;	
		}
		Transform heroPrefab = Resources.Load<Transform>(Data.heroPrefab);
		hero2 = PoolManager.Pools["Hero"].Spawn(heroPrefab,new Vector3(-4,1,0),Quaternion.identity);	
		UpHeroUI();
		HeroRestPos = new Vector3(6f,1f,0);
		iTween.MoveTo(hero2.gameObject,iTween.Hash("x",-1f,"y",1f,"speed",10,"EaseType","easeOutQuart"));
		Heromove2 = true;
	}
	/// <summary>
	/// Mirrors the left handler: 5 wraps to 1, the newcomer enters from x 4, and the old hero
	/// leaves toward x -6.
	/// </summary>
	void OnRightChaneHeroBtnClick(GameObject button)
	{
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		BtnSpacingTime(RightChaneHeroBtn,1.5f);
		BtnSpacingTime(LeftChaneHeroBtn,1.5f);
		heroIndex++;
		if(heroIndex > 5)	heroIndex = 1;
		uint heroGrade =  GameDataManager.getSaveData().GetheroGrade(heroIndex);
		Data = HeroTypeData.GetHeroInfo(heroIndex, heroGrade);
		uint Curlevel = GameDataManager.getSaveData().GetHeroLevel(heroIndex);
		HeroCenterUI.GetComponent<HeroHouseUI>().UpHeroHouseUI(heroIndex,Curlevel);
		if(RightCount % 2 !=0)
		{
			NewHeroSprite.GetComponent<UISprite>().spriteName = Data.heroLook;
			RightCount ++;
		}else{
			OldHeroSprite.GetComponent<UISprite>().spriteName = Data.heroLook;
			RightCount ++;	
		}
		Transform heroPrefab = Resources.Load<Transform>(Data.heroPrefab);
		hero2 = PoolManager.Pools["Hero"].Spawn(heroPrefab,new Vector3(4,1,0),Quaternion.identity);	
		UpHeroUI();
		HeroRestPos = new Vector3(-6f,1f,0);
		iTween.MoveTo(hero2.gameObject,iTween.Hash("x",-1f,"y",1f,"speed",10,"EaseType","easeOutQuart"));
		Heromove2 = true;
	}

	/// <summary>
	/// Opens the grade comparison. The current hero is moved aside to x -4, and the current-grade
	/// and next-grade models rise from y -5 to 1.1. At max grade, the right model repeats the
	/// current grade and HeroIsMax disables the advance button.
	/// </summary>
	void OnAdvanceBtnClick(GameObject button)
	{
		BtnSpacingTime(AdvanceBtn,1f);
		BtnSpacingTime(BackStrongBtn,1f);
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
        GameObject.Find("StrartRightBox").transform.position = new Vector3(3.08f , 0.14f,0);
		ChaneBox.SetActive(true);
		hero.transform.position = new Vector3(-4,1.1f,0);
		Transform heroPrefab;
		Transform heroPrefab1;	
		HeroInfo heroInfo;

		heroPrefab = Resources.Load<Transform>(Data.heroPrefab);
		Beforehero = PoolManager.Pools["Hero"].Spawn(heroPrefab,new Vector3(-1.5f,-5f,0),Quaternion.identity);
		iTween.MoveTo(Beforehero.gameObject ,iTween.Hash("y",1.1f,"speed",15,"easetype","easeOutQuart"));
		uint heroGrade =  GameDataManager.getSaveData().GetheroGrade(heroIndex);

		if(HeroTypeData.IsMaxGrade(heroIndex,heroGrade))
		{
			HeroIsMax();
			heroInfo =HeroTypeData.GetHeroInfo(heroIndex, heroGrade);

		}else{
			ChaneBtn.GetComponent<UIButton>().enabled = true;
			ChaneBtn.GetComponent<UISprite>().color = Color.white;
			IsMax.SetActive(false);
			heroInfo =HeroTypeData.GetHeroInfo(heroIndex, heroGrade+1);
		}


		heroPrefab1 = Resources.Load<Transform>(heroInfo.heroPrefab);
		Afterhero = PoolManager.Pools["Hero"].Spawn(heroPrefab1,new Vector3(1.5f,-5f,0),Quaternion.identity);
		iTween.MoveTo(Afterhero.gameObject ,iTween.Hash("y",1.1f,"speed",15,"easetype","easeOutQuart"));
		uint CurLevel = GameDataManager.getSaveData().GetHeroLevel(heroIndex);
		ChaneCenterHeroUI.GetComponent<ChaneCenterHeroUI>().UpdateChaneCenterHeroUI(heroIndex,CurLevel);
		TakeawayWindow.GetComponent<TakeawayWindow>().UpdateTakeaway(heroIndex);
	}
	/// <summary>
	/// The pass menu opens 0.2 s later, and the first-game guidance opens over it when FirstGame is
	/// 1. The hero is moved to (10,10,0) at once.
	/// </summary>
	public void OnPassBtnClick(GameObject button)
	{	
		HightLight.SetActive(false);
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		BtnSpacingTime(PassBtn,1f);
		Vector3 pos = new Vector3(0f,0f,0f);
		StartCoroutine(GeneralUtil.DelayToInvokeDo(()=>
		{
			PopWindowMgr.instance.ShowPassmenuUI(pos);
			if(GameDataManager.getSaveData().FirstGame == 1)
			{
				PopWindowMgr.instance.ShowGuidanceSelectUI();
			}
		}, 0.2f));
		hero.position = new Vector3(10,10,0);
	}
  	/// <summary>
  	/// Pressing it during guide step 2 moves FirstGame on to 3. CurLevel is read before
  	/// AddHeroLevel, so the panel is refreshed with CurLevel+1.
  	/// </summary>
  	public void OnStrongBtnClick(GameObject button)
    {
		if(GameDataManager.getSaveData().FirstGame == 2)
		{
			GameDataManager.getSaveData().FirstGame ++;
		}
		uint CurLevel = GameDataManager.getSaveData().GetHeroLevel(heroIndex);
		if(GameDataManager.getSaveData().AddHeroLevel(heroIndex))
		{
			SoundsManager.Instance.PlaySound(Global.StrongUp_Girl);
			// The upgrade effect is spawned from the pool and despawned after 2 s.
			Transform Strong = PoolManager.Pools["Hero"].Spawn(StrongEffect,new Vector3(1.53f,1.94f,1),Quaternion.identity);
			StartCoroutine(GeneralUtil.DelayToInvokeDo(()=>PoolManager.Pools["Hero"].Despawn(Strong), 2.0f));
			HeroCenterUI.GetComponent<HeroHouseUI>().UpHeroHouseUI(heroIndex,CurLevel+1);
			// While action item 0 is below its limit, it is granted and adds 5 to both action
			// counters.
			if(GameDataManager.getSaveData().GetActionItems(0) < Global.ActionItemNum[0])
			{
				GameDataManager.getSaveData().SetActionItems(0,1);
				GameDataManager.getSaveData().ActionNum += 5;
				GameDataManager.getSaveData().PromActionNum += 5;
			}
			if(GameDataManager.getSaveData().GetroleTaskNums(1) < 1)
			{
				GameDataManager.getSaveData().SetroleTaskNums(1,1);
				GameDataManager.getSaveData().SetroleTaskStates(1,1);
			}
			// Task 8's count is only pushed while it is below 10 (task 9's while below 36). Its
			// state moves from 0 to 1 once the count reaches that limit.
			if(GameDataManager.getSaveData().GetroleTaskNums(8) < 10)
			{
				GameDataManager.getSaveData().SetroleTaskNums(8,1);
			}
			if(GameDataManager.getSaveData().GetroleTaskStates(8) == 0 && GameDataManager.getSaveData().GetroleTaskNums(8) >= 10)
			{
				GameDataManager.getSaveData().SetroleTaskStates(8,1);
			}
			if(GameDataManager.getSaveData().GetroleTaskNums(9) < 36)
			{
				GameDataManager.getSaveData().SetroleTaskNums(9,1);
			}
			if(GameDataManager.getSaveData().GetroleTaskStates(9) == 0 && GameDataManager.getSaveData().GetroleTaskNums(9) >= 36)
			{
				GameDataManager.getSaveData().SetroleTaskStates(9,1);
			}
			GameDataManager.SaveData();
		}

    }

	/// <summary>
	/// Turns off the button's BoxCollider for Times seconds to block repeated clicks. The button
	/// must have a BoxCollider.
	/// </summary>
	void BtnSpacingTime(GameObject button,float Times)
	{
		button.GetComponent<BoxCollider>().enabled = false;
		StartCoroutine(GeneralUtil.DelayToInvokeDo(()=> button.GetComponent<BoxCollider>().enabled = true, Times));
	}

  	/// <summary>
  	/// Makes the viewed hero the current one and saves. The UI refresh then disables the action
  	/// button, because the indices now match.
  	/// </summary>
  	void OnActionBtnClick(GameObject button)
	{
		GameDataManager.getSaveData().SetCurHero(heroIndex);
		GameDataManager.SaveData();
		UpHeroUI();
	}
	/// <summary>
	/// SetHeroActived's result gates the refresh. Task 3's counter and state are set once, on the
	/// first purchase.
	/// </summary>
	void OnBuyHeroBtnClick(GameObject button)
	{
		SoundsManager.Instance.PlaySound(Global.BuyBtn);
		if(GameDataManager.getSaveData().SetHeroActived(heroIndex))
		{
			UpHeroUI();
			uint CurLevel = GameDataManager.getSaveData().GetHeroLevel(heroIndex);
			HeroCenterUI.GetComponent<HeroHouseUI>().UpHeroHouseUI(heroIndex,CurLevel);
			if(GameDataManager.getSaveData().GetroleTaskNums(3) < 1)
			{
				GameDataManager.getSaveData().SetroleTaskNums(3,1);
				GameDataManager.getSaveData().SetroleTaskStates(3,1);
			}
			GameDataManager.SaveData();
		}
	}

	/// <summary>
	/// Closes the comparison. Beforehero's tween ends by sending DestroyChaneHero, which removes
	/// both compare models, and the main hero slides back to x -1. Hero shooting is paused for 0.5
	/// s, and Data and both sprites are reset to the hero's current grade.
	/// </summary>
	void OnBackStrongBtnClick(GameObject button)
	{
		BtnSpacingTime(BackStrongBtn,1f);
		BtnSpacingTime(AdvanceBtn,1f);
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		ChaneBox.SetActive(false);
		Global.isHeroCanBullet = false;
		StartCoroutine(GeneralUtil.DelayToInvokeDo(()=> Global.isHeroCanBullet = true, 0.5f));
		Hashtable ht =new Hashtable();   
		ht.Add("y",-5);   
		ht.Add("speed",15);   
		ht.Add("easetype","easeInOutQuad");
		ht.Add("onComplete","DestroyChaneHero");
		ht.Add("onCompletetarget",gameObject);
		Hashtable ht1 =new Hashtable();   
		ht1.Add("y",-5);   
		ht1.Add("speed",15);   
		ht1.Add("easetype","easeInOutQuad");
		Hashtable ht2 =new Hashtable();   
		ht2.Add("x",-1);   
		ht2.Add("speed",8);   
		ht2.Add("easetype","easeInOutQuad");
		iTween.MoveTo(Beforehero.gameObject,ht);  
		iTween.MoveTo(Afterhero.gameObject,ht1);  
		iTween.MoveTo(hero.gameObject,ht2);
		uint CurLevel = GameDataManager.getSaveData().GetHeroLevel(heroIndex);
		HeroCenterUI.GetComponent<HeroHouseUI>().UpHeroHouseUI(heroIndex,CurLevel);
		uint heroGrade =  GameDataManager.getSaveData().GetheroGrade(heroIndex);
		Data = HeroTypeData.GetHeroInfo(heroIndex,heroGrade);
		OldHeroSprite.GetComponent<UISprite>().spriteName = Data.heroLook;
		NewHeroSprite.GetComponent<UISprite>().spriteName = Data.heroLook;
	}

	void UpStrateUI()
	{
	}

  	/// <summary>
  	/// Both compare models are destroyed outright, not returned to the pool.
  	/// </summary>
  	void DestroyChaneHero()
    {
		Destroy(Beforehero.gameObject);
		Destroy(Afterhero.gameObject);
	}
	/// <summary>
	/// UpdateHeroGrade is only called when both Global flags are true, because &amp;&amp;
	/// short-circuits.
	/// </summary>
	void OnChaneBtnClick(GameObject button)
	{
		uint heroGrade = GameDataManager.getSaveData().GetheroGrade(heroIndex);
		if( Global.IsChane && Global.Isgrade && GameDataManager.getSaveData().UpdateHeroGrade(heroIndex))
		{
			SoundsManager.Instance.PlaySound(Global.AdvancedUp_Class);
			heroGrade = GameDataManager.getSaveData().GetheroGrade(heroIndex);
			PoolManager.Pools["Hero"].Spawn(ChaneEffect,new Vector3(1.58f,1.14f,-1),Quaternion.identity);
			// Item costs for slots 0 to 4 come from Data while it still holds the info of the
			// grade being left. Data is replaced only after this loop.
			for(int i = 0; i < 5; i++)
			{
			uint num = 	GameDataManager.getSaveData().GetItemNum(i) -  Convert.ToUInt16(Data.needCounts[i]);
			GameDataManager.getSaveData().SetItemNum(i,num);
			}
			Data = HeroTypeData.GetHeroInfo(heroIndex,heroGrade);
			uint CurLevel = GameDataManager.getSaveData().GetHeroLevel(heroIndex);
			ChaneCenterHeroUI.GetComponent<ChaneCenterHeroUI>().UpdateChaneCenterHeroUI(heroIndex,CurLevel);
			TakeawayWindow.GetComponent<TakeawayWindow>().UpdateTakeaway(heroIndex);
			// Below max grade, the right-hand model shifts into the left slot. A new next-grade
			// model fills the right, and the side hero is respawned with the new grade's prefab.
			if(HeroTypeData.IsMaxGrade(heroIndex,heroGrade))	HeroIsMax();
			else{
				Destroy(Beforehero.gameObject);
				Destroy(hero.gameObject);
				Afterhero.gameObject.transform.position = new Vector3(-1.5f,1.1f,0);
				Beforehero = Afterhero;
				HeroInfo herodata = HeroTypeData.GetHeroInfo(heroIndex, heroGrade+1);
				HeroInfo herooldData = HeroTypeData.GetHeroInfo(heroIndex, heroGrade);
				Transform heroPrefab1 = Resources.Load<Transform>(herodata.heroPrefab);
				Transform heroPrefab2 = Resources.Load<Transform>(herooldData.heroPrefab);
				Afterhero = PoolManager.Pools["Hero"].Spawn(heroPrefab1,new Vector3(1.5f,1.1f,0),Quaternion.identity);
				hero = PoolManager.Pools["Hero"].Spawn(heroPrefab2,new Vector3(-4f,1.1f,0),Quaternion.identity);
			}
			GameDataManager.SaveData();
		}
	}
	/// <summary>
	/// Leaves the comparison at once, without tweens: the compare models are destroyed, the side
	/// hero is despawned, and the saved current hero is respawned at the start position.
	/// </summary>
	void OnChaneBcakStartBtnClick(GameObject button)
	{
		if(GameDataManager.getSaveData().FirstGame == 3)
		{
			PopWindowMgr.instance.ShowGuiEndlessUI();
		}
		HightLight.SetActive(true);
		BtnSpacingTime(ChaneBcakStartBtn,1f);
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
        GameObject.Find("StrartRightBox").transform.position = new Vector3(0.5f , 0.5f,0);
		ChaneBox.SetActive(false);
		DestroyChaneHero();
        PoolManager.Pools["Hero"].Despawn(hero);
        StartHeroBack();
		GameObject.Find("StratHeroInfo").GetComponent<StratHeroInfo>().UpStratHeroInfo();
	}
	/// <summary>
	/// Respawns the saved current hero, using the save's heroGrade field and not a per-hero grade,
	/// and resets heroIndex to match.
	/// </summary>
	void StartHeroBack()
	{
		uint Index = GameDataManager.getSaveData().CurHero;
		uint heroGrade =  GameDataManager.getSaveData().heroGrade;
		HeroInfo herodata = HeroTypeData.GetHeroInfo(Index,heroGrade);
		Transform heroPrefab = Resources.Load<Transform>(herodata.heroPrefab);
		hero = PoolManager.Pools["Hero"].Spawn(heroPrefab,StartsHeroPos,Quaternion.identity);
		heroIndex = Index;
	}

  	void DestroyHero()
    {
		Destroy(hero1.gameObject);
    }

	/// <summary>
	/// Puts the hero at the start position's x and y but at z 0, and shows the highlight again.
	/// </summary>
	public void Heroback()
	{
		HightLight.SetActive(true);
		hero.position = new Vector3(-1.2f,0.1f,0);
	}

	/// <summary>
	/// Flips each camera between depths -1 and 1. A depth other than -1 always becomes -1, so a
	/// camera at 0 goes to -1.
	/// </summary>
	public void CameraChane()
	{
		if(TkCamera.depth == -1)
		{
			TkCamera.depth = 1;
		}else{
			TkCamera.depth = -1;
		}
		if(NguiCamera.depth == -1)
		{
			NguiCamera.depth = 1;
		}else{
			NguiCamera.depth = -1;
		}
	}
		
	/// <summary>
	/// Disables and blackens the advance button and shows the max marker.
	/// </summary>
	void HeroIsMax()
	{
		ChaneBtn.GetComponent<UIButton>().enabled = false;
		ChaneBtn.GetComponent<UISprite>().color = Color.black;
		IsMax.SetActive(true);
	}
}
