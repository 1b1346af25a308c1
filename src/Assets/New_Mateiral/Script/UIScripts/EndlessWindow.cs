/*
 * Shows the end-of-run result for endless mode. Start finalises the score with hero and buff
 * bonuses, derives money, saves the result and picks a grade. Update then counts up the score,
 * then the money, then (on a new record) the max score, one step every few frames. Opening the box
 * speeds up the count and, after a second, draws grade-based item rewards. The back button credits
 * money and Gold and returns to the start scene. The count-up shares modValue and addValue, which
 * are reset between figures.
 */
using UnityEngine;
using System.Collections.Generic;
public class EndlessWindow : MonoBehaviour {
	public UILabel MaxScore;
	public UILabel SroceLabel;
	public UILabel GlodLabel;
	public UILabel MoneyLabel;
	public GameObject NewScore;
	public UISprite Srar;
	public GameObject FootSprite;
	public GameObject Box;
	public GameObject OpenBtn;
	public GameObject BackBtn;
	public UILabel NothingLabel;
	public List<GameObject> Item=new List<GameObject>();
	public List<UILabel> ItemName = new List<UILabel>();
	public List<UILabel> ItemMun = new List<UILabel>();
	public List<UISprite> Itemsprite = new List<UISprite>();

	bool bShowScoreEnd;
	bool bShowMoneyEnd;
	bool bShowMaxScoreEnd;
	bool bShowEnd;

	int showScore;
	int showMaxScore;
	int showMoney;

	int lastScore;
	int lastMoney;
	int lastMaxScore;
	int scoreGrade;

	// 加速值
	public int updateSpeed = 3;                         
	int modValue = 10;                          
	int addValue = 1;                           

	void Start () {
		UIEventListener.Get (OpenBtn).onClick = OnOpenBtn;
		UIEventListener.Get (BackBtn).onClick = OnBackBtn;
		// The hero bonus is a percent: a score of 1000 with heroAddScore 20 gives 1200.
		lastScore = (int)(GameDataManager.gameInfo.score * (1 + GameDataManager.gameInfo.heroAddScore / 100.0f));
		if (GameDataManager.gameInfo.bScoreAdd) {
			// The buff flag is cleared so the buff is applied only once. The final value is
			// written back to gameInfo.score, which ScoreGrades then reads.
			lastScore += (int)(lastScore * Global.BuffAddScore);
			GameDataManager.gameInfo.bScoreAdd = false;
		}
		GameDataManager.gameInfo.score=lastScore;
		lastMaxScore = lastScore;
		lastMoney = (int)(lastScore * Global.Moneyamend);

		// SaveGameResult's return value decides whether the max-score count runs; when it is
		// false, the stored high score is shown as is.
		bShowMaxScoreEnd = GameDataManager.SaveGameResult ();
		if (!bShowMaxScoreEnd) {
			MaxScore.text = GameDataManager.getSaveData().HighScore.ToString ();
		}
		ScoreGrades ();
		GlodLabel.text = "x"+GameDataManager.gameInfo.BossDeadNum;
	}

	void Update () {
		UpdateGameResult ();
	}

	void OnOpenBtn(GameObject button)
	{
		SoundsManager.Instance.PlaySound (Global.TouchBtn);
		Box.GetComponent<TweenRotation> ().enabled = false;//停止晃动箱子
		Box.GetComponent<TweenScale> ().enabled = true;//开箱子动画
		// From here on, the count-up ticks every frame instead of every updateSpeed frames.
		updateSpeed = 1;
		Invoke ("GetItem", 1f);//根据等级显示奖励物品
    }

	void OnBackBtn(GameObject button)
	{
		GameDataManager.getSaveData().Money+=lastMoney;
		GameDataManager.getSaveData().Gold+=GameDataManager.gameInfo.BossDeadNum;
		Global.IsHeroinUI=true;
		Global.isHeroCanBullet=true;

		// When action item 1's count is below Global.ActionItemNum[1], SetActionItems(1,1) is
		// called and both ActionNum and PromActionNum gain 5.
		if(GameDataManager.getSaveData().GetActionItems(1)<Global.ActionItemNum[1])
		{
			GameDataManager.getSaveData().SetActionItems(1,1);
			GameDataManager.getSaveData().ActionNum+=5;
			GameDataManager.getSaveData().PromActionNum+=5;
		}
		GameDataManager.SaveData ();
		Application.LoadLevel (Global.game_start);

    }

	/// <summary>
	/// Moves to the next digit: the step and the modulus grow tenfold together.
	/// </summary>
	void UpdateTickValue()
	{
		modValue *= 10;
		addValue *= 10;
	}

	// 重置加速值
	void ResetTickValue()
	{
		modValue = 10;
		addValue = 1;
	}

