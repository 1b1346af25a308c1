/*
 * Shows the saved counts of items 0 to 4 as "x" plus the count. This happens once in Start, so the
 * labels do not change while the window stays open.
 */
using UnityEngine;

public class PackItem : MonoBehaviour {

	public UILabel Item1;

	public UILabel Item2;

	public UILabel Item3;

	public UILabel Item4;

	public UILabel Item5;

	// Use this for initialization
	void Start () {
		Item1.text = "x" + GameDataManager.getSaveData().GetItemNum(0).ToString();
		Item2.text = "x" + GameDataManager.getSaveData().GetItemNum(1).ToString();
		Item3.text = "x" + GameDataManager.getSaveData().GetItemNum(2).ToString();
		Item4.text = "x" + GameDataManager.getSaveData().GetItemNum(3).ToString();
		Item5.text = "x" + GameDataManager.getSaveData().GetItemNum(4).ToString();
	}
}
