/*
 * Derives from GameStartUI and refreshes the start screen's hero panel. It reads the current hero,
 * the grade and that hero's level from save data. It then stores the matching level, type and look
 * data in GameStartUI's static fields and writes the level, fight value, score bonus, name and
 * hero sprite to the panel.
 */
using UnityEngine;

public class StratHeroInfo : GameStartUI{

	public UILabel StratHeroNameLabel;
	public UILabel  StratHeroLevelLabel;
	public UILabel StratHeroFightingLabel;
	public UILabel StratHeroScoreLabel;

	public GameObject StartsHeroSprite;

	// Use this for initialization
	void Start () {
		UpStratHeroInfo ();
	}
	
	public void UpStratHeroInfo(){

		uint CurHero = GameDataManager.getSaveData ().CurHero;
		uint grade = GameDataManager.getSaveData ().heroGrade;
		uint level = GameDataManager.getSaveData ().GetHeroLevel (CurHero);
		GameStartUI.heroLevelData = HeroLevelData.GetData (CurHero, level);
		GameStartUI.heroTypeData = HeroTypeData.GetData (CurHero);
		GameStartUI.Data = HeroTypeData.GetHeroInfo (CurHero, grade);
		this.StratHeroLevelLabel.text = "Lv." + heroLevelData.level.ToString ();
		this.StratHeroFightingLabel.text = heroLevelData.fightValue.ToString ();
		this.StratHeroScoreLabel.text = heroLevelData.baseScore.ToString () + "%";
		this.StratHeroNameLabel.text =  GameStartUI.heroTypeData.HeroName;
		StartsHeroSprite.GetComponent<UISprite> ().spriteName = Data.heroLook;
	}
}
