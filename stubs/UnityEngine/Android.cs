// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject (UnityEngine): the activity's ad (silent) and billing (never pays).
namespace UnityEngine {
	public class AndroidJavaObject {
		/// <summary>
		/// Makes no Java object, unlike Unity, which creates one.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args) { }

		public void Call(string methodName, params object[] args) {
			if (methodName == "payForProduct") Engine.nativeMessages.Add(AnswerUnpaid);
			// "showPopAd" and anything else: nothing shown, nothing reported.
		}
		public T GetStatic<T>(string fieldName) {
			if (fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("android.app.Activity");
			return default(T);
		}

		// As UnitySendMessage("<object holding SdkAdPay>", "payCallback", "0").
		static void AnswerUnpaid() {
			foreach (MonoBehaviour mb in Engine.Live())
				if (mb.GetType().Name == "SdkAdPay") { mb.gameObject.SendMessage("payCallback", "0"); return; }
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}
