/*
 * Pause menu opened by GameSceneUI.OnPauseBtn. Resuming unfreezes time and hides the window for
 * reuse. Giving up kills the hero and opens the endless or loss result window.
 */
using UnityEngine;

public class PauseWindow : MonoBehaviour 
{
	public GameObject GoonBtn;
    public GameObject GiveupBtn;
	
	void Start () 
	{
		UIEventListener.Get (GoonBtn).onClick = OnGoonBtn;
        UIEventListener.Get(GiveupBtn).onClick = OnGiveupBtn;
	}

    //***********************************************
    //继续游戏
    void OnGoonBtn(GameObject button)
    {
        Time.timeScale = 1;
        GameDataManager.gameInfo.isGamePause = false;
        // The window is hidden rather than destroyed because GameSceneUI reactivates this same
        // object on the next pause.
        gameObject.SetActive(false);
    }

    //***********************************************
    //放弃游戏
    void OnGiveupBtn(GameObject button)
    {
        Time.timeScale = 1;
        gameObject.SetActive(false);
        if (Hero.Instance != null)
        {
            Hero.Instance.HeroDead();
        }
        if (Global.IsEndless)
        {
            PopWindowMgr.instance.ShowEndlessUI();
        }
        else
        {
            PopWindowMgr.instance.ShowLoserUI();
        }
    }

    public void InitBtn()
    {
        // During the first game, Give up is greyed out and unclickable. Otherwise it is restored,
        // because the same window is reused across pauses.
        if (GameDataManager.getSaveData().FirstGame==1)
        {
            GiveupBtn.GetComponent<UISprite>().color = Color.black;
            GiveupBtn.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            GiveupBtn.GetComponent<UISprite>().color = Color.white;
            GiveupBtn.GetComponent<BoxCollider>().enabled = true;
        }
    }
}
