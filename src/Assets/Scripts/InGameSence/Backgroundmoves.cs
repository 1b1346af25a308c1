/*
 * Scrolls this object down by Speed on each unpaused frame. Once its y drops below -8.87, the
 * object is moved to (0, 8.87, 0), which also sets x and z to 0, so the background loops.
 */
using UnityEngine;

public class Backgroundmoves : MonoBehaviour {

	private Transform mTransform;
	public float Speed;
	private Vector3 mOffset; 
	// Use this for initialization
	void Start () {
		mTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
	
			if(GameDataManager.gameInfo.isGamePause)
			{return;}	
			
			mOffset=Speed*Vector3.down;
			mTransform.Translate(mOffset);
	
		if (mTransform.position.y < -8.87f) {
			mOffset =new Vector3(0,8.87f,0);
			mTransform.position=mOffset;
		}

	}	
		
	void FixedUpdate()
	{

	}

}
