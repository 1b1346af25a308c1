/*
 * Fills the hero stat panel for a given hero and level, with the selected hero's stats, bars,
 * skill text and cost. Each frame it also greys out the strengthen button when the player cannot
 * pay or the hero is at max level.
 */
using UnityEngine;

public class HeroHouseUI : MonoBehaviour 
{
	public UILabel CostLabel,Cost;
	public UISprite CostSprite;
	public UILabel ScoreLabel;
	public UILabel HpLabel;
	public UILabel AttackLabel;
	public UILabel LevelLabel;
	public UIProgressBar Hp;
	public UIProgressBar Attack;
	public UIProgressBar Score;
	public GameObject StrongBtn;
	public UISprite HeadIcon;
	public UILabel HeroName;
	public UILabel Skillname;
	public UILabel SkillIntroduce;
	private HeroLevelData heroLevelData;
	private HeroTypeData heroTypeData;
	private HeroInfo Data;
	private uint level = 1;
	/// <summary>
	/// Placeholders until UpHeroHouseUI sets the real level and cap.
	/// </summary>
	private uint maxLevel = 2;
	void Update()
	{
		// Skips work until UpHeroHouseUI has run at least once.
		if(heroLevelData == null)	return;
		bool bought = GameDataManager.getSaveData().IsHeroActived(heroTypeData.HeroID);
		// Owned heroes are checked against the upgrade cost and others against the buy cost. Both
		// Money and Gold must cover their amounts, even though the label shows only one currency.
		if(GameDataManager.getSaveData().Money < (bought ? heroLevelData.needMoney : heroTypeData.BuyHeroMoney) || GameDataManager.getSaveData().Gold < (bought ? heroLevelData.needGold : heroTypeData.BuyHeroGold) || level >= maxLevel)
		{
			CostLabel.color  = Color.red;
			StrongBtn.GetComponent<UIButton>().enabled = false;
			StrongBtn.GetComponent<UISprite>().color = Color.black;
		}else{
			StrongBtn.GetComponent<UIButton>().enabled = true;
			StrongBtn.GetComponent<UISprite>().color = Color.white;
			CostLabel.color = Color.white;
		}
	}

	/// <summary>
	/// Reads level, type and grade data, then shows each stat as current over max level. For
	/// example, life 300 against 600 at max level gives a bar value of 0.5.
	/// </summary>
	public void UpHeroHouseUI(uint heroId,uint curLevel)
	{
		heroLevelData = HeroLevelData.GetData(heroId,curLevel);
		heroTypeData = HeroTypeData.GetData(heroId);
		uint heroGrade = GameDataManager.getSaveData().GetheroGrade(heroId);
		Data = HeroTypeData.GetHeroInfo(heroId,heroGrade);
		HpLabel.text = heroLevelData.life.ToString();
		AttackLabel.text = heroLevelData.damage.ToString();
		LevelLabel.text = heroLevelData.level.ToString() + "/" + Data.maxLevel.ToString();
		ScoreLabel.text = heroLevelData.baseScore.ToString() + "%";
		HeroLevelData maxheroLevelData = HeroLevelData.GetData(heroId,Data.maxLevel);
		Hp.value = (float)heroLevelData.life /(float)maxheroLevelData.life;
		Attack.value = (float)heroLevelData.damage / (float)maxheroLevelData.damage;
		Score.value = (float)heroLevelData.baseScore / (float)maxheroLevelData.baseScore;
		level = curLevel;
		maxLevel = Data.maxLevel;
		HeadIcon.spriteName = Data.HeadIcon;
		HeroName.text = heroTypeData.HeroName;
		Skillname.text = heroTypeData.SkillName;
		SkillIntroduce.text = heroTypeData.SkillIntroduce;
		if(GameDataManager.getSaveData().IsHeroActived(heroId))
		{
			// The upgrade cost shows copper when it needs money and otherwise gold. The buy cost
			// prefers gold when it is above zero.
			if(heroLevelData.needMoney > 0)
			{
				CostLabel.text = heroLevelData.needMoney.ToString();
				CostSprite.spriteName = "icon_system_copper";
			}else{
				CostLabel.text = heroLevelData.needGold.ToString();
				CostSprite.spriteName = "icon_system_gold";
			}
			Cost.text = "Up Cost";
		}else{
			if(heroTypeData.BuyHeroGold > 0)
			{
				CostLabel.text = heroTypeData.BuyHeroGold.ToString();
				CostSprite.spriteName = "icon_system_gold";
			}else{
				CostLabel.text = heroTypeData.BuyHeroMoney.ToString();
				CostSprite.spriteName = "icon_system_copper";
			}
			Cost.text = "Buy Cost";
		}
	}
}
