/*
 * Generic popup closer: if CloseBtn is assigned, Start binds it to play a click, call CameraChane
 * on the GameStartUI under "UI Root" and destroy this popup.
 */
using UnityEngine;

public class PopWindow : MonoBehaviour
{
	public GameObject CloseBtn;
	// Use this for initialization
	void Start ()
	{
		// CloseBtn is optional; an unassigned field is falsy under Unity's object test, so no
		// binding happens.
		if (this.CloseBtn) {
			UIEventListener.Get (this.CloseBtn).onClick = this.OnCloseBtnClick;
		}
	}
	
	void OnCloseBtnClick (GameObject button)
	{
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		GameObject.Find("UI Root").GetComponent<GameStartUI>().CameraChane();
		Destroy (gameObject);
	}
}
