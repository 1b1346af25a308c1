/*
 * Builds the task list popup and syncs hero-level task progress into save data. Start instantiates
 * ten TaskItem prefabs under the object named "Grid", numbering them 0 to 9 through
 * TaskItemInit.index. It then updates tasks 4 to 7 from the hero's max level and saves. The back
 * button plays a click, restores the camera and destroys the window.
 */
using UnityEngine;

public class TaskWindow : MonoBehaviour {
	public static uint Index = 1;
	public GameObject BackBtn;
	public UIGrid grid;

	/// <summary>
	/// Running item index, also used for the names item0 to item9; it is never reset, so a second
	/// InitGrid call would continue from 10.
	/// </summary>
	int count = 0;
	// Use this for initialization
	void Start () {
		UIEventListener.Get (this.BackBtn).onClick = this.OnBackBtn;
		InitGrid ();
		InitMaxLevel ();
	}

	private void OnBackBtn(GameObject button)
	{
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		GameObject.Find("UI Root").GetComponent<GameStartUI>().CameraChane();
		Destroy(this.gameObject);
	}

	void InitGrid(){
		for (int a=0; a<10; a++) {
						GameObject obj = (GameObject)Instantiate (Resources.Load ("TaskItem"));
						obj.GetComponent<TaskItemInit>().index=count;
						obj.name = "item" + count;					
						obj.transform.parent = GameObject.Find ("Grid").transform;
						GameObject go = GameObject.Find (obj.name);
						// Local position and scale are reset after reparenting; repositionNow then
						// has the UIGrid arrange the items.
						go.transform.localPosition = new Vector3 (0, 0, 0);
						go.transform.localScale = new Vector3 (1, 1, 1);
						count++;
				}
		grid.repositionNow = true;
	}

	void InitMaxLevel(){
		int maxLevel = GameDataManager.getSaveData ().GetHeroMaxLevel ();
		// Tasks 4 to 7 track maxLevel until their milestones of 20, 40, 60 and 80. Once a
		// milestone is reached and that task's state is below 1, the count is capped at the
		// milestone and the state becomes 1. For example, maxLevel 25 sets task 4 to 20 with state
		// 1 and sets tasks 5 to 7 to 25.
		if (maxLevel <= 20) {
						GameDataManager.getSaveData ().SetTaskNums (4, maxLevel);
		}
		if (maxLevel >= 20 && GameDataManager.getSaveData ().GetroleTaskStates (4) < 1) {
			GameDataManager.getSaveData ().SetTaskNums (4, 20);
			GameDataManager.getSaveData ().SetroleTaskStates (4,1);
				} 
		if (maxLevel <= 40) {
			GameDataManager.getSaveData ().SetTaskNums (5, maxLevel);
				}
		if (maxLevel >= 40 && GameDataManager.getSaveData ().GetroleTaskStates (5) <1) {
			GameDataManager.getSaveData ().SetTaskNums (5, 40);
			GameDataManager.getSaveData ().SetroleTaskStates (5,1);
				} 
		
		if (maxLevel <= 60) {
			GameDataManager.getSaveData ().SetTaskNums (6, maxLevel);
				} 
		if (maxLevel >= 60 && GameDataManager.getSaveData ().GetroleTaskStates (6) <	1) {
			GameDataManager.getSaveData ().SetTaskNums (6, 60);
			GameDataManager.getSaveData ().SetroleTaskStates (6,1);
				} 

		if (maxLevel <= 80) {
			GameDataManager.getSaveData ().SetTaskNums (7, maxLevel);
				} 
		if (maxLevel >= 80 && GameDataManager.getSaveData ().GetroleTaskStates (7) < 1) {
			GameDataManager.getSaveData ().SetTaskNums (7, 80);
			GameDataManager.getSaveData ().SetroleTaskStates (7,1);
				}
		GameDataManager.SaveData ();
	}
}
