/*
 * Confirms entry into endless mode. The fire button sets IsEndless, clears IsHeroinUI and loads
 * the loading scene targeting the game scene. Closing calls CameraChane on the GameStartUI under
 * "UI Root" and destroys the window.
 */
using UnityEngine;

public class ReadyWindow : MonoBehaviour {

	public GameObject ClosedBtn ;
	public GameObject FirtBtn ;
	// Use this for initialization
	void Start () {
		UIEventListener.Get (this.ClosedBtn).onClick = this.OnClosedBtn;
		UIEventListener.Get (this.FirtBtn).onClick = this.OnFirtBtn;
	}
	void OnClosedBtn(GameObject button)
	{
		GameObject.Find("UI Root").GetComponent<GameStartUI>().CameraChane();
		Destroy(this.gameObject);
	}

	public	void OnFirtBtn(GameObject button){
			Global.IsEndless = true;
						SoundsManager.Instance.PlaySound (Global.TouchBtn);
		Global.IsHeroinUI=false;

		GameLoadings.load_scene = Global.game_scene;
		Application.LoadLevel(Global.game_loading);
	}
	
}
