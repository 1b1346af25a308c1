/*
 * Runs the login screen. On a first game it shows the intro and hides the hero and start label;
 * otherwise it shows the hero view at once. The counter i records whether the hero view is up: a
 * tap while it is 0 speeds up the typewriter text, and any later tap loads the start scene through
 * the loading scene.
 */
using UnityEngine;

public class GameLogin : MonoBehaviour {

	int i;
	public GameObject Label;
	public GameObject Herosprite;
	public GameObject StartLabel;
	public GameObject Introuce;
	// Use this for initialization
	void Start () {
		GameDataManager.Init();

		if(GameDataManager.getSaveData().FirstGame==1)
		{
			//刚开始介绍 //
			Introuce.SetActive(true);

			Herosprite.SetActive(false);
			StartLabel.SetActive(false);
		}
		else
		{
			Introuce.SetActive(false);
			//取消特效侧跳 //
			Herosprite.GetComponent<TweenScale>().enabled=false;
			Herosprite.transform.localScale=new Vector3(1,1,1);

			Herosprite.SetActive(true);
			
			
			StartLabel.SetActive(true);

			//显示证明已经切换图片
			i++;

		}
	}
	
	//点击图片才跳转 //
	void OnTap(TapGesture gesture)
	{

		if(i==0)
		{
			Label.GetComponent<TypewriterEffect>().charsPerSecond=200;
			}
			else
			{
				GameLoadings.load_scene=Global.game_start;		
				Application.LoadLevel(Global.game_loading);	
					
			}
	}

	public void ComeOut()
	{
			// The swap to the hero view is handed to GeneralUtil.DelayToInvokeDo with a delay
			// argument of 2. Until it runs, i stays 0 and taps only speed up the text.
			StartCoroutine(GeneralUtil.DelayToInvokeDo(
		   ()=>{
			Introuce.SetActive(false);
			Herosprite.SetActive(true);
			StartLabel.SetActive(true);
			//替换图片 //
			 i++;
		},2)
		);
	}
	}
