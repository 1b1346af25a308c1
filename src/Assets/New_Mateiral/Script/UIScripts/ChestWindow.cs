/*
 * Runs a chest-opening window. The two open buttons set how many rewards to roll (1 or 5), and
 * Open rolls them and adds them to the save data at once, then starts the box tween. ChaneSprite,
 * called when that tween ends, reveals the rolled item slots. openNum is the state shared between
 * the roll in CountableProbability and the reveal in ChaneSprite, so it must be set before Open
 * runs. Set greys out and disables any open button whose chest count is too low, and the close,
 * back and ad buttons all destroy the window.
 */
using UnityEngine;
using System.Collections.Generic;
public class ChestWindow : MonoBehaviour {
	public GameObject OpenonlyBtn;
	public GameObject OpenAnyBtn;
	public GameObject OpenadBtn;
	public GameObject Box;
	public GameObject BackBtn;
	public GameObject ClosedBtn;
	public List<GameObject> Item=new List<GameObject>();
	public UILabel BoxMunLabel;
	public UILabel Prompt;
	int openNum;
	/// <summary>
	/// Cumulative thresholds over 1..1000. A roll v lands in slot l when Probability[l] &lt; v
	/// &lt;= Probability[l+1], which gives 41 slots that index RewardNum one to one.
	/// </summary>
	int[] Probability=new int[42]{0,60,110,140,165,185,200,240,270,285,
		                          295,300,340,370,395,415,430,440,480,510,
		                          535,555,570,580,620,650,675,695,710,720,
		                          760,790,815,835,850,860,900,930,955,975,
		                          990,1000};
	/// <summary>
	/// Amount per slot. For example, a roll of 150 falls between 140 and 165, which is slot 3, so
	/// the amount is 800.
	/// </summary>
	int[] RewardNum=new int[41]{100,200,500,800,1500,2000,1,3,5,8,15,1,2,3,5,8,10,1,2,3,5,
		                       8,10,1,2,3,5,8,10,1,2,3,5,8,10,1,2,3,5,8,10};

