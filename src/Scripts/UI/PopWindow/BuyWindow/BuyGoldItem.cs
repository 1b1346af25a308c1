/*
 * Shows one gold pack's amount and price from the tables at Index. A click passes Index to the SDK
 * payment call; this class changes no balance itself.
 */
using UnityEngine;

public class BuyGoldItem : MonoBehaviour {

	public UILabel MoneynumLabel;

	public UILabel Glodnumlabel;

	public GameObject BuyMoneyBtn;

	public int Index;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(BuyMoneyBtn).onClick = OnBuyMoneyOnclick;
		MoneynumLabel.text = GlobalString.BuyGlodnumLabel[Index];
		Glodnumlabel.text = GlobalString.BuyGlodRmbnumLabel[Index];
	}




	void OnBuyMoneyOnclick(GameObject button){
		SdkAdPay.Instance.payForProduct(Index);
	}
}
