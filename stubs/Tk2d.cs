// Stand-in for 2D Toolkit (global namespace): tk2dSprite, tk2dSpriteAnimator and tk2dUIProgressBar keep their state.
using System;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour {
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public int spriteId;
	public string spriteName = "";
	public void SetSprite(string name) { spriteName = name; }
	public void SetSprite(int id) { spriteId = id; }
}

public class tk2dSprite : tk2dBaseSprite { }

[Serializable]
public class tk2dSpriteAnimationClip {
	public string name = "";
	public float fps = 30f;
}

// Play(name) remembers the clip it would be showing.
public class tk2dSpriteAnimator : MonoBehaviour {
	public tk2dSpriteAnimationClip defaultClip = new tk2dSpriteAnimationClip();
	tk2dSpriteAnimationClip currentClip;
	bool playing;

	public tk2dSpriteAnimationClip DefaultClip { get { return defaultClip; } }
	public void Play() { Play(defaultClip); }
	public void Play(string name) { Play(new tk2dSpriteAnimationClip { name = name }); }
	public void Play(tk2dSpriteAnimationClip clip) { currentClip = clip; playing = true; }
	public bool IsPlaying(string name) { return playing && currentClip != null && currentClip.name == name; }
	public void Stop() { playing = false; }
}

public class tk2dUIProgressBar : MonoBehaviour {
	float val;
	public float Value { get { return val; } set { val = Mathf.Clamp01(value); } }
}
