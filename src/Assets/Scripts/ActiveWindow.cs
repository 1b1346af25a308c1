/*
 * Shows daily activity progress as a bar and a row of stars, and lets the player claim one star's
 * reward at a time. InitActionWindow lights stars from the saved ActionNum, promotes newly reached
 * stars to state 1 and picks the 1-based Tag of the star to show. OnGetBtn pays that star's
 * reward, marks it state 2 and moves Tag on to the next reached star. Tag is static, so every
 * instance shares it and it keeps its value after the window is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActiveWindow : MonoBehaviour 
{
	/// <summary>
	/// Star sprites in order. Index i needs an ActionNum of at least 20*(i+1), and index Tag-1 is
	/// the star that Tag refers to.
	/// </summary>
	public List<UISprite> StarItem = new List<UISprite>();

	public GameObject BackBtn;
	
	public UISlider ActionProgressBar;
	public GameObject GetBtn;

    public static int Tag;

    ActioneGetData Data;

    public UILabel IsGetLabel;
    public UILabel GetNumLabel;
    public UISprite GetSprite;

    //**************************************
    void Start ()
    {
		UIEventListener.Get (BackBtn).onClick = OnBackBtn;
		UIEventListener.Get (GetBtn).onClick = OnGetBtn;
        InitActionWindow();
	}
    //*********************************************
    //返回
    void OnBackBtn(GameObject button)
    {
        SoundsManager.Instance.PlaySound(Global.TouchBtn);

        // Hands control back to GameStartUI on the UI Root object before the window removes
        // itself.
        GameObject.Find("UI Root").GetComponent<GameStartUI>().CameraChane();

        Destroy(gameObject);
    }
    //*********************************************
    //初始化
    void InitActionWindow()
    {
        // This threshold rises by 20 per star. With ActionNum 45 the bar reads 0.45, stars 0 and 1
        // (thresholds 20 and 40) turn white, and star 2 (threshold 60) stays black.
        int SuccessNum = 20;
        
        ActionProgressBar.value = ((float)GameDataManager.getSaveData().ActionNum) / 100;

		for(int i = 0; i < StarItem.Count; i++)
		{
		    if( GameDataManager.getSaveData().ActionNum < SuccessNum)
			{
				StarItem[i].color = Color.black;
			}
			else
			{
                StarItem[i].color = Color.white;
                // A reached star still at state 0 becomes 1 (reached, not yet claimed). Stars
                // already at 2 are left alone.
                if (GameDataManager.getSaveData().GetActionstate(i) == 0)
                {
                    GameDataManager.getSaveData().SetActionstate(i, 1);
                }
			}
			SuccessNum+=20;
		}

        GameDataManager.SaveData();

        // Tag is one more than the index returned by GetActionFirst. A Tag of 100 is treated as no
        // match, and the fallback lookup is tried instead.
        Tag = GameDataManager.getSaveData().GetActionFirst(1) + 1;
        if (Tag != 100)
        {
            // Pulses the claimable star and previews its first drop as the reward.
            StarItem[Tag - 1].GetComponent<TweenScale>().enabled = true;
            Data = ActioneGetData.GetData((uint)Tag);
            GetNumLabel.text = Data.DropIDNum[0];
            GetSprite.spriteName = Data.DropID[0];
            GetBtn.SetActive(true);
            IsGetLabel.gameObject.SetActive(false);
        }
        else
        {
            // Falls back to GetActionFirst(0) and shows that star's reward with the claim button
            // hidden. If this also yields 100, only the Finish text is shown.
            Tag = GameDataManager.getSaveData().GetActionFirst(0) + 1;
            if (Tag != 100)
            {
                Data = ActioneGetData.GetData((uint)Tag);
                GetNumLabel.text = Data.DropIDNum[0];
                GetSprite.spriteName = Data.DropID[0];
                GetBtn.SetActive(false);
                IsGetLabel.text = "Unfinish";
            }
            else
            {
                IsGetLabel.text = "Finish";
            }
        }
    }
    //*********************************************
    //领取
    void OnGetBtn(GameObject button)
    {
        SoundsManager.Instance.PlaySound(Global.BuyBtn);

        // PromActionNum is lowered only when it holds at least 20, so it never goes negative here.
        if (GameDataManager.getSaveData().PromActionNum >= 20)
        {
            GameDataManager.getSaveData().PromActionNum -= 20;
        }
        // Rewards are fixed per Tag. Tag 5 calls SetBuffNum(4) twice, and Tag 100 or any other
        // value grants nothing.
        switch (Tag)
        {
            case 1: GameDataManager.getSaveData().Money += 300; break;
            case 2: GameDataManager.getSaveData().SetBuffNum(2); break;
            case 3: GameDataManager.getSaveData().Money += 800; break;
            case 4: GameDataManager.getSaveData().Gold += 20; break;
            case 5:
                {
                    GameDataManager.getSaveData().SetBuffNum(4);
                    GameDataManager.getSaveData().SetBuffNum(4);
                    break;
                }
            default:
                break;
        }

        IsGetLabel.gameObject.SetActive(true);
        IsGetLabel.text = "Finish";

        // State 2 marks the star as claimed. Tag 100 has no star entry.
        if (Tag != 100)
        {
            GameDataManager.getSaveData().SetActionstate(Tag - 1, 2);
        }

        GameDataManager.SaveData();

        GetBtn.SetActive(false);
        // Index Tag is the following star. If it is at state 1, Tag advances and the pulse moves
        // to the new star, and the old star's scale resets to 1. Otherwise the current star stops
        // pulsing. Tags above 4 skip this step.
        if (Tag <= 4)
        {
            if (GameDataManager.getSaveData().GetActionstate(Tag) == 1)
            {
                Tag++;
                Data = ActioneGetData.GetData((uint)Tag);
                GetNumLabel.text = Data.DropIDNum[0];
                GetSprite.spriteName = Data.DropID[0];
                GetBtn.SetActive(true);
                IsGetLabel.gameObject.SetActive(false);

                StarItem[Tag - 1].GetComponent<TweenScale>().enabled = true;
                StarItem[Tag-2].GetComponent<TweenScale>().enabled = false;

                StarItem[Tag - 2].transform.localScale = new Vector3(1, 1, 1);
                
            }
            else
            {
                StarItem[Tag - 1].GetComponent<TweenScale>().enabled = false;
                StarItem[Tag - 1].transform.localScale = new Vector3(1, 1, 1);


            }
        }
	}
}