	/// <summary>
	/// Parallel to ItemNameText. Indices 0 and 1 credit save fields directly, and indices 2 to 6
	/// map to item ids 0 to 4.
	/// </summary>
	string[] RewardSprite=new string[7]{"Ui_Recharge_Money01","Ui_Recharge_Diamonds02",
		                          "Icon_Item_011","Icon_Item_012","Icon_Item_013","Icon_Item_014",
		                          "Icon_Item_015"};
	string[] ItemNameText=new string[7]{"Gold","Diamond",
		"Cherry Powder","ELF Scroll","Walnut Wood","Crystal Ball",
		"Cucurbit Liquor"};
    void Start () {
        UIEventListener.Get(OpenonlyBtn).onClick = OnOpenonlyBtnClick;
        UIEventListener.Get(OpenAnyBtn).onClick = OnOpenAnyBtnClick;
        UIEventListener.Get(OpenadBtn).onClick = OnOpenadBtnClick;
        UIEventListener.Get(ClosedBtn).onClick = OnClosedBtnClick;
        UIEventListener.Get(BackBtn).onClick = OnClosedBtnClick;
        Set();
    }
    void OnOpenonlyBtnClick(GameObject btn)
	{
		openNum=1;
		Open ();
	}
    void OnOpenAnyBtnClick(GameObject btn)
	{
		openNum=5;
		Open ();
	}
	/// <summary>
	/// Rewards are rolled and saved here, before any animation, so the grant does not depend on the
	/// reveal finishing. The open buttons are hidden so the roll cannot be started again from this
	/// window.
	/// </summary>
	private void Open()
	{
		BoxMunLabel.gameObject.SetActive(false);
		Prompt.gameObject.SetActive(false);
		CountableProbability ();
		Box.GetComponent<TweenScale> ().enabled = true;
		OpenonlyBtn.SetActive (false);
		OpenAnyBtn.SetActive (false);
		OpenadBtn.SetActive (false);
	}
	//开箱子动画结束后执行
	public void ChaneSprite()
	{
		Box.GetComponent<UISprite>().spriteName= "Icon_Item_010_01";
		TweenScale.Begin (Box, 0.2f, new Vector3(1,1,1));//缩放上去
		//箱子图层改变后开始显示箱子里面的东西
		StartCoroutine(GeneralUtil.DelayToInvokeDo (() => {
			Box.SetActive (false);
			ClosedBtn.SetActive(true);
			for(int i=0;i<openNum;i++)
			{
				Item[i].SetActive (true);	
			}
		}, 0.2f));
	}
	private void CountableProbability()
	{
		UISprite MSprite;UILabel NameLabel;UILabel NumLabel;
		int randomValue=0;int rewardIndex=0;
		for (int i = 0; i < openNum; i++) {

			// Each slot must have children named ItemSprite, NameLabel and NumLabel.
			MSprite=Item[i].transform.FindChild("ItemSprite").GetComponent<UISprite>();
			NameLabel=Item[i].transform.FindChild("NameLabel").GetComponent<UILabel>();
			NumLabel=Item[i].transform.FindChild("NumLabel").GetComponent<UILabel>();
			// Random.Range on ints excludes the upper bound, so the roll is 1..1000. That always
			// falls inside exactly one slot, so rewardIndex is always set by the loop below.
			randomValue = Random.Range(1, 1001);

			for (int l = 0; l < Probability.Length - 1; l++) {
				if (randomValue > Probability [l] && randomValue <= Probability [l + 1]) {
					rewardIndex = l;
					break;
				}
			}

			// The type bands end on threshold values (200, 300, 440, 580, 720, 860, 1000), so each
			// band owns whole slots. Rolls 1..200 are slots 0 to 5, amounts 100 to 2000, added to
			// Money. A roll of 250 is slot 7, amount 3, in the 201..300 band that adds to Gold.
			if (randomValue > 0 && randomValue <= 200) {
				MSprite.spriteName = RewardSprite [0];
				NameLabel.text = ItemNameText [0];
				NumLabel.text = "x" + RewardNum [rewardIndex];

				GameDataManager.getSaveData().Money+=RewardNum[rewardIndex];
			} else if (randomValue > 200 && randomValue <= 300) {
				MSprite.spriteName = RewardSprite [1];
				NameLabel.text = ItemNameText [1];
				NumLabel.text = "x" + RewardNum [rewardIndex];

				GameDataManager.getSaveData().Gold+=RewardNum[rewardIndex];
			} else if (randomValue > 300 && randomValue <= 440) {
				MSprite.spriteName = RewardSprite [2];
				NameLabel.text = ItemNameText [2];
				NumLabel.text = "x" + RewardNum [rewardIndex];

				// The item count is read, increased by the amount and written back as uint.
				GameDataManager.getSaveData().SetItemNum(0,(uint)RewardNum[rewardIndex]+GameDataManager.getSaveData().GetItemNum(0));
			} else if (randomValue > 440 && randomValue <= 580) {
				MSprite.spriteName = RewardSprite [3];
				NameLabel.text = ItemNameText [3];
				NumLabel.text = "x" + RewardNum [rewardIndex];

				GameDataManager.getSaveData().SetItemNum(1,(uint)RewardNum[rewardIndex]+GameDataManager.getSaveData().GetItemNum(1));
			} else if (randomValue > 580 && randomValue <= 720) {
				MSprite.spriteName = RewardSprite [4];
				NameLabel.text = ItemNameText [4];
				NumLabel.text = "x" + RewardNum [rewardIndex];

				GameDataManager.getSaveData().SetItemNum(2,(uint)RewardNum[rewardIndex]+GameDataManager.getSaveData().GetItemNum(2));
			} else if (randomValue > 720 && randomValue <= 860) {
				MSprite.spriteName = RewardSprite [5];
				NameLabel.text = ItemNameText [5];
				NumLabel.text = "x" + RewardNum [rewardIndex];

				GameDataManager.getSaveData().SetItemNum(3,(uint)RewardNum[rewardIndex]+GameDataManager.getSaveData().GetItemNum(3));
			} else if (randomValue > 860 && randomValue <= 1000) {
				MSprite.spriteName = RewardSprite [6];
				NameLabel.text = ItemNameText [6];
				NumLabel.text = "x" + RewardNum [rewardIndex];

				GameDataManager.getSaveData().SetItemNum(4,(uint)RewardNum[rewardIndex]+GameDataManager.getSaveData().GetItemNum(4));
			}
				Debug.Log (randomValue);
		}
		// A single reward is moved to a fixed spot and given a larger scale target for its tween.
		if (openNum == 1) {
			Item [0].transform.localPosition = new Vector3 (4, 2, 1);
			Item [0].GetComponent<TweenScale> ().to = new Vector3 (1.5f,1.5f,1);		
		}
		// Chests are charged by openNum and saved once after all rolls. Set is not run again; the
		// open buttons simply stay hidden.
		GameDataManager.getSaveData().BoxNum-=openNum;
		GameDataManager.SaveData();
	}
	//关闭当前UI
	void OnClosedBtnClick(GameObject btn)
	{
		// Restores the main UI camera through GameStartUI on the object named "UI Root", then
		// destroys this window.
		GameObject.Find ("UI Root").GetComponent<GameStartUI>().CameraChane ();
		Object.Destroy (gameObject);
	}
    void SetBtnstate(GameObject btn, int Num)
    {
        if (GameDataManager.getSaveData().BoxNum >= Num)
        {
            btn.GetComponent<UISprite>().color = Color.white;
            btn.GetComponent<Collider>().enabled = true;
        }
        else
        {
            btn.GetComponent<UISprite>().color = Color.black;
            btn.GetComponent<Collider>().enabled = false;
        }
    }
    /// <summary>
    /// The five-open needs at least 5 chests and the single open needs 1. Below that, the button is
    /// blackened and its collider turned off so it takes no clicks.
    /// </summary>
    public void Set()
    {
        SetBtnstate(OpenAnyBtn, 5);
        SetBtnstate(OpenonlyBtn, 1);
        BoxMunLabel.text = "x" + GameDataManager.getSaveData().BoxNum;
    }
    void OnOpenadBtnClick(GameObject btn)
    {
        // Shows a pop ad, then leaves the same way as closing, without rolling anything.
        SdkAdPay.Instance.showPopAd(0);
        GameObject.Find("UI Root").GetComponent<GameStartUI>().CameraChane();
        Object.Destroy(gameObject);
    }
}
