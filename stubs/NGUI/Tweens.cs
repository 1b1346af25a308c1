// Stand-in for NGUI's tweens (global namespace): UITweener, TweenPosition, TweenScale, TweenRotation, TypewriterEffect.
using System.Collections.Generic;
using UnityEngine;

// Enabling plays from `from` to `to` over duration on real time; at the end it disables itself and runs onFinished.
public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	public Vector3 from;
	public Vector3 to;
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
		EventDelegate.Execute(onFinished);
	}
	public void Sample(float f) { OnUpdate(f, false); }
	protected abstract void OnUpdate(float factor, bool isFinished);

	// Reuses go's tween of type T (adding one if missing) and plays it from `from` to `to`.
	protected static T Begin<T>(GameObject go, float duration, Vector3 from, Vector3 to) where T : UITweener {
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.elapsed = 0f;
		comp.enabled = true;
		comp.from = from;
		comp.to = to;
		return comp;
	}
}

public class TweenPosition : UITweener {
	protected override void OnUpdate(float f, bool isFinished) { transform.localPosition = from + (to - from) * f; }
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin<TweenPosition>(go, duration, go.transform.localPosition, pos); }
}

public class TweenScale : UITweener {
	public TweenScale() { from = Vector3.one; to = Vector3.one; }
	protected override void OnUpdate(float f, bool isFinished) { transform.localScale = from + (to - from) * f; }
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale) { return Begin<TweenScale>(go, duration, go.transform.localScale, scale); }
}

public class TweenRotation : UITweener {
	protected override void OnUpdate(float f, bool isFinished) { transform.localEulerAngles = from + (to - from) * f; }
}

// Types its label's text at charsPerSecond on real time; text set by code while typing (or after a reset) is typed anew.
public class TypewriterEffect : MonoBehaviour {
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
		EventDelegate.Execute(onFinished);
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
