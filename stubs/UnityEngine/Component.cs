// Stand-in for Unity's Component and Behaviour (UnityEngine): what sits on a GameObject; Behaviour adds enabled.
using System;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it."); return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

		public void SendMessage(string m, SendMessageOptions o) { go.SendMessage(m, o); }
	}

	// Unity throws it when a script reaches a destroyed object through a reference it kept.
	public class MissingReferenceException : Exception {
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Behaviour : Component {
		internal bool enabledValue = true;
		public bool enabled {
			get { return enabledValue; }
			set {
				if (enabledValue == value) return;
				enabledValue = value;
				Engine.EnabledChanged(this);
			}
		}
	}
}
