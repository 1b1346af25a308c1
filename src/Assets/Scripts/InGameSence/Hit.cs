using UnityEngine;

public class Hit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// A short-lived hit effect that removes itself after 0.13 seconds.
		Invoke("Dead",0.13f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Dead(){
		Destroy (gameObject);
	}
}
