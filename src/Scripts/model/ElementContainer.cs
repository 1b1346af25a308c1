using UnityEngine;

public class ElementContainer : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if (transform.childCount <= 0)
	    {
            // Checked every frame, so a container that starts with no children is removed on its
            // first Update.
            Destroy(gameObject);
	    }
	}
    public int buttlebnumber;
}
