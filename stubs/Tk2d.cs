// Stand-in for 2D Toolkit (global namespace): tk2dSprite, tk2dSpriteAnimator and tk2dUIProgressBar keep their state.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
}

[Serializable]
public class tk2dSpriteAnimationClip {
	public string name = "";
}

// Play(name) shows nothing: no frames are drawn.
public class tk2dSpriteAnimator : MonoBehaviour {
	public tk2dSpriteAnimationClip defaultClip = new tk2dSpriteAnimationClip();

	public tk2dSpriteAnimationClip DefaultClip { get { return defaultClip; } }
	public void Play(string name) { }
}

public class tk2dUIProgressBar : MonoBehaviour {
	float val;
	public float Value { get { return val; } set { val = Mathf.Clamp01(value); } }
}
