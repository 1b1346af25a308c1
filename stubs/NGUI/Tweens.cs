// Stand-in for NGUI's tweens (global namespace): UITweener, TweenPosition, TweenScale, TweenRotation, TypewriterEffect.
using System.Collections.Generic;
using UnityEngine;

// Enabling plays from `from` to `to` over duration on real time; at the end it disables itself and runs onFinished.
public abstract class UITweener : MonoBehaviour {
	public enum Style { Once, Loop, PingPong }
	public static UITweener current;
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float elapsed;
	float factor;
	bool forward = true;


	void OnEnable() { elapsed = 0f; }
	internal override int TickOrder { get { return 1; } }
	internal override void EngineTick(float dt) {
		elapsed += ignoreTimeScale ? dt : dt * Time.timeScale;
		float t = elapsed - delay;
		if (t < 0f) return;
		float f = duration > 0f ? t / duration : 1f;
		if (f < 1f || style != Style.Once) {
			if (style == Style.Loop) f -= Mathf.Floor(f);
			else if (style == Style.PingPong) { f %= 2f; if (f > 1f) f = 2f - f; }
			factor = forward ? f : 1f - f;
			Sample(factor);
			return;
		}
		factor = forward ? 1f : 0f;
		Sample(factor);
		enabled = false;
		UITweener before = current;
		current = this;
		EventDelegate.Execute(onFinished);
		current = before;
	}
	public void Sample(float f) { OnUpdate(f, false); }
	protected abstract void OnUpdate(float factor, bool isFinished);

	public void ResetToBeginning() { elapsed = 0f; factor = forward ? 0f : 1f; Sample(factor); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void Play(bool playForward) {
		forward = playForward;
		elapsed = 0f;
		enabled = true;
	}
	public void Play() { Play(true); }

	// Reuses go's tween of type T (adding one if missing) and plays it.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener {
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.style = Style.Once;
		comp.duration = duration;
		comp.forward = true;
		comp.elapsed = 0f;
		comp.factor = 0f;
		comp.enabled = true;
		return comp;
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;
	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }
	protected override void OnUpdate(float f, bool isFinished) { value = from + (to - from) * f; }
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
	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
	protected override void OnUpdate(float f, bool isFinished) { value = from + (to - from) * f; }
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
	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot) {
		Vector3 cur = go.transform.localEulerAngles;
		TweenRotation comp = Begin<TweenRotation>(go, duration);
		comp.from = cur;
		comp.to = rot.eulerAngles;
		if (duration <= 0f) { comp.Sample(1f); comp.enabled = false; }
		return comp;
	}
}

// Types its label's text at charsPerSecond on real time; text set by code while typing (or after a reset) is typed anew.
public class TypewriterEffect : MonoBehaviour {
	public static TypewriterEffect current;
	public int charsPerSecond = 20;
	public float fadeInTime;
	public float delayOnPeriod;
	public float delayOnNewLine;
	public bool keepFullDimensions;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	string full = "";
	string shown;
	float typed;
	bool active;
	bool reset = true;

	public bool isActive { get { return active; } }

	void OnEnable() { reset = true; active = true; }
	public void ResetToBeginning() { reset = true; active = true; }
	public void Finish() {
		UILabel label = GetComponent<UILabel>();
		if (!active || label == null) return;
		if (!reset && label.text == shown) label.text = full;
		Done();
	}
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
