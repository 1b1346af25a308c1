/*
 * Bridges to the Android activity for ads and payments. Awake fetches the current activity through
 * UnityPlayer only on Android; on other platforms jo stays null and the calls do nothing.
 * payForProduct remembers the amount parsed from the product's label. payCallback adds that amount
 * to saved Gold when the message is "1", and clears it whatever the message is.
 */
using UnityEngine;

public class SdkAdPay : MonoBehaviour
{
	public static SdkAdPay Instance;

	private int curPayValue = 0;

	private bool payInited = false;

	private int adGiveMoney = 0;

	private AndroidJavaClass jc;
	private AndroidJavaObject jo;

	void Awake()
	{
		Instance = this;
		
		if (Application.platform == RuntimePlatform.Android) {
			jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			payInited = true;
		}
	}

	public void showPopAd(int nGiveMoney = 0)
	{
		if (!payInited) {

			return;
		}
		
		if(jo != null)
			{
				adGiveMoney = nGiveMoney;
				
				jo.Call("showPopAd");
			}
	}
	
	public void payForProduct(int payIndex)
	{
		if(jo != null)
			{
				// For "× 9999钻石" the regex returns "9999", so a later successful callback adds
				// 9999 to Gold.
				curPayValue = System.Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(GlobalString.BuyGlodnumLabel[payIndex], "[0-9]+").Value);
				jo.Call("payForProduct", payIndex);
			}
	}

	public void payCallback(string msg)
	{
		if (msg == "1") {
			GameDataManager.getSaveData().Gold += curPayValue;
			GameDataManager.SaveData();
		}
		
		curPayValue = 0;
	}

	public void OnClickedAds(string msg)
	{
		if (msg == "ok") {
			
			// An "ok" message adds one to BoxNum and saves; any other message changes nothing.
			GameDataManager.getSaveData().BoxNum ++;
			GameDataManager.SaveData();
			adGiveMoney = 0;
		}
	}
}
