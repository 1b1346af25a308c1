/*
 * Loads the scene named by the static load_scene in the background and shows a percentage that
 * rises by one point per frame. Activation is allowed once the percentage reaches 100. Callers
 * must set load_scene before this scene starts, as GameLogin does.
 */
using UnityEngine;
using System.Collections;

public class GameLoadings : MonoBehaviour 
{
	public static string load_scene;//场景名称
	private AsyncOperation async;//异步操作
	public UILabel progressbarLabel;//进度数值
	public UILabel PromptLabel;//单字作用

	private int tipNum;//种类

	private float displayProgress;

	void Start () 
	{
		StartCoroutine("loadScene");

		 tipNum = Random.Range(0,GlobalString.loading_tips.Length);
		 PromptLabel.text = GlobalString.loading_tips[tipNum];
	}

	void Update()
	{  
		if(async==null)
		{return ;}

		if(displayProgress<1f)
		{
		// Unity holds the reported progress at 0.9 while activation is blocked, so the second test
		// lets the display keep climbing to 100.
		if(displayProgress<async.progress || async.progress >= 0.9f)
			{
			progressbarLabel.text= (System.Convert.ToInt32(displayProgress*100)).ToString() + "%"; 
			//百分比
			displayProgress+=0.01f;			
			}	
			if(displayProgress>=1f)
			{
				async.allowSceneActivation = true;

			}
		}
	}
	
	// 读取场景，异步加载  
	IEnumerator loadScene()
	{ 
		async =  Application.LoadLevelAsync(load_scene);
		async.allowSceneActivation=false;
		yield return async;
	} 
 

 	}