	void UpdateShowScore()
	{
		// Fills one digit at a time from the right. Counting from 0 toward 1234, it adds +1 four
		// times to reach 4, then +10 three times to 34, then +100 twice to 234, then +1000 once. A
		// tick where the digits already match only widens the step.
		if (showScore % modValue == lastScore % modValue) {
			UpdateTickValue ();
		} else {
			showScore += addValue;
		}
	}
	void UpdateMaxScore()
	{
		if (showMaxScore  % modValue == lastMaxScore % modValue) {
			UpdateTickValue ();
		} else {
			showMaxScore += addValue;
		}
	}

	void UpdateShowMoney()
	{
		if (showMoney % modValue == lastMoney % modValue) {
			UpdateTickValue ();
		} else {
			showMoney += addValue;
		}
	}

	//开箱子动画结束后执行
	public void ChaneSprite()
	{
		// Runs when the open tween ends. The box and foot are hidden at 0.5 s, after the
		// scale-back, and the open and back buttons are swapped at 0.8 s.
		Box.GetComponent<UISprite>().spriteName = "Icon_Item_010_01";
		TweenScale.Begin (Box, 0.5f, new Vector3(1,1,1));
		StartCoroutine(GeneralUtil.DelayToInvokeDo (() => {
			Box.SetActive (false);
			FootSprite.SetActive (false);
		}, 0.5f));
		StartCoroutine(GeneralUtil.DelayToInvokeDo (() => {
			OpenBtn.SetActive (false);
			BackBtn.SetActive (true);
		}, 0.8f));
	}

	//每间隔updateSpeed帧改变这两个数值
	void UpdateGameResult()//刷新数值显示
	{
		//show Score

		if (bShowEnd) {
			return;
		}
		if (GameDataManager.gameInfo == null) {
			return;
		}
		//每updateSpeed帧执行一次
		if (Time.frameCount % updateSpeed != 0) {
			return;
		}
		// Only one figure advances per tick, in the order score, money, max score. Each one's
		// finish resets the step for the next.
		if (!bShowScoreEnd) {
			if (showScore == lastScore) {
				bShowScoreEnd = true;
				ResetTickValue ();
			} else {
				UpdateShowScore ();
				SroceLabel.text = showScore.ToString ();
			}
		} else if (!bShowMoneyEnd) {
			if (showMoney == lastMoney) {
				bShowMoneyEnd = true;
				ResetTickValue ();
			} else {
				UpdateShowMoney ();
				MoneyLabel.text = showMoney.ToString ();
			}
		} else if (bShowMaxScoreEnd) {
			if (showMaxScore == lastMaxScore) {
				bShowMaxScoreEnd = false;
				ResetTickValue ();
			} else {
				NewScore.SetActive (true);
				UpdateMaxScore ();
				MaxScore.text = showMaxScore.ToString ();
			}
		}
	}
	void ScoreGrades()//根据分数等级显示评价图片
	{
		// scoreGrade ends as one plus the last index whose threshold the score exceeds. With
		// ascending thresholds, beating entries 0 and 1 only gives 2, and beating none gives 0.
		// This means scoreGradeFlags needs Length+1 entries.
		for (int i = 0; i < Global.scoreGrades.Length; i++) {
			if(GameDataManager.gameInfo.score>Global.scoreGrades[i])
			{
				scoreGrade=i+1;
			}
		}
		Srar.spriteName=Global.scoreGradeFlags[scoreGrade];
		Srar.gameObject.SetActive(true);
	}
	void GetItem()
	{
		int itemIndex; int itemNum;int drawnItems=0;
		if (scoreGrade == 0) {
			NothingLabel.gameObject.SetActive (true);
		}
		for(int i=0;i<scoreGrade;i++)
		{
			// The bit mask drawnItems holds the indices already drawn, so each of the scoreGrade
			// picks is a distinct index from 0 to 4.
			do{itemIndex=Random.Range(0,5);}
			while ((drawnItems & (1 << itemIndex)) != 0);
			drawnItems|=1 << itemIndex;
			// The amount range includes MaxGetItem because of the +1.
			itemNum=Random.Range(Global.MinGetItem[scoreGrade],Global.MaxGetItem[scoreGrade]+1);
			// Only the first three draws are shown and added to the save; the item id looked up is
			// the index plus 1000.
			if (i < 3) {
				Itemsprite [i].spriteName = ItemTypeData.GetItem ((uint)(itemIndex+1000)).icon;
				ItemName [i].text = ItemTypeData.GetItem ((uint)(itemIndex+1000)).name;
				ItemMun [i].text ="x"+itemNum;
				GameDataManager.getSaveData ().SetItemNum (itemIndex, (uint)itemNum + GameDataManager.getSaveData ().GetItemNum (itemIndex));
				GameDataManager.SaveData ();
				Item [i].SetActive (true);
			}
		}
	}
}
