/*
 * Fills a stage-detail popup from the static Data and lists one icon and name for each drop ID.
 * Closing plays a click and destroys the popup. The fire button copies the stage's map and pass
 * number into Global, marks the run as non-endless and loads the loading scene with the game scene
 * as its target.
 */
using UnityEngine;
using System.Collections.Generic;

public class PassDataWindoow : MonoBehaviour {

	public UILabel UseLiveLabel;
	public UILabel RemainNumLabel;
	public UILabel PassNameLabel;
	public UILabel PassnumLabel;
	public UILabel Passintroduce;
	public GameObject ClosedBtn;
	public GameObject FireBtn;
	/// <summary>
	/// Static, so it must be assigned before this window's Start runs; Start reads it without a
	/// null check.
	/// </summary>
	public static PassMenuInfoData Data;
	private GameObject SoundMang;

	public List<UILabel> ItemLabel=new List<UILabel>();
	public List<UISprite> ItemSprite=new List<UISprite>();
	public List<GameObject>	Item=new List<GameObject>();

	// Use this for initialization
	void Start () {
		UIEventListener.Get (this.ClosedBtn).onClick = this.OnClosedBtnClick;
		UIEventListener.Get (this.FireBtn).onClick = this.OnFireBtnClick;
	
		this.UseLiveLabel.text = Data.UseLive.ToString();
		this.RemainNumLabel.text = Data.Comenum.ToString ();
		this.PassNameLabel.text = Data.PassName;
		this.PassnumLabel.text = Data.PassDatanum;
		this.Passintroduce.text = Data.Passintroduce;
		// DropNum slots are filled, so ItemSprite, ItemLabel and Item each need at least DropNum
		// entries. Each DropID is converted to uint to look up its item type data.
		for(int i=0;i<Data.DropNum;i++){
			this.ItemSprite[i].spriteName = ItemTypeData.GetItem (System.Convert.ToUInt32(Data.DropID[i])).icon;
			this.ItemLabel[i].text = ItemTypeData.GetItem (System.Convert.ToUInt32(Data.DropID[i])).name;
			this.Item[i].SetActive(true);
		}
	}
	void OnClosedBtnClick(GameObject button)
	{
		SoundsManager.Instance.PlaySound(Global.TouchBtn);
		Destroy(this.gameObject);
	}
	public	void OnFireBtnClick(GameObject button){
		SoundsManager.Instance.PlaySound (Global.TouchBtn);
		Global.CurMap = Data.MapID;
		Global.SelectPass = Data.PassNumber;
		Global.IsHeroinUI=false;
		Global.IsEndless=false;
		// These are static values, so they survive the scene load that follows.
		GameLoadings.load_scene = Global.game_scene;
		Application.LoadLevel(Global.game_loading);

	}
}
