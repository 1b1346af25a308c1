// Stand-in for Unity's GameObject (UnityEngine): components, activation, tags, messages and the static finders.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool isPrefab, prefabRoot;
		Transform trans;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool register) {
			this.name = name;
			trans = new Transform();
			trans.gameObject = this;
			components.Add(trans);
			if (register) Engine.Objects.Add(this);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy {
			get {
				if (destroyed) return false;
				for (Transform t = trans; t != null; t = t.parentT) if (!t.gameObject.activeSelfValue) return false;
				return true;
			}
		}
		// Live: not destroyed, not a prefab, active in the hierarchy.
		internal bool Runs { get { return !isPrefab && activeInHierarchy; } }

		public void SetActive(bool value) {
			if (activeSelfValue == value) return;
			bool was = Runs;
			activeSelfValue = value;
			bool now = Runs;
			if (!was && now) Engine.Activated(this);
			else if (was && !now) Engine.Deactivated(this);
		}

		public T GetComponent<T>() {
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return default(T);
		}
		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() {
			List<T> l = new List<T>();
			foreach (Component c in components) if (c is T t && !c.destroyed) l.Add(t);
			return l.ToArray();
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			List<T> l = new List<T>();
			Collect(this, includeInactive, l);
			return l.ToArray();
		}
		static void Collect<T>(GameObject go, bool inactive, List<T> l) {
			if (!inactive && !go.activeSelfValue) return;
			foreach (Component c in go.components) if (c is T t && !c.destroyed) l.Add(t);
			foreach (Transform ch in go.trans.children) Collect(ch.gameObject, inactive, l);
		}
		public T GetComponentInParent<T>() {
			for (Transform t = trans; t != null; t = t.parentT) {
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		// To every script on the object, disabled ones too; an inactive object gets nothing.
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			// The options argument goes unused here, whereas Unity, under RequireReceiver, logs an
			// error when no script on the object has the method.
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !c.destroyed) Messages.Send(mb, methodName, value, true);
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) {
			if (!activeInHierarchy) return;
			SendMessage(methodName, value, options);
			foreach (Transform ch in trans.children.ToArray()) ch.gameObject.BroadcastMessage(methodName, value, options);
		}

		// Active objects only, as in Unity.
		public static GameObject Find(string name) {
			if (name == null) return null;
			// Matches the whole name only, whereas Unity's Find also takes a path of names joined
			// by slashes.
			foreach (GameObject go in Engine.Objects) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) {
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject go in Engine.Objects) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> l = new List<GameObject>();
			foreach (GameObject go in Engine.Objects) if (go.tag == tag && go.activeInHierarchy) l.Add(go);
			return l.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
