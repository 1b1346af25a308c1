// Stand-in for Unity's MonoBehaviour (UnityEngine): script base with coroutines and Invoke on scaled time.
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		// Engine-driven plug-ins (tweens 1 on real time, iTween 2 on scaled time) tick after Update.
		internal virtual int TickOrder { get { return 0; } }
		internal virtual void EngineTick(float dt) { }

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value) {
			IEnumerator e = Messages.CallForEnumerator(this, methodName, value);
			return e == null ? null : Coroutines.Start(this, e, methodName);
		}
		public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(this, routine, null, null); }
		public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, null, routine, null); }
		public void StopCoroutine(string methodName) { Coroutines.Stop(this, null, null, methodName); }
		public void StopAllCoroutines() { Coroutines.StopAll(this); }

		public void Invoke(string methodName, float time) { Invokes.Add(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Invokes.Add(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Invokes.Cancel(this, null); }
		public void CancelInvoke(string methodName) { Invokes.Cancel(this, methodName); }
		public bool IsInvoking() { return Invokes.Has(this, null); }
		public bool IsInvoking(string methodName) { return Invokes.Has(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
