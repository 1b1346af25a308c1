/*
 * Fills one activity task row from the saved progress at index and the target in
 * Global.ActionItemNum. For example, 3 of 5 gives a bar value of 0.6 and "3/5". "Finish" appears
 * only on an exact match.
 */
using UnityEngine;

public class ActionTaskItem : MonoBehaviour {

	public UILabel FinshNum;

	public UISlider FinshProgressBar;

	public UILabel IsGet;

	public int index;

	// Use this for initialization
	void Start () {
		InitItem();
	}

	private void InitItem(){
		int a = (int)GameDataManager.getSaveData().GetActionItems(index);

		if(a == Global.ActionItemNum[index]){
			IsGet.text = "Finish";
		}

		FinshProgressBar.value = (float)a / (float)Global.ActionItemNum[index];
		
		FinshNum.text = a + "/" +  Global.ActionItemNum[index];
	}
}
