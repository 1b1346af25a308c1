/*
 * Shows one activity milestone when its button is clicked. It loads the reward row for Index,
 * stores Index in the static ActiveWindow.Tag, and shows the first reward. Then it reads the saved
 * activity state at Index-1: 0 shows "Unfinish", 1 shows the claim button, and any other value
 * shows "Finish".
 */
using UnityEngine;
using System.Collections.Generic;

public class ActionStarItem : MonoBehaviour {

	public GameObject ActionStarItemBtn;

	public int Index;

	private ActioneGetData Data;

	public List<UILabel> GetNumLabel = new List<UILabel>();

	public List<UISprite> GetSprite = new List<UISprite>();

	public UILabel IsGetLabel;

	private GameObject GetBtn;

	private int[] Actions = new int[]{20,40,60,80,100};
	// Use this for initialization
	void Start () {
		UIEventListener.Get(ActionStarItemBtn).onClick = OnActionStarItems;
		// The claim button is looked up by name at Start, so an object named Getwidget with a
		// child GetBtn must already exist in the scene.
		GetBtn = GameObject.Find("Getwidget").transform.Find("GetBtn").gameObject;
	}

	void OnActionStarItems(GameObject button){
		Data = ActioneGetData.GetData((uint)Index);
		ActiveWindow.Tag = Index;
		GetNumLabel[0].text = Data.DropIDNum[0];
		GetSprite[0].spriteName = Data.DropID[0];


		if(GameDataManager.getSaveData().GetActionstate(Index-1) == 0){
			IsGetLabel.gameObject.SetActive(true);
			IsGetLabel.text = "Unfinish";
			GetBtn.SetActive(false);
		}
		else if(GameDataManager.getSaveData().GetActionstate(Index-1) == 1){
			IsGetLabel.gameObject.SetActive(false);
			GetBtn.SetActive(true);
		}
		else{
			GetBtn.SetActive(false);
			IsGetLabel.gameObject.SetActive(true);
			IsGetLabel.text = "Finish";
		}


	}
}
