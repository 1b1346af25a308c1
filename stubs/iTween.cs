// Stand-in for iTween (global namespace): MoveTo, RotateAdd and ShakePosition as components ticking on scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public string type;
	Hashtable args;
	float time, delay, elapsed;
	Vector3 start, end;
	bool loop, pingPong, local, begun, finished;

	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	// Moves to the x/y/z given (others kept) over "time" or at "speed" units a second.
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, "rotateadd"); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, "shake"); }

	static void Launch(GameObject target, Hashtable args, string type) {
		if (target == null) return;
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.type == type && !old.finished) { old.finished = true; Destroy(old); }
		iTween t = target.AddComponent<iTween>();
		t.type = type;
		t.args = new Hashtable(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args) t.args[e.Key.ToString()] = e.Value;
		t.delay = t.Float("delay", 0f);
		string lt = t.args["looptype"] == null ? "none" : t.args["looptype"].ToString().ToLowerInvariant();
		t.loop = lt == "loop";
		t.pingPong = lt == "pingpong";
		t.local = t.args["islocal"] is bool b && b;
	}

	float Float(string key, float def) {
		object v = args[key];
		return v == null ? def : Convert.ToSingle(v);
	}
	Vector3 Current { get { return local ? transform.localPosition : transform.position; } set { if (local) transform.localPosition = value; else transform.position = value; } }

	void Begin() {
		begun = true;
		if (type == "move") {
			start = Current;
			end = args["position"] is Vector3 p ? p : args["position"] is Transform tp ? tp.position : start;
			end = new Vector3(Float("x", end.x), Float("y", end.y), Float("z", end.z));
			time = args["speed"] != null ? Vector3.Distance(start, end) / Mathf.Max(Float("speed", 1f), 1e-5f) : Float("time", 1f);
		} else if (type == "rotateadd") {
			start = transform.localEulerAngles;
			Vector3 amount = args["amount"] is Vector3 a ? a : Vector3.zero;
			end = new Vector3(Float("x", amount.x), Float("y", amount.y), Float("z", amount.z));
			time = Float("time", 1f);
		} else {
			start = transform.localPosition;
			Vector3 amount = args["amount"] is Vector3 a ? a : Vector3.zero;
			end = new Vector3(Float("x", amount.x), Float("y", amount.y), Float("z", amount.z));
			time = Float("time", 1f);
		}
	}

	internal override int TickOrder { get { return 2; } }
	internal override void EngineTick(float dt) {
		if (finished || args == null) return;
		elapsed += dt;
		if (elapsed < delay) return;
		if (!begun) Begin();
		float t = elapsed - delay;
		float f = time > 0f ? Mathf.Clamp01(t / time) : 1f;
		float p = pingPong ? (Mathf.Floor(t / Mathf.Max(time, 1e-5f)) % 2f == 1f ? 1f - f : f) : f;
		if (type == "move") Current = start + (end - start) * p;
		else if (type == "rotateadd") transform.localEulerAngles = start + end * p;
		else if (f < 1f) transform.localPosition = start + new Vector3(Range(end.x), Range(end.y), Range(end.z)) * (1f - f);
		else transform.localPosition = start;
		if (f < 1f) return;
		if (loop || pingPong) {
			if (loop && type == "rotateadd") start = transform.localEulerAngles;
			if (loop && type == "move") Current = start;
			elapsed = delay;
			return;
		}
		finished = true;
		Destroy(this);
		string complete = args["oncomplete"] as string;
		if (complete != null) {
			GameObject to = args["oncompletetarget"] as GameObject;
			if (to == null) to = gameObject;
			to.SendMessage(complete, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		}
	}
	static float Range(float a) { return a == 0f ? 0f : UnityEngine.Random.Range(-a, a); }
}
