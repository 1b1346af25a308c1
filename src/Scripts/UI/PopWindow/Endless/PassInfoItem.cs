/*
 * One level button on the section map. Start loads the level row whose id is Index plus ten per
 * earlier section; for example, section 2 with Index 3 gives id 13. It then picks the sprite for
 * the level type, darkens and disables locked levels, and lights stars from the saved star count.
 * A click publishes the row through two statics before opening the detail panel; during the first
 * game it also replaces the window tagged Window with the guidance panel.
 */
using UnityEngine;

public class PassInfoItem : MonoBehaviour {

	public UILabel NumberLabel;

	public UILabel BtnName;

	public int Index;

	public UISprite Type;

	public GameObject PassBtn;

	private int NowSection;

	private PassMenuInfoData Data;

	public UISprite PassSart1;

	public UISprite PassSart2;

	public UISprite PassSart3;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(PassBtn).onClick = OnPassBtnClick;
		NowSection =(int) Global.ReadSection - 1;
		Data = PassMenuInfoData.GetData((uint)(Index+NowSection*10));
		BtnName.text = Data.PassName;
		// Type 3 (boss) also clears the number label. Values other than 1–3 keep the prefab's
		// sprite.
		switch(Data.PassBtnType){
			case 1:
			Type.spriteName = "Btn_Checkpoint_PointOrdinary_00";
			break;

			case 2:
			Type.spriteName = "Btn_Checkpoint_PointElite_00";
			break;

			case 3:
			Type.spriteName = "Btn_Checkpoint_PointBoss_00";
			NumberLabel.text = string.Empty;
			break;
		}

		IsOpen();
		InitStar();
	}

	void OnPassBtnClick(GameObject button){
		// Both statics must be set before ShowPassDataUI, because the detail panel and other
		// screens read the row from them.
		PassDataWindoow.Data = Data;
		GlobalString.Data = Data;
		PopWindowMgr.instance.ShowPassDataUI();

		if(GameDataManager.getSaveData().FirstGame == 1){
			GameObject.Destroy(GameObject.FindWithTag("Window"));
			PopWindowMgr.instance.ShowGuidanceDataUI();
		}

	}

	void IsOpen()
	{
		// A level whose number exceeds the saved Pass value is darkened, and its button and
		// collider are disabled, so it cannot be clicked.
		if (Data.PassNumber > GameDataManager.getSaveData().Pass)
		{
			Type.color = Color.black;
			PassBtn.GetComponent<UISprite>().color = Color.black;
			PassBtn.GetComponent<UIButton>().enabled = false;
			PassBtn.GetComponent<BoxCollider>().enabled = false;
		}
	}



	private void InitStar(){
		// Star slots are 0-based, so level 1 reads slot 0. A count outside 1–3 leaves all three
		// stars as they are in the prefab.
		uint StarNum = GameDataManager.getSaveData().GetStarNum((int)(Data.PassNumber - 1));
		if(StarNum == 1){
			PassSart1.spriteName = "Ui_Checkpoint_star00";
		}
		else if(StarNum == 2){
			PassSart1.spriteName = "Ui_Checkpoint_star00";
			PassSart2.spriteName = "Ui_Checkpoint_star00";
		}else if(StarNum == 3){
			PassSart1.spriteName = "Ui_Checkpoint_star00";
			PassSart2.spriteName = "Ui_Checkpoint_star00";
			PassSart3.spriteName = "Ui_Checkpoint_star00";
		}
	}

}
