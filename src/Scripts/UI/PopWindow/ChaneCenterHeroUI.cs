/*
 * Fills the hero advancement panel with the current level's stats beside the stats after moving up
 * one grade, and shows the advancement cost. It sets Global.Isgrade, which
 * TakeawayWindow.UpdateTakeaway reads, so this update must run first for that flag to be current.
 * Update then recolours the cost every frame against the saved balances.
 */
using UnityEngine;

public class ChaneCenterHeroUI : MonoBehaviour
{

	public UILabel BeforLevenLabel;

	public UILabel BeforeAtackLabel;

	public UILabel BeforeLifeLabel;

	public UILabel BeforScoreLabel;

	public UILabel AfateLevenLabel;

	public UILabel AfateAtackLabel;

	public UILabel AfateLifeLabel;

	public UILabel AfateScoreLabel;

	public UILabel CostLabel;

	public UILabel IsAdvancedLabel;

	public UISprite CostSprite;

	/// <summary>
	/// Copper cost used by Update; it is set only when the hero's grade is paid in copper.
	/// </summary>
	private int money;

	/// <summary>
	/// Gold cost used by Update; it is set only when needGold is positive.
	/// </summary>
	private int Gold;

	public void UpdateChaneCenterHeroUI (uint heroIndex, uint curLevel)
	{
		HeroLevelData LevelData = HeroLevelData.GetData (heroIndex, curLevel);

		uint grade = GameDataManager.getSaveData ().GetheroGrade (heroIndex);

		HeroInfo info = HeroTypeData.GetHeroInfo (heroIndex, grade);
		BeforLevenLabel.text = LevelData.level.ToString () + "/" + info.maxLevel.ToString ();
		BeforeAtackLabel.text = LevelData.damage.ToString ();
		BeforeLifeLabel.text = LevelData.life.ToString ();
		BeforScoreLabel.text = LevelData.baseScore.ToString ();

		// Advancing needs the hero at the level cap of its current grade, for example 20/20.
		// Anything below the cap clears Isgrade.
		if (LevelData.level < info.maxLevel) {
			IsAdvancedLabel.text = "Insufficient condition";
			IsAdvancedLabel.color = Color.red;
			Global.Isgrade = false;
		} else {
			IsAdvancedLabel.text = "";
			Global.Isgrade = true;
		}

		// The "after" column uses the stats at the current cap level and the next grade's cap. At
		// max grade these labels keep whatever text they already had.
		if (!HeroTypeData.IsMaxGrade (heroIndex, grade)) {
			HeroLevelData nextGradeData = HeroLevelData.GetData (heroIndex, info.maxLevel);

			HeroInfo infonext = HeroTypeData.GetHeroInfo (heroIndex, grade + 1);

			AfateLevenLabel.text = info.maxLevel.ToString () + "/" + infonext.maxLevel.ToString ();
			AfateAtackLabel.text = nextGradeData.damage.ToString ();
			AfateLifeLabel.text = nextGradeData.life.ToString ();
			AfateScoreLabel.text = nextGradeData.baseScore.ToString ();

		}





		// A positive gold price takes priority; otherwise the copper price and icon are shown.
		if (info.needGold > 0) {
			CostSprite.spriteName = "icon_system_gold";
			Gold = info.needGold;

			CostLabel.text = info.needGold.ToString ();

		} else {
			CostSprite.spriteName = "icon_system_copper";
			CostLabel.text = info.needmoney.ToString ();
			money = info.needmoney;

		}
	}

	void Update(){
		// && binds tighter than ||. A cost of 500 against a balance of 300 turns the label red,
		// and a zero cost never does.
		if(GameDataManager.getSaveData().Money < money && money >0 || GameDataManager.getSaveData().Gold < Gold && Gold > 0){//buget not enough
			CostLabel.color = Color.red;
		}
		else{
			CostLabel.color = Color.white;
		}

		
	}
}
