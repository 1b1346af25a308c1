// Stand-in for NGUI's tweens (global namespace): UITweener, TweenPosition, TweenScale, TweenRotation, TypewriterEffect.
using System.Collections.Generic;
using UnityEngine;

// Enabling plays from `from` to `to` over duration on real time; at the end it disables itself and runs onFinished.
public abstract class UITweener : MonoBehaviour {
	public static UITweener current;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float elapsed;


	void OnEnable() { elapsed = 0f; }
	internal override int TickOrder { get { return 1; } }
	internal override void EngineTick(float dt) {
		elapsed += dt;
		float f = duration > 0f ? elapsed / duration : 1f;
		if (f < 1f) {
			Sample(f);
			return;
		}
		Sample(1f);
		enabled = false;
		UITweener before = current;
		current = this;
		EventDelegate.Execute(onFinished);
		current = before;
	}
	public void Sample(float f) { OnUpdate(f, false); }
	protected abstract void OnUpdate(float factor, bool isFinished);

	// Reuses go's tween of type T (adding one if missing) and plays it.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener {
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.elapsed = 0f;
		comp.enabled = true;
		return comp;
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate(float f, bool isFinished) { transform.localPosition = from + (to - from) * f; }
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) {
		Vector3 cur = go.transform.localPosition;
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = cur;
		comp.to = pos;
		if (duration <= 0f) { comp.Sample(1f); comp.enabled = false; }
		return comp;
	}
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	protected override void OnUpdate(float f, bool isFinished) { transform.localScale = from + (to - from) * f; }
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale) {
		Vector3 cur = go.transform.localScale;
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = cur;
		comp.to = scale;
		if (duration <= 0f) { comp.Sample(1f); comp.enabled = false; }
		return comp;
	}
}

public class TweenRotation : UITweener {
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate(float f, bool isFinished) { transform.localEulerAngles = from + (to - from) * f; }
}

// Types its label's text at charsPerSecond on real time; text set by code while typing (or after a reset) is typed anew.
public class TypewriterEffect : MonoBehaviour {
	public static TypewriterEffect current;
	public int charsPerSecond = 20;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	string full = "";
	string shown;
	float typed;
	bool active;
	bool reset = true;

	public bool isActive { get { return active; } }

	void OnEnable() { reset = true; active = true; }
	public void ResetToBeginning() { reset = true; active = true; }
	void Done() {
		active = false;
		reset = false;
		shown = null;
		TypewriterEffect before = current;
		current = this;
		EventDelegate.Execute(onFinished);
		current = before;
	}
	internal override int TickOrder { get { return 1; } }
	internal override void EngineTick(float dt) {
		if (!active) return;
		UILabel label = GetComponent<UILabel>();
		if (label == null) return;
		if (reset || label.text != shown) {
			reset = false;
			full = label.text ?? "";
			typed = 0f;
		}
		typed += charsPerSecond * dt;
		int n = Mathf.Min(full.Length, (int)(typed + 1e-3f));
		shown = full.Substring(0, n);
		label.text = shown;
		if (n >= full.Length) Done();
	}
}
