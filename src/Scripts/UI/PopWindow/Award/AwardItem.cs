/*
 * Shows one daily reward slot from the per-index string tables and the saved claim flag. Slots
 * below the saved day index are then shown as received, darkened, and have their flag hidden,
 * which overrides the flag set just before.
 */
using UnityEngine;

public class AwardItem : MonoBehaviour {

	public UILabel DayLabel;

	public GameObject GetSprite;

	public UISprite ItemBg;
	
	public UILabel NumLabel;
	
	public int index ;

	public GameObject getFlag;

	private bool bHadGet;

	// Use this for initialization
	void Start () {
		DayLabel.text = GlobalString.DayLabel[index];
		NumLabel.text = "x" + GlobalString.NumLabel[index];
		GetSprite.GetComponent<UISprite>().spriteName = GlobalString.GetSprite[index];
		setGetFlag(GameDataManager.getSaveData().GetDayRewardState(index));

		if (GameDataManager.getSaveData().getDayIndex > index)
		{
			NumLabel.text = "Received";
			ItemBg.GetComponent<UISprite>().color = Color.black;
			getFlag.SetActive(false);
		}
	}

	public void setGetFlag( bool tbHadGet)
	{
			bHadGet = tbHadGet;

			getFlag.SetActive(bHadGet);
	}
	public void SetCurDay(){
		// Only the slot whose index equals the saved day index is darkened.
		if (GameDataManager.getSaveData().getDayIndex == index)
		{
			ItemBg.GetComponent<UISprite>().color = Color.black;
		}
	}
}
