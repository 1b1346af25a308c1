using UnityEngine;

public class Backgroundmoves : MonoBehaviour {

	private Transform mTransfrom;
	public float Speed;
	private Vector3 mOffset; 
	// Use this for initialization
	void Start () {
		mTransfrom = transform;
	}
	
	// Update is called once per frame
	void Update () {
	
			if(GameDataManager.gameInfo.isGamePause)
			{return;}	
			
			mOffset=Speed*Vector3.down;
			mTransfrom.Translate(mOffset);
	
		if (mTransfrom.position.y < -8.87f) {
			mOffset =new Vector3(0,8.87f,0);
			mTransfrom.position=mOffset;
		}

	}	
		
	void FixedUpdate()
	{

	}

}
