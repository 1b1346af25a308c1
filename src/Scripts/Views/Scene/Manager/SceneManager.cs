/*
 * Instantiates one map prefab from sceneList at Start. Normal play uses Global.CurMap as the
 * index. Endless mode uses Random.Range(0, 6), whose upper bound is exclusive, so the list needs
 * at least six entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneManager : MonoBehaviour {

	public List<Object> sceneList;
	private GameObject curScene;
	private uint curSceneId;	

	// Use this for initialization
	void Start () {
		if(!Global.IsEndless){
			curSceneId = Global.CurMap;
			curScene = (GameObject)Instantiate(sceneList[(int)curSceneId]);
		}
		else{
			curSceneId = (uint)Random.Range(0, 6);
			curScene = (GameObject)Instantiate(sceneList[(int)curSceneId]);
		}
	}
	

}
