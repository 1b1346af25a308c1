/*
 * Runs the start screen's top bar. Start binds five buttons; each calls CameraChane on the
 * GameStartUI under "UI Root" and opens a window through PopWindowMgr, and the live, task and
 * settings buttons also play a click. Update refreshes money and gold every frame and refreshes
 * the action and task prompt markers every 200 frames.
 */
using UnityEngine;

public class TopInfo : MonoBehaviour
{
	public GameObject LiveBtn;
	public GameObject TaskBtn;
	public UILabel Moneylabel;
	public UILabel GlodLabel;
	public GameObject SetBtn;
	public GameObject PromptSprite;
	public GameObject TaskPromptSprite;
	/// <summary>
	/// Static copy of PromActionNum, refreshed by Update.
	/// </summary>
	public static  int Action=0;
	public UILabel BoxMun;
	public GameObject ChestBtn;
	public GameObject SurpriseBtn;
	// Use this for initialization
	void Start ()
	{
		UIEventListener.Get (this.LiveBtn).onClick = this.OnLiveBtn;
		UIEventListener.Get (this.TaskBtn).onClick = this.OnTaskBtn;
		UIEventListener.Get (this.SetBtn).onClick = this.OnSetBtn;
		UIEventListener.Get (this.ChestBtn).onClick = this.OnChestBtnClick;
		UIEventListener.Get (this.SurpriseBtn).onClick = this.OnSurpriseBtnClick;
	}
	private void OnLiveBtn (GameObject button)
	{
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		GameObject.Find("UI Root").GetComponent<GameStartUI>().CameraChane();
		PopWindowMgr.instance.ShowActiveUI();
	}

	void OnTaskBtn(GameObject button)
	{

		SoundsManager.Instance.PlaySound (Global.TouchBtn);
		GameObject.Find ("UI Root").GetComponent<GameStartUI> ().CameraChane ();
		PopWindowMgr.instance.ShowTaskUI ();

	}

	// Update is called once per frame
	void Update ()
	{
		this.Moneylabel.text = GameDataManager.getSaveData().Money.ToString();
		this.GlodLabel.text = GameDataManager.getSaveData().Gold.ToString();

		// The labels above refresh every frame; the prompt checks below run only on frames
		// divisible by 200.
		if (Time.frameCount % 200 != 0) {
			return;
		}
		Action = GameDataManager.getSaveData().PromActionNum;
		// The action prompt shows when PromActionNum is 20 or more.
		if (Action >= 20) {
						this.PromptSprite.SetActive (true);
				} else {
						this.PromptSprite.SetActive (false);
				}
		// The loop breaks at the first role task among indices 0 to 9 whose state is 1, leaving
		// the prompt shown. Every non-matching index hides it, so it ends up hidden only when no
		// index matches.
		for(int a=0;a<10;a++){
						if(GameDataManager.getSaveData ().GetroleTaskStates(a) == 1){
							TaskPromptSprite.SetActive(true);
							break;
						}else{
						TaskPromptSprite.SetActive(false);
						}
				}

	}

	private void OnSetBtn(GameObject button)
	{
	
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		GameObject.Find("UI Root").GetComponent<GameStartUI>().CameraChane();
		PopWindowMgr.instance.ShowSetMusicUI();
	}

	
	private void OnChestBtnClick(GameObject btn)
	{
		GameObject.Find("UI Root").GetComponent<GameStartUI>().CameraChane();
		PopWindowMgr.instance.ShowChestWindow();
	}

	private void OnSurpriseBtnClick(GameObject btn)

	{
		GameObject.Find("UI Root").GetComponent<GameStartUI>().CameraChane();
		PopWindowMgr.instance.ShowSurprisePromptWindow();

	}

	public void setChest(){
	}


}
