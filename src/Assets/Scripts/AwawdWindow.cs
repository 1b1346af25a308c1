/*
 * Daily reward window. Claiming pays the day's gold or money reward and marks it taken. It also
 * resets the activity counters and all five action states and items that ActiveWindow reads, so
 * activity progress restarts with each daily claim. Closing opens the first-game guidance or
 * returns to the start screen.
 */
using UnityEngine;

public class AwawdWindow : MonoBehaviour 
{

	public GameObject Okbtn;
    uint DayTime;
    public GameObject ClosedBtn;

	void Start () 
	{
		UIEventListener.Get (Okbtn).onClick = OnOkbtn;
        UIEventListener.Get(ClosedBtn).onClick = OnClosedBtn;

        // Day index used to look up both the reward type and the reward amount in GlobalString.
        DayTime = GameDataManager.getSaveData().GetDayReward();

    }
    //*********************************************
    //点击事件
	void OnOkbtn(GameObject button)
	{
        SoundsManager.Instance.PlaySound(Global.TouchBtn);
        gameObject.BroadcastMessage("SetCurDay", SendMessageOptions.DontRequireReceiver);

        // Type 1 pays Gold and any other type pays Money. Convert.ToInt32 parses the amount text
        // and throws if the text is not a number.
        if (GlobalString.GetType[DayTime] == 1)
        {
            GameDataManager.getSaveData().Gold += System.Convert.ToInt32(GlobalString.NumLabel[DayTime]);
        }
        else
        {
            GameDataManager.getSaveData().Money += System.Convert.ToInt32(GlobalString.NumLabel[DayTime]);
        }

        GameDataManager.getSaveData().SetDayRewardGeted();

        GameDataManager.getSaveData().ActionNum = 0;
        GameDataManager.getSaveData().PromActionNum = 0;
        for (int i = 0; i < 5; i++)
        {
            GameDataManager.getSaveData().SetActionstate(i, 0);
            GameDataManager.getSaveData().SetActionItems(i, 0);
        }

        GameDataManager.SaveData();
        // Greys out and disables the button so the reward cannot be claimed twice from this
        // window.
        Okbtn.GetComponent<UISprite>().color = Color.black;
        Okbtn.GetComponent<BoxCollider>().enabled = false;
        Okbtn.GetComponent<UIButton>().enabled = false;

    }
    //**********************************************
    void OnClosedBtn(GameObject button)
    {
        SoundsManager.Instance.PlaySound(Global.TouchBtn);
        if (GameDataManager.getSaveData().FirstGame == 1)
        {
            PopWindowMgr.instance.ShowGuidanceFirtUI();
        }
        else
        {
            GameObject.Find("UI Root").GetComponent<GameStartUI>().CameraChane();
        }

        Destroy(gameObject);
    }

}
