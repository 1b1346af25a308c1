/*
 * One pre-level buff purchase slot. The text in ReadyBuyItem[Index] is shown as the price and also
 * parsed as the amount charged. ReadyBuyType 0 charges copper and any other value charges gold. A
 * successful purchase adds a buff, refreshes the count, feeds activity and task progress, and
 * saves. A failed charge changes and saves nothing.
 */
using UnityEngine;

public class ReadItem : MonoBehaviour {

	public UILabel ReadNum;

	public GameObject BuyBtn;

	public int Index;

	public UILabel BuffNum;

	private bool TakeIt;

	// Use this for initialization
	void Start () {
		
		ReadNum.text = GlobalString.ReadyBuyItem[Index];

		BuffNum.text = "x" + GameDataManager.getSaveData().GetBuffNum(Index).ToString();

		UIEventListener.Get(BuyBtn).onClick = OnBuyBtn;
	}
	
	public void OnBuyBtn(GameObject button){
		SoundsManager.Instance.PlaySound(Global.BuyBtn);

		if(GlobalString.ReadyBuyType[Index] == 0){
			if(GameDataManager.getSaveData().UseMoney(System.Convert.ToInt32(GlobalString.ReadyBuyItem[Index]))){
				TakeIt = true;
			}
			else{
				TakeIt = false;
			}
		}
		else{
			if(GameDataManager.getSaveData().UseGold( System.Convert.ToInt32(GlobalString.ReadyBuyItem[Index]))){
				TakeIt =true;
			}
			else{
				TakeIt = false;
			}
		}

		if(TakeIt){
			GameDataManager.getSaveData().SetBuffNum(Index);
			BuffNum.text = "x" + GameDataManager.getSaveData().GetBuffNum(Index).ToString();

			// Activity item 3 advances by one per purchase until it reaches its target. Each step
			// adds 5 to both activity counters, so with a target of 3 a player can earn at most 15
			// this way.
			if(GameDataManager.getSaveData().GetActionItems(3) < Global.ActionItemNum[3]){
				GameDataManager.getSaveData().SetActionItems(3, 1);
				GameDataManager.getSaveData().ActionNum += 5;
				GameDataManager.getSaveData().PromActionNum += 5;
			}

			// Only the first purchase counts: task 0 gets count 1 and state 1, which TaskItemInit
			// shows as claimable.
			if(GameDataManager.getSaveData().GetroleTaskNums(0) < 1){
				GameDataManager.getSaveData().SetroleTaskNums(0, 1);
				GameDataManager.getSaveData().SetroleTaskStates(0, 1);
			}
			GameDataManager.SaveData();
		}

		
	
	}
}
