// Stand-in for NGUI's events (global namespace): EventDelegate, UIButton, UIEventListener, NGUITools.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class EventDelegate {
	public delegate void Callback();
	Callback callback;
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public void Set(Callback call) {
		callback = call;
		target = call == null ? null : call.Target as MonoBehaviour;
		methodName = call == null ? null : call.Method.Name;
	}
	// Does nothing when the callback's object was destroyed.
	public void Execute() {
		if (callback != null) { if (!(callback.Target is Object o) || o != null) callback(); }
		else if (target != null && !string.IsNullOrEmpty(methodName)) target.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
	}
	bool Matches(Callback call) {
		if (callback != null) return callback == call || (callback.Target == call.Target && callback.Method == call.Method);
		return target == (call.Target as MonoBehaviour) && methodName == call.Method.Name;
	}
	// A copy for Instantiate: the target is remapped to its copy.
	internal EventDelegate Copy(Func<object, object> remap) {
		return new EventDelegate { methodName = methodName, target = remap(target) as MonoBehaviour };
	}

	public static void Execute(List<EventDelegate> list) {
		if (list == null) return;
		for (int i = 0; i < list.Count; ) {
			EventDelegate del = list[i];
			if (del != null) {
				try { del.Execute(); } catch (Exception e) { Debug.LogException(e); }
				if (i >= list.Count) break;
				if (list[i] != del) continue;
			}
			i++;
		}
	}
	public static EventDelegate Add(List<EventDelegate> list, Callback callback) {
		if (list == null) return null;
		foreach (EventDelegate d in list) if (d != null && d.Matches(callback)) return d;
		EventDelegate ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}
	public static bool Remove(List<EventDelegate> list, Callback callback) {
		if (list == null) return false;
		for (int i = 0; i < list.Count; i++) if (list[i] != null && list[i].Matches(callback)) { list.RemoveAt(i); return true; }
		return false;
	}
}

// Runs its onClick list on a click (the OnClick message) while enabled; the host refuses a click on an object whose collider is off.
public class UIButton : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick() {
		if (enabled) EventDelegate.Execute(onClick);
	}
}

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	void OnClick() { if (onClick != null) onClick(gameObject); }

	public static UIEventListener Get(GameObject go) {
		UIEventListener l = go.GetComponent<UIEventListener>();
		return l != null ? l : go.AddComponent<UIEventListener>();
	}
}

public static class NGUITools {
	// A copy of prefab as a child of parent, at the parent's origin with scale one.
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null) {
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
		}
		return go;
	}
}
