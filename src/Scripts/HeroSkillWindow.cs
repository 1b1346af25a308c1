/*
 * Animates the hero skill banner. InitItween sets the current hero's look and skill-name sprites
 * from save data and tweens the hero image and name panel into place over 0.3 s.
 * SkillNameWindowLive and HeroShowLive each wait 1 s and then tween their panel off to the side;
 * the first also hides the background.
 */
using UnityEngine;

public class HeroSkillWindow : MonoBehaviour
{
	public GameObject SkillNameWindow ;
	public GameObject Heroshow;
	public GameObject Bg;
	public UISprite English;
	public UISprite China;

	TweenPosition SkillNameWindowTw;
	TweenPosition HeroshowTw;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SkillNameWindowLive(){
				StartCoroutine (GeneralUtil.DelayToInvokeDo (() => { 
						TweenPosition.Begin (this.SkillNameWindow, 0.3f, new Vector3 (500, 0, 0));
						Bg.SetActive (false);
				}, 1.0f));
		
	}

	public void HeroShowLive(){
		StartCoroutine (GeneralUtil.DelayToInvokeDo (() => { 
			TweenPosition.Begin (this.Heroshow, 0.3f, new Vector3 (-600, 0, 0));
		}, 1.0f));
	}

	public void InitItween(){
		HeroInfo data = HeroTypeData.GetHeroInfo(GameDataManager.getSaveData().CurHero,GameDataManager.getSaveData().heroGrade);
		HeroTypeData heroTypeData = HeroTypeData.GetData (GameDataManager.getSaveData ().CurHero);
		Heroshow.GetComponent<UISprite>().spriteName = data.heroLook;
		English.spriteName = heroTypeData.SkillEnglish;
		China.spriteName = heroTypeData.SkillChina;
		TweenPosition.Begin(Heroshow,0.3f,new Vector3(120,0,0));
		TweenPosition.Begin(SkillNameWindow,0.3f,new Vector3(0,0,0));
	}
}
