// Stand-in for Unity's Camera, AudioSource and AudioClip (UnityEngine): no screen, no sound device; state only.
namespace UnityEngine {
	public class Camera : Behaviour {
		public float depth;
		public float orthographicSize = 5f;
		public bool orthographic = true;
		public Color backgroundColor = Color.black;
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
		public Vector3 WorldToScreenPoint(Vector3 p) {
			float unit = Screen.height / (2f * orthographicSize);
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * unit + Screen.width / 2f, (p.y - c.y) * unit + Screen.height / 2f, p.z - c.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float unit = Screen.height / (2f * orthographicSize);
			Vector3 c = transform.position;
			return new Vector3((p.x - Screen.width / 2f) / unit + c.x, (p.y - Screen.height / 2f) / unit + c.y, p.z + c.z);
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool mute;
		public bool playOnAwake = true;
		bool playing;
		public bool isPlaying { get { return playing; } }
		// The last clip given to PlayOneShot (nothing is heard).
		public AudioClip lastOneShot;
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip c) { lastOneShot = c; }
		public void PlayOneShot(AudioClip c, float volumeScale) { lastOneShot = c; }
	}
}
