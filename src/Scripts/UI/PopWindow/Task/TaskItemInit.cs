/*
 * One task row. It reads the task table row at index+1 and the saved count and state at index.
 * State 0 shows "Unfinish", 1 shows the claim button, and 2 shows "Received"; any other state
 * keeps the prefab's defaults. Claiming adds the reward to Money when the reward type is 0 and to
 * Gold otherwise, updates the saved state, swaps the button for the Received label, and saves.
 */
using UnityEngine;

public class TaskItemInit : MonoBehaviour {

	public UILabel TaskItemLabel;

	public UISlider TaskProgress;

	public UISprite AddSprite;

	public UILabel AddLabel;

	public UILabel TaskProgressLabel;

	public UILabel IsGetLabel;

	public GameObject GetBtn;

	/// <summary>
	/// Defaults to 1 unless it is set in the inspector; index 0 would read table row 1.
	/// </summary>
	public int index = 1;

	private TaskItemData Data;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(GetBtn).onClick = OnGetBtn;
		InitTaskItem();
	}

	/// <summary>
	/// Data is loaded in Start, so this click handler relies on Start having run.
	/// </summary>
	void OnGetBtn(GameObject button){
		if(Data.TaskReawsType == 0){
			GameDataManager.getSaveData().Money += Data.TaskReawsNum;
		}
		else{
			GameDataManager.getSaveData().Gold += Data.TaskReawsNum;
		}
		GameDataManager.getSaveData().SetroleTaskStates(index, 1);
		IsGetLabel.gameObject.SetActive(true);
		IsGetLabel.text = "Received";
		GetBtn.SetActive(false);
		GameDataManager.SaveData();
	}

	void InitTaskItem(){
		Data =TaskItemData.GetData( (uint)(index + 1));
		TaskItemLabel.text = Data.TaskLabel;
		if(Data.TaskReawsType == 0){
					AddSprite.spriteName = "icon_system_copper";
		}
		else{
			AddSprite.spriteName = "icon_system_gold";
		}
		TaskProgressLabel.text = GameDataManager.getSaveData().GetroleTaskNums(index) +"/" + Data.TaskLimlt;
		// The float cast forces fractional division, so 2 of 5 gives 0.4 rather than 0.
		TaskProgress.value = (float)GameDataManager.getSaveData().GetroleTaskNums(index) / Data.TaskLimlt;
		AddLabel.text =  Data.TaskReawsNum.ToString();


		if(GameDataManager.getSaveData().GetroleTaskStates(index) == 0)
		{
			IsGetLabel.text = "Unfinish";
		}
		else if(GameDataManager.getSaveData().GetroleTaskStates(index) == 1){
			IsGetLabel.gameObject.SetActive(false);
			GetBtn.SetActive(true);
		}
		else if(GameDataManager.getSaveData().GetroleTaskStates(index) == 2){
			IsGetLabel.text = "Received";
		}
	}
}
