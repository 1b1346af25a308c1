/*
 * Offers one copper (Money) pack priced in gold, with both label texts coming from the tables at
 * Index.
 */
using UnityEngine;

public class BuyMoneyItem : MonoBehaviour {

	public UILabel MoneynumLabel;
	
	public UILabel Glodnumlabel;
	
	public GameObject BuyMoneyBtn;
	
	public int Index;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(BuyMoneyBtn).onClick = OnBuyMoneyOnclick;
		MoneynumLabel.text = GlobalString.BuyMoneynumLabel[Index];
		Glodnumlabel.text = GlobalString.BuyMoneyGlodnumLabel[Index];
	}
	
	
	
	
	void OnBuyMoneyOnclick(GameObject button){
		// Money is credited only if UseGold succeeds. The amount is the first run of digits in the
		// label, so "1000 coins" gives 1000. A label without digits makes Convert.ToInt32 throw.
		if(GameDataManager.getSaveData().UseGold(System.Convert.ToInt32(GlobalString.BuyMoneyGlodnumLabel[Index]))){
			GameDataManager.getSaveData().Money += System.Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(GlobalString.BuyMoneynumLabel[Index], "[0-9]+").Value);
			GameDataManager.SaveData();
		}
	}
}
