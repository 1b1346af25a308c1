/*
 * Closes the surprise prompt: its button calls CameraChane on the GameStartUI under "UI Root" and
 * then destroys the window.
 */
using UnityEngine;

public class SurprisePromptWindow : MonoBehaviour {
	public GameObject OpenBtn;
	// Use this for initialization
	void Start () {
		UIEventListener.Get (this.OpenBtn).onClick = this.OnOpenBtn;
	}
	
	private void OnOpenBtn(GameObject button)
	{
		GameObject.Find("UI Root").GetComponent<GameStartUI>().CameraChane();
		Destroy(this.gameObject);
	}
}
