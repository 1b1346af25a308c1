/*
 * Singleton, set in Awake, that creates popup windows from prefab references. Most Show methods
 * follow one pattern: if the prefab is assigned and no instance is tracked, close the current
 * popup, instantiate the prefab, and record the new instance in _curPop. As a result, at most one
 * of these windows is open at a time. The guidance and buy-rush Show methods create overlays
 * without closing or recording anything. The level menu and level detail panels are added under
 * CenterAnchor on every call.
 */
using UnityEngine;

public class PopWindowMgr : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it is null for any caller that runs earlier. If several managers exist, the
	/// last one to wake wins.
	/// </summary>
	public static PopWindowMgr instance;

	/// <summary>
	/// Prefab references assigned in the inspector. If one is left null, its Show method does
	/// nothing.
	/// </summary>
	public Object PackWindow;

	public Object BuyGoldWindow;

	public Object BuyMoneyWindow;

	public Object ActiveWindow;

	public Object TaskWindow;

	public Object SetMusicWindow;

	public Object LoserWindow;

	public Object SuccessWindow;

	public Object EndlessWindow;

	public Object AwardWindow;

	public Object ReadyWindow;

	public Object RebirthWindow;

	public Object GuidanceFirtWindow;

	public Object GuidanceSelectWindow;

	public Object GuidanceDataWindow;

	public Object GuiGameItemWindow;

	public Object GuiBoomWindow;

	public Object GuiOpenBoxWindow;

	public Object GuiHeroWindow;

	public Object GuiHeroBackWindow;

	public Object GuiStrongWindow;

	public Object GuiEndlessWindow;

	public Object GuiBuyRushWindow;

	public Object GuiEndlessFirtWindow;

	public Object ChestWindow;

	public Object SurprisePromptWindow;
	
	/// <summary>
	/// Parent for the level menu and detail panels; both are added as NGUI children here rather
	/// than as top-level instances.
	/// </summary>
	public GameObject CenterAnchor;
	
	public GameObject PassDataInstance;
	
	public GameObject PassmenuInstance;

	/// <summary>
	/// Each private field holds the live instance of one window and serves as its "already open"
	/// guard. Unity's == treats a destroyed object as null, so a window can be shown again once its
	/// instance is gone.
	/// </summary>
	private Object _packUI;

	private GameObject _PassmenuUI;

	private Object _BuyGoldUI;

	private Object _BuyMoneyUI;
	
	/// <summary>
	/// The single exclusive popup that ClosePopWnd removes. Only the closing Show methods assign
	/// it.
	/// </summary>
	public Object _curPop;

	private Object _ActiveUI;

	private Object _TaskUI;

	private Object _LoserUI;

	private Object _SuccessUI;

	private Object _AwardUI;

	private Object _ReadyUI;

	private Object _EndlessUI;

	private Object _SetMusicUI;

	private Object _RebirthUI;

	private Object _GuidanceFirtUI;

	private Object _GuidanceSelectUI;

	private Object _GuidanceDataUI;

	private Object _GuiGameItemUI;

	private Object _GuiBoomUI;

	private Object _GuiOpenBoxUI;

	private Object _GuiHeroUI;

	private Object _GuiHeroBackUI;

	private Object _GuiStrongUI;

	private Object _GuiEndlessUI;

	private Object _GuiBuyRushUI;

	private Object _GuiEndlessFirtUI;

	private Object _ChestWindowUI;

	private Object _SurprisePromptUI;

	void Awake(){
		instance = this;
	}

	public void ClosePopWnd(){
		// Unity's bool conversion is false for null or destroyed objects. Destroy takes effect at
		// the end of the frame, and the field is not cleared; it simply reads as null afterwards.
		if (_curPop){
			Destroy(_curPop);
		}
	}

	// Show the Shop Windows
	public void ShowPackUI(){
		// The check comes before ClosePopWnd, so calling this while the pack window is open does
		// nothing, and the other popup is not closed.
		if (PackWindow != null && _packUI == null) {
            ClosePopWnd();
            _packUI = Instantiate(PackWindow);
            _curPop = _packUI;
        }
	}

    public void ShowChestWindow(){
        if (ChestWindow != null && _ChestWindowUI == null) {
            ClosePopWnd();
            _ChestWindowUI = Instantiate(ChestWindow);
            _curPop = _ChestWindowUI;
        }
    }
    
    public void ShowSurprisePromptWindow(){
        if (SurprisePromptWindow != null && _SurprisePromptUI == null) {
            ClosePopWnd();
            _SurprisePromptUI = Instantiate (SurprisePromptWindow);
            _curPop = _SurprisePromptUI;
        }
    }
    
    //Show Pass UI
    public void ShowPassmenuUI(Vector3 pos){
        // A new menu is created on every call. It starts at pos and tweens to the parent's origin
        // over half a second.
        GameObject DataInfoUI = NGUITools.AddChild(CenterAnchor,PassmenuInstance);
		DataInfoUI.transform.localPosition = pos;
		TweenPosition.Begin(DataInfoUI, 0.5f, new Vector3(0, 0, 0));
    }
    
    public void ShowPassDataUI(){
        // This has no guard, so each call adds another copy. PassInfoItem calls it on every level
        // click.
        NGUITools.AddChild(CenterAnchor,PassDataInstance);
    }

	//Show the buy Windows
	public void ShowBuyGoldUI(){
		if (BuyGoldWindow != null && _BuyGoldUI == null) {
            ClosePopWnd();
            _BuyGoldUI = Instantiate(BuyGoldWindow);
            _curPop = _BuyGoldUI;
        }
	}

	public void ShowBuyMoneyUI(){
		if (BuyMoneyWindow != null && _BuyMoneyUI == null) {
            ClosePopWnd();
            _BuyMoneyUI = Instantiate(BuyMoneyWindow);
            _curPop = _BuyMoneyUI;
        }
	}

	//Show the active windows 
	public void ShowActiveUI(){
		if (ActiveWindow != null && _ActiveUI == null) {
            ClosePopWnd();
            _ActiveUI = Instantiate(ActiveWindow);
            _curPop = _ActiveUI;
        }
	}
	
	public void ShowTaskUI(){
		if (TaskWindow != null && _TaskUI == null) {
            ClosePopWnd();
            _TaskUI = Instantiate(TaskWindow);
            _curPop = _TaskUI;
        }
	}


	//Show the sccuess windows
	public void ShowSuccessUI(){
		if (SuccessWindow != null && _SuccessUI == null) {
            ClosePopWnd();
            _SuccessUI = Instantiate(SuccessWindow);
            _curPop = _SuccessUI;
        }
	}
	//Show the Loser windows
	public void ShowLoserUI(){
		if (LoserWindow != null && _LoserUI == null) {
            ClosePopWnd();
            _LoserUI = Instantiate(LoserWindow);
            _curPop = _LoserUI;
        }
	}
	
	public void ShowAwardUI(){
		if (AwardWindow != null && _AwardUI == null) {
            ClosePopWnd();
            _AwardUI = Instantiate(AwardWindow);
            _curPop = _AwardUI;
        }
	}

	public void ShowReadyUI(){
		if (ReadyWindow != null && _ReadyUI == null) {
            ClosePopWnd();
            _ReadyUI = Instantiate(ReadyWindow);
            _curPop = _ReadyUI;
        }
	}

	public void ShowEndlessUI(){
		if (EndlessWindow != null && _EndlessUI == null) {
            ClosePopWnd();
            _EndlessUI = Instantiate(EndlessWindow);
            _curPop = _EndlessUI;
        }
	}

	public void ShowSetMusicUI(){
		if (SetMusicWindow != null && _SetMusicUI == null) {
            ClosePopWnd();
            _SetMusicUI = Instantiate(SetMusicWindow);
            _curPop = _SetMusicUI;
        }
	}

	public void ShowRebirthUI(){
		if (RebirthWindow != null && _RebirthUI == null) {
            ClosePopWnd();
            _RebirthUI = Instantiate(RebirthWindow);
            _curPop = _RebirthUI;
        }
	}

	public void ShowGuidanceFirtUI(){
		if (GuidanceFirtWindow != null && _GuidanceFirtUI == null) {
            ClosePopWnd();
            _GuidanceFirtUI = Instantiate(GuidanceFirtWindow);
            _curPop = _GuidanceFirtUI;
        }
	}

	public void ShowGuidanceSelectUI(){
		if (GuidanceSelectWindow != null && _GuidanceSelectUI == null) {
            ClosePopWnd();
            _GuidanceSelectUI = Instantiate(GuidanceSelectWindow);
            _curPop = _GuidanceSelectUI;
        }
	}

	/// <summary>
	/// PassInfoItem calls this right after destroying the window tagged Window during the first
	/// game.
	/// </summary>
	public void ShowGuidanceDataUI(){
		if (GuidanceDataWindow != null && _GuidanceDataUI == null) {
            ClosePopWnd();
            _GuidanceDataUI = Instantiate(GuidanceDataWindow);
            _curPop = _GuidanceDataUI;
        }
	}

	public void ShowGuiGameItemUI(){
		if (GuiGameItemWindow != null && _GuiGameItemUI == null) {
            ClosePopWnd();
            _GuiGameItemUI = Instantiate(GuiGameItemWindow);
            _curPop = _GuiGameItemUI;
        }
	}

	public void ShowGuiBoomUI(){
		if (GuiBoomWindow != null && _GuiBoomUI == null) {
            ClosePopWnd();
            _GuiBoomUI = Instantiate(GuiBoomWindow);
            _curPop = _GuiBoomUI;
        }
	}

	/// <summary>
	/// From here on, the Show methods neither close _curPop nor replace it. These overlays can
	/// stack over an exclusive popup, and ClosePopWnd never removes them.
	/// </summary>
	public void ShowGuiOpenBoxUI(){
		if (GuiOpenBoxWindow != null && _GuiOpenBoxUI == null) {
            _GuiOpenBoxUI = Instantiate(GuiOpenBoxWindow);
        }
	}

	public void ShowGuiHeroUI(){
		if (GuiHeroWindow != null && _GuiHeroUI == null) {
            _GuiHeroUI = Instantiate(GuiHeroWindow);
        }
	}

	public void ShowGuiHeroBackUI(){
		if (GuiHeroBackWindow != null && _GuiHeroBackUI == null) {
            _GuiHeroBackUI = Instantiate(GuiHeroBackWindow);
        }
	}

	public void ShowGuiStrongUI(){
		if (GuiStrongWindow != null && _GuiStrongUI == null) {
            _GuiStrongUI = Instantiate(GuiStrongWindow);
        }
	}

	public void ShowGuiEndlessUI(){
		if (GuiEndlessWindow != null && _GuiEndlessUI == null) {
            _GuiEndlessUI = Instantiate(GuiEndlessWindow);
        }
	}

	public void ShowBuyRushUI(){
		if (GuiBuyRushWindow != null && _GuiBuyRushUI == null) {
            _GuiBuyRushUI = Instantiate(GuiBuyRushWindow);
        }
	}

	public void ShowGuiEndlessFirtUI(){
		if (GuiEndlessFirtWindow != null && _GuiEndlessFirtUI == null) {
            _GuiEndlessFirtUI = Instantiate(GuiEndlessFirtWindow);
        }
	}

}
