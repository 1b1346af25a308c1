// Stand-in for Unity's MonoBehaviour (UnityEngine): script base with coroutines and Invoke on scaled time.
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		// Engine-driven plug-ins (tweens 1 on real time, iTween 2 on scaled time) tick after Update.
		internal virtual int TickOrder { get { return 0; } }
		internal virtual void EngineTick(float dt) { }

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value) {
			IEnumerator e = Messages.CallForEnumerator(this, methodName, value);
			return e == null ? null : Coroutines.Start(this, e);
		}

		public void Invoke(string methodName, float time) { Invokes.Add(this, methodName, time); }
		public void CancelInvoke(string methodName) { Invokes.Cancel(this, methodName); }
	}
}
