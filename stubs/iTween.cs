// Stand-in for iTween (global namespace): MoveTo, RotateAdd and ShakePosition as components ticking on scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public string type;
	Hashtable args;
	float time, elapsed;
	Vector3 start, end;
	bool loop, begun, finished;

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
		t.loop = t.args["looptype"] != null && t.args["looptype"].ToString().ToLowerInvariant() == "loop";
	}

	float Float(string key, float def) {
		object v = args[key];
		return v == null ? def : Convert.ToSingle(v);
	}

	void Begin() {
		begun = true;
		if (type == "move") {
			start = transform.position;
			end = new Vector3(Float("x", start.x), Float("y", start.y), Float("z", start.z));
			time = args["speed"] != null ? Vector3.Distance(start, end) / Mathf.Max(Float("speed", 1f), 1e-5f) : Float("time", 1f);
		} else {
			// rotateadd and shake: x/y/z is the amount.
			start = type == "rotateadd" ? transform.localEulerAngles : transform.localPosition;
			end = new Vector3(Float("x", 0f), Float("y", 0f), Float("z", 0f));
			time = Float("time", 1f);
		}
	}

	internal override int TickOrder { get { return 2; } }
	internal override void EngineTick(float dt) {
		if (finished || args == null) return;
		elapsed += dt;
		if (!begun) Begin();
		// Progress is linear and keys such as delay or easetype are ignored, whereas iTween eases
		// by default.
		float f = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		if (type == "move") transform.position = start + (end - start) * f;
		else if (type == "rotateadd") transform.localEulerAngles = start + end * f;
		else if (f < 1f) transform.localPosition = start + new Vector3(Range(end.x), Range(end.y), Range(end.z)) * (1f - f);
		else transform.localPosition = start;
		if (f < 1f) return;
		if (loop) {
			if (type == "rotateadd") start = transform.localEulerAngles;
			if (type == "move") transform.position = start;
			elapsed = 0f;
			return;
		}
		finished = true;
		Destroy(this);
		// Any oncompleteparams value is dropped, where iTween passes it along with the message.
		string complete = args["oncomplete"] as string;
		if (complete != null) {
			GameObject to = args["oncompletetarget"] as GameObject;
			if (to == null) to = gameObject;
			to.SendMessage(complete, SendMessageOptions.DontRequireReceiver);
		}
	}
	static float Range(float a) { return a == 0f ? 0f : UnityEngine.Random.Range(-a, a); }
}
