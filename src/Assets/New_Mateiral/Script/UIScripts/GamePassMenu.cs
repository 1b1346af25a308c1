/*
 * Shows one chapter panel for Global.ReadSection. Start finds main-UI objects by name, fills
 * labels and sprites from PassSectionData, and darkens the panel if the chapter is locked. The
 * next and last buttons move ReadSection within 1..8 with wraparound, ask PopWindowMgr for a fresh
 * panel with a slide offset, and destroy this one. The other two buttons restore main-UI pieces
 * and also destroy it.
 */
using UnityEngine;

public class GamePassMenu : MonoBehaviour {
	public GameObject BackBtn;                     //主UI界面返回按钮
	public GameObject BackHeroBtn;                 //返回选择英雄按钮
	public GameObject PassNextBtn;                 //进入下一章
	public GameObject PassLastBtn;                 //进入上一章
	private GameObject StartHeroSprite;            //主UI的英雄姿态
	private GameObject StartWindowSprite;          //主UI的英雄对话框
	private GameObject StratUI;
	private GameObject CenterAnchor;
	private GameObject HeroUI;                     //英雄UI（资料界面）
	private GameObject BottomAnchor;
	private GameObject levelUI;                    //关卡UI
	private GameObject BottomLeftAnchor;
	private GameObject AdvanceBtn;
	private GameObject BottomRightAnchor;
	private GameObject HeroBackStartBtn; 
	public UILabel SectionName;                    //关卡名字
	public UILabel SectionNum;                     //关卡名字下面的数字
	public UISprite Bossshow;                      //关卡等级展示
	public UISprite Map;                           //地图展示
	private Vector3 Right=new Vector3(-500,0,0);   //向左
	private Vector3 Left=new Vector3(500,0,0);     //向右
	// Use this for initialization
	void Start () {
        UIEventListener.Get(BackBtn).onClick = OnBackBtnClick;
        UIEventListener.Get(BackHeroBtn).onClick = OnBackHeroBtnClick;
        UIEventListener.Get(PassNextBtn).onClick = OnPassNextBtnClick;
        UIEventListener.Get(PassLastBtn).onClick = OnPassLastBtnClick;


		// GameObject.Find returns only active objects, so these must be active when the menu
		// starts. Their children are reached through Transform.Find, which also finds inactive
		// ones; they are activated later in OnBackHeroBtnClick.
		StartWindowSprite = GameObject.Find ("WindowSprite");
		StartHeroSprite = GameObject.Find ("HeroSprite");
		StratUI=GameObject.Find ("StratUI");
		CenterAnchor=GameObject.Find("CenterAnchor");
		HeroUI=CenterAnchor.transform.Find("HeroUI").gameObject;
		BottomAnchor=GameObject.Find("BottomAnchor");
		levelUI=BottomAnchor.transform.Find("levelUI").gameObject;
		BottomLeftAnchor=GameObject.Find("BottomLeftAnchor");
		AdvanceBtn=BottomLeftAnchor.transform.Find("AdvanceBtn").gameObject;
		BottomRightAnchor=GameObject.Find("BottomRightAnchor");
		HeroBackStartBtn=BottomRightAnchor.transform.Find("HeroBackStartBtn").gameObject;

		//设置UI
		PassSectionData data=PassSectionData.GetData(Global.ReadSection);
		SectionName.text = data.SectionName;
		SectionNum.text=data.NumLabel;
		// Both sprites load the same atlas from Resources by the data's AtlasName, so the boss and
		// map sprite names must both exist in it.
		Bossshow.atlas=(UIAtlas)Resources.Load(data.AtlasName,typeof(UIAtlas));
		Map.atlas=(UIAtlas)Resources.Load(data.AtlasName,typeof(UIAtlas));
		Bossshow.spriteName = data.BossName;
		// fillAmount takes the data's scaling value for the boss sprite.
		Bossshow.fillAmount=data.scaling;
		Map.spriteName = data.MapName;

		InitPassMenu();
		
	}
	//返回主UI
	void OnBackBtnClick(GameObject button)
	{
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		// Slides the hero sprite, the dialog sprite and StratUI back to their main-UI positions.
		// Then GameStartUI.Heroback runs and the menu is destroyed.
		TweenPosition.Begin(StartHeroSprite,0.3f,new Vector3(140,-50,0));
		TweenPosition.Begin(StartWindowSprite,0.3f,new Vector3(-93,60,0));
		TweenPosition.Begin(StratUI,0.5f,new Vector3(0,0));
		GameObject.Find("UI Root").GetComponent<GameStartUI>().Heroback ();
		Destroy (gameObject);

    }
	//进入下一章
	void OnPassNextBtnClick(GameObject button)
	{
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		// Wraps from 8 back to 1. The new panel is given Left, which is (500,0,0).
		Global.ReadSection++;
		if(Global.ReadSection>8)
		{
			Global.ReadSection=1;
		}
		PopWindowMgr.instance.ShowPassmenuUI (Left);
		Destroy (gameObject);
    }

	//进入上一章
	void OnPassLastBtnClick(GameObject button)
	{
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		// Wraps from below 1 to 8. The new panel is given Right, which is (-500,0,0).
		Global.ReadSection--;
		if(Global.ReadSection<1)
		{
			Global.ReadSection=8;
		}
		PopWindowMgr.instance.ShowPassmenuUI (Right);
		Destroy (gameObject);
    }
	//返回选择英雄
	void OnBackHeroBtnClick(GameObject button)
	{
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		// Each restored piece is activated and its TweenPosition re-enabled so it plays its slide
		// again. Then GameStartUI.OnHeroBtnClick is called with this button.
		HeroUI.SetActive (true);
		HeroUI.GetComponent<TweenPosition> ().enabled = true;
		levelUI.SetActive (true);
		levelUI.GetComponent<TweenPosition> ().enabled = true;
		AdvanceBtn.SetActive (true);
		AdvanceBtn.GetComponent<TweenPosition> ().enabled = true;
		HeroBackStartBtn.SetActive (true);
		HeroBackStartBtn.GetComponent<TweenPosition> ().enabled = true;

		GameObject.Find ("UI Root").GetComponent<GameStartUI> ().OnHeroBtnClick (button);
		Destroy (gameObject);

    }

	//未解锁的关卡显示黑白图层
	private void InitPassMenu()
	{
		// A chapter above the saved Seation value is shown near black: the boss gets
		// Color32(0,0,1,255) and the map gets black.
		if(Global.ReadSection>GameDataManager.getSaveData().Seation)
		{
			Bossshow.color=new Color32(0,0,1, 255);
			Map.color=Color.black;
		}
	}
}
