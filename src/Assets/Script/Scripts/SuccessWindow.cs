/*
 * Shows the victory screen for the stage in GlobalString.Data. Start grants drop items and records
 * stars from the hit count, then computes the final score and money. Update counts the score label
 * up first and then the money label, every updateSpeed frames. Opening the box makes the count run
 * every frame, and ChaneSprite reveals the drops and swaps the open button for the back button.
 * The back button pays out the money, advances progress and task flags, saves and returns to the
 * start scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class SuccessWindow : MonoBehaviour {

	public GameObject BackBtn;

	public UILabel SroceLabel;
	public UILabel MoneyLabel;

	public GameObject Box;
	public GameObject FootSprite;
	public GameObject OpenBtn;
	/// <summary>
	/// Copied from GlobalString.Data in Start; InitStar and ChaneSprite read its pass and drop
	/// fields.
	/// </summary>
	PassMenuInfoData Data;

	public UISprite star1;
	public UISprite star2;
	public UISprite star3;

	bool bShowScoreEnd = false;
	bool bShowMoneyEnd = false;
	bool bShowEnd = false;
	int showScore = 0;
	int showMoney = 0;
	int lastScore = 0;
	int lastMoney = 0;
	/// <summary>
	/// Number of frames between count steps; OnOpenBtn lowers it to 1.
	/// </summary>
	public int updateSpeed = 3;


	public List<GameObject>	Item= new List<GameObject>();
	public List<UILabel> ItemName =new List<UILabel>();
	public List<UILabel> ItemMun=new List<UILabel>();
	public List<UISprite> Itemsprite=new List<UISprite>();
	
	int modValue = 10;
	int addValue = 1;

	void Start()
	{
		UIEventListener.Get (this.OpenBtn).onClick = this.OnOpenBtn;
		UIEventListener.Get (this.BackBtn).onClick = this.OnBackBtn;
		Data = GlobalString.Data;
		// InitStar needs Data, so it runs after the assignment above.
		InitStar ();
		lastScore = (int)(GameDataManager.gameInfo.score * (1f + GameDataManager.gameInfo.heroAddScore / 100f));
		// Money is the final score times Global.Moneyamend, truncated. For example, 1150 with a
		// factor of 0.5 gives 575.
		lastMoney = (int)(lastScore * Global.Moneyamend);
	}


	// Update is called once per frame
	void Update ()
	{
		this.UpdateGameResult ();
	}

	public void OnOpenBtn(GameObject button){
		SoundsManager.Instance.PlaySound (Global.TouchBtn);
		// Stops the box's rotation tween, switches to its scale tween and makes the count advance
		// every frame.
		Box.GetComponent<TweenRotation> ().enabled = false;
		Box.GetComponent<TweenScale> ().enabled = true;
  		updateSpeed = 1;
	}

	void OnBackBtn(GameObject button)
	{
		// The earned money is credited to the save here, on leaving, not when the count finishes.
		GameDataManager.getSaveData ().Money += lastMoney;
		Global.IsHeroinUI = true;
		Global.isHeroCanBullet = true;
	
		// Pass advances only when the cleared stage is the furthest one reached (Pass equals
		// PassNumber) and Pass is at most 80; replaying an earlier stage leaves it unchanged.
		if ((GameDataManager.getSaveData().Pass <= 80) && (GameDataManager.getSaveData().Pass==Data.PassNumber))
		{
			GameDataManager.getSaveData().Pass++;
		}
		// Seation rises once Pass exceeds ten per Seation. For example, Pass 11 with Seation 1
		// makes Seation 2.
		if(GameDataManager.getSaveData().Pass >GameDataManager.getSaveData().Seation * 10){
			GameDataManager.getSaveData().Seation++;
		}
		// While action item 2 is below its cap in Global.ActionItemNum, it is set to 1, and
		// ActionNum and PromActionNum each gain 5.
		if (GameDataManager.getSaveData ().GetActionItems (2) < Global.ActionItemNum [2]) {
				GameDataManager.getSaveData ().SetActionItems (2, 1);
				GameDataManager.getSaveData().ActionNum+=5;
				GameDataManager.getSaveData().PromActionNum+=5;
		} 

		// Role task 2 gets count 1 and state 1 the first time. Later clears skip this because the
		// count is no longer below 1. State 1 is what TopInfo checks to show its task prompt.
		if (GameDataManager.getSaveData ().GetroleTaskNums (2) < 1) {
			GameDataManager.getSaveData().SetroleTaskNums(2,1);
			GameDataManager.getSaveData().SetroleTaskStates(2,1);
		}
		if (GameDataManager.getSaveData().FirstGame == 1) {
			GameDataManager.getSaveData().FirstGame = 2;
		}
		// The save is written before the start scene loads, so all the changes above persist.
		GameDataManager.SaveData ();
		Application.LoadLevel(Global.game_start);
	}


	void UpdateGameResult()
	{
		if (bShowEnd) {
			return;
		}
		
		if (GameDataManager.gameInfo == null) {
			return;
		}
		
		if (Time.frameCount % this.updateSpeed != 0) {
			return;
		}
		
		// Score counts first. Money begins only after showScore reaches lastScore, with the digit
		// counters reset in between.
		if (!bShowScoreEnd) {
			if (showScore == lastScore) {
				bShowScoreEnd = true;
				ResetTickValue();
			} else {
				UpdateShowScore();
				this.SroceLabel.text = showScore.ToString();
			}
		} else if (!bShowMoneyEnd) {
			if (showMoney == lastMoney) {
				bShowMoneyEnd = true;
			} else {
				UpdateShowMoney();
				this.MoneyLabel.text = showMoney.ToString();
			}
		}
	}
	
	void UpdateTickValue()
	{
		modValue *= 10;
		addValue *= 10;
	}
	
	void ResetTickValue()
	{
		modValue = 10;
		addValue = 1;	
	}
	
	void UpdateShowScore()
	{
		if (showScore % modValue == lastScore % modValue) {
			UpdateTickValue();
		} else {
			showScore += addValue;
		}
	}
	
	/// <summary>
	/// Uses the same digit-place stepping as the score. For 575 the label reads 1 … 5, then 15 …
	/// 75, then 175 … 575.
	/// </summary>
	void UpdateShowMoney()
	{
		if (showMoney % modValue == lastMoney % modValue) {
			UpdateTickValue();
		} else {
			showMoney += addValue;
		}
	}


	/// <summary>
	/// Shows the opened-box sprite and scales the box to 1 over 0.5 s. After 0.5 s it hides the box
	/// and foot sprite and fills one slot for each drop with its icon and name. After 0.8 s it
	/// replaces the open button with the back button. The drop counts were already written by
	/// InitStar.
	/// </summary>
	public void ChaneSprite(){
		Box.GetComponent<UISprite> ().spriteName="Icon_Item_010_01";
		TweenScale.Begin (this.Box, 0.5f, new Vector3 (1, 1, 1));
		StartCoroutine(GeneralUtil.DelayToInvokeDo(() =>{
			Box.SetActive(false);
			FootSprite.SetActive(false);
			for(int a=0;a<Data.DropNum;a++){
				
				Itemsprite[a].spriteName = ItemTypeData.GetItem (System.Convert.ToUInt32(Data.DropID[a])).icon;
				ItemName[a].text = ItemTypeData.GetItem (System.Convert.ToUInt32(Data.DropID[a])).name;
				Item [a].SetActive (true);
			}
		},0.5f));
		StartCoroutine (GeneralUtil.DelayToInvokeDo (() => {
			this.OpenBtn.SetActive(false);
			this.BackBtn.SetActive(true);
		}, 0.8f));
	}

	void InitStar(){
		int hit = GameDataManager.gameInfo.HitHeroNum;
		// Stars are stored per pass at index PassNumber-1.
		uint st = GameDataManager.getSaveData ().GetStarNum ((int)Data.PassNumber-1);
		// Fewer than 3 hits awards DropValue3 per drop and records three stars. From 3 to 5 hits
		// awards DropValue2 and records two stars, but only if the stored value is below 3. Six or
		// more hits awards DropValue1 and records one star only when none is stored yet.
		if (hit < 3) {
						star1.spriteName = "Ui_ActiveTask_Star01";
						star2.spriteName = "Ui_ActiveTask_Star01";
						star3.spriteName = "Ui_ActiveTask_Star01";
				for(int a=0;a<Data.DropNum;a++){
					this.ItemMun[a].text ="x" +Data.DropValue3.ToString();
					// The drop amount is added to the saved count at index DropID minus 1000; for
					// example, ID 1003 updates index 3.
					uint num = GameDataManager.getSaveData ().GetItemNum (System.Convert.ToInt32(Data.DropID[a])-1000) + Data.DropValue3;
					GameDataManager.getSaveData().SetItemNum(System.Convert.ToInt32(Data.DropID[a])-1000,num);
				}
			if(st<3){
				GameDataManager.getSaveData().SetStarNum((int)Data.PassNumber-1,3);
			}
		} else if (hit >= 3 && hit < 6) {
						star1.spriteName = "Ui_ActiveTask_Star01";
						star2.spriteName = "Ui_ActiveTask_Star01";
						star3.spriteName = "Ui_ActiveTask_Star02";
					for(int a=0;a<Data.DropNum;a++){
						this.ItemMun[a].text ="x"+Data.DropValue2.ToString();
						uint num = GameDataManager.getSaveData().GetItemNum (System.Convert.ToInt32(Data.DropID[a])-1000) + Data.DropValue2;
						GameDataManager.getSaveData().SetItemNum(System.Convert.ToInt32(Data.DropID[a])-1000,num);
				}
					if(st<3){
						GameDataManager.getSaveData().SetStarNum((int)Data.PassNumber-1,2);
					}
		} else if (hit >= 6) {
						star1.spriteName = "Ui_ActiveTask_Star01";
						star2.spriteName = "Ui_ActiveTask_Star02";
						star3.spriteName = "Ui_ActiveTask_Star02";
					for(int a=0;a<Data.DropNum;a++){
						this.ItemMun[a].text ="x"+Data.DropValue1.ToString();
						uint num = GameDataManager.getSaveData().GetItemNum (System.Convert.ToInt32(Data.DropID[a])-1000) + Data.DropValue1;
						GameDataManager.getSaveData().SetItemNum(System.Convert.ToInt32(Data.DropID[a])-1000,num);
				}
					if(st<1){
						GameDataManager.getSaveData().SetStarNum((int)Data.PassNumber-1,1);
					}
				} 
	}
}
