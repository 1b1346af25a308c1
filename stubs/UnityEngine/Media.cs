// Stand-in for Unity's Camera, AudioSource and AudioClip (UnityEngine): no screen, no sound device; state only.
namespace UnityEngine {
	public class Camera : Behaviour {
		public float depth;
		public float orthographicSize = 5f;
		// The live camera tagged "MainCamera", else the first live camera.
		public static Camera main {
			get {
				Camera first = null;
				foreach (GameObject go in Engine.Objects) {
					if (!go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c == null || !c.enabledValue) continue;
					if (go.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		bool playing;
		public bool isPlaying { get { return playing; } }
		// The last clip given to PlayOneShot (nothing is heard).
		public AudioClip lastOneShot;
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip c) { lastOneShot = c; }
	}
}
