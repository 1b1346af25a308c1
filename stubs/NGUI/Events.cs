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
	public bool oneShot;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public void Set(Callback call) {
		callback = call;
		target = call == null ? null : call.Target as MonoBehaviour;
		methodName = call == null ? null : call.Method.Name;
	}
	// False when the callback's object was destroyed.
	public bool isValid {
		get {
			if (callback != null) return !(callback.Target is Object o) || o != null;
			return target != null && !string.IsNullOrEmpty(methodName);
		}
	}
	public bool Execute() {
		if (!isValid) return false;
		if (callback != null) callback();
		else target.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
		return true;
	}
	bool Matches(Callback call) {
		if (callback != null) return callback == call || (callback.Target == call.Target && callback.Method == call.Method);
		return target == (call.Target as MonoBehaviour) && methodName == call.Method.Name;
	}
	// A copy for Instantiate: the callback's object is remapped to its copy.
	internal EventDelegate Copy(Func<object, object> remap) {
		EventDelegate d = new EventDelegate { oneShot = oneShot, methodName = methodName, target = remap(target) as MonoBehaviour };
		if (callback != null) d.callback = (Callback)remap(callback);
		return d;
	}

	public static void Execute(List<EventDelegate> list) {
		if (list == null) return;
		for (int i = 0; i < list.Count; ) {
			EventDelegate del = list[i];
			if (del != null) {
				try { del.Execute(); } catch (Exception e) { Debug.LogException(e); }
				if (i >= list.Count) break;
				if (list[i] != del) continue;
				if (del.oneShot) { list.RemoveAt(i); continue; }
			}
			i++;
		}
	}
	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }
	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot) {
		if (list == null) return null;
		foreach (EventDelegate d in list) if (d != null && d.Matches(callback)) return d;
		EventDelegate ed = new EventDelegate(callback) { oneShot = oneShot };
		list.Add(ed);
		return ed;
	}
	public static void Add(List<EventDelegate> list, EventDelegate ev) { if (list != null && !list.Contains(ev)) list.Add(ev); }
	public static void Set(List<EventDelegate> list, Callback callback) {
		if (list == null) return;
		list.Clear();
		list.Add(new EventDelegate(callback));
	}
	public static bool Remove(List<EventDelegate> list, Callback callback) {
		if (list == null) return false;
		for (int i = 0; i < list.Count; i++) if (list[i] != null && list[i].Matches(callback)) { list.RemoveAt(i); return true; }
		return false;
	}
}

// Runs its onClick list on a click (the OnClick message) while enabled.
public class UIButton : MonoBehaviour {
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string normalSprite;

	public bool isEnabled {
		get {
			if (!enabled) return false;
			BoxCollider col = GetComponent<BoxCollider>();
			return col == null || col.enabled;
		}
		set {
			BoxCollider col = GetComponent<BoxCollider>();
			if (col != null) col.enabled = value; else enabled = value;
		}
	}
	void OnClick() {
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); } finally { current = null; }
	}
}

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public VoidDelegate onClick;
	public VoidDelegate onDoubleClick;
	public BoolDelegate onPress;
	public object parameter;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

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
			go.layer = parent.layer;
		}
		return go;
	}
	public static GameObject AddChild(GameObject parent) {
		GameObject go = new GameObject();
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
		}
		return go;
	}
	public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActive(state); }
	public static T AddMissingComponent<T>(GameObject go) where T : Component {
		T c = go.GetComponent<T>();
		return c != null ? c : go.AddComponent<T>();
	}
}
