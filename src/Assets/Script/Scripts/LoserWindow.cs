/*
 * Shows the defeat screen. Start binds the back button and computes the final score. Each Update
 * then counts the score label up toward that score on every updateSpeed-th frame, one digit place
 * at a time. The back handler restores the time scale and the global hero flags before loading the
 * start scene.
 */
using UnityEngine;

public class LoserWindow : MonoBehaviour
{
	public GameObject BackBtn;

	public UILabel SroceLabel;
	public UILabel MoneyLabel;

	bool bShowScoreEnd = false;
	bool bShowMoneyEnd = false;
	bool bShowEnd = false;
	int showScore = 0;
	int showMoney = 0;
	int lastScore = 0;
	public int updateSpeed = 4;
	int modValue = 10;
	int addValue = 1;

	void Start()
	{
		UIEventListener.Get (this.BackBtn).onClick = this.OnBackBtn;
		

		// The final score is the run score raised by heroAddScore percent and truncated to int.
		// For example, score 1000 with heroAddScore 15 gives 1150.
		lastScore = (int)(GameDataManager.gameInfo.score * (1f + GameDataManager.gameInfo.heroAddScore / 100f));
	}

	void OnBackBtn(GameObject button)
	{
		// Time.timeScale persists across scene loads, so it is set back to 1 before leaving.
		Time.timeScale = 1.0f;
		Global.IsHeroinUI = true;
		Global.isHeroCanBullet = true;
		Application.LoadLevel(Global.game_start);
	}
	// Update is called once per frame
	void Update ()
	{
		this.UpdateGameResult ();
	}

	void UpdateGameResult()
	{
		if (bShowEnd) {
			return;
		}

		if (GameDataManager.gameInfo == null) {
			return;
		}

		// With updateSpeed 4, a counting step runs only on frames whose number is divisible by 4.
		if (Time.frameCount % this.updateSpeed != 0) {
			return;
		}

		if (!bShowScoreEnd) {
			if (showScore == lastScore) {
				bShowScoreEnd = true;
				// Resets the place counters to the units digit before the next count starts.
				ResetTickValue();
			} else {
				UpdateShowScore();
				this.SroceLabel.text = showScore.ToString();
			}
		} else if (!bShowMoneyEnd) {
			if (showMoney == showMoney) {
				bShowMoneyEnd = true;
			} else {
				UpdateShowMoney();
				this.MoneyLabel.text = showMoney.ToString();
			}
		}
	}
	
	void UpdateTickValue()
	{
		modValue *= 10;
		addValue *= 10;
	}
	
	void ResetTickValue()
	{
		modValue = 10;
		addValue = 1;	
	}
	
	/// <summary>
	/// Steps the lowest digit place that does not yet match. If showScore already equals lastScore
	/// modulo modValue, the place widens tenfold and nothing is added that step; otherwise addValue
	/// is added. For 1150 the label reads 0, 10, 20 … 50, 150, 1150.
	/// </summary>
	void UpdateShowScore()
	{
		if (showScore % modValue == lastScore % modValue) {
			UpdateTickValue();
		} else {
			showScore += addValue;
		}
	}

	void UpdateShowMoney()
	{
		if (showMoney % modValue == showMoney % modValue) {
			UpdateTickValue();
		} else {
			showMoney += addValue;
		}
	}
}
