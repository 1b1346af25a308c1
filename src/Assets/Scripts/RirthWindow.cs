/*
 * Revive offer shown after death. Back opens the endless result window. Revive asks
 * GameControll.Reborn, and only when that returns true does it count the revive, clear the rush
 * and pause flags and close the window.
 */
using UnityEngine;

public class RirthWindow : MonoBehaviour
{

    public GameObject BackBtn;
    public GameObject ReBirthBtn;

    public UILabel ReBirthLabel;

    private GameControll gameControll;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(BackBtn).onClick = OnBackBtn;
        UIEventListener.Get(ReBirthBtn).onClick = OnReBirthBtn;

        GameObject Root = GameObject.Find("GameControll");
        // If no object named GameControll exists, gameControll stays null and Revive does nothing.
        if (Root)
        {
            gameControll = Root.GetComponent<GameControll>();
        }

        // Revive is disabled when Gold is below the first RebirthNum entry, however many revives
        // have already been used.
        if (GameDataManager.getSaveData().Gold<Global.RebirthNum[0])
        {
            ReBirthBtn.GetComponent<UISprite>().color = Color.black;
            ReBirthBtn.GetComponent<BoxCollider>().enabled = false;
        }
    }

    //***********************************************
    //返回
    void OnBackBtn(GameObject button)
    {
        Time.timeScale = 1;
        PopWindowMgr.instance.ShowEndlessUI();

        Destroy(gameObject);
    }

    //***********************************************
    //复活
    void OnReBirthBtn(GameObject button)
    {
        // Time resumes even when Reborn fails, and in that case the window stays open.
        Time.timeScale = 1;
        if (gameControll != null)
        {
            if(gameControll.Reborn())
            {
                GameDataManager.gameInfo.RebirthNum++;
                GameDataManager.gameInfo.bDeadRush = false;
                GameDataManager.gameInfo.bStartRush = false;
                GameDataManager.gameInfo.isGamePause = false;

                Destroy(gameObject);     
            }
        }
    }
}
