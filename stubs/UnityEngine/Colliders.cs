// Stand-in for Unity's colliders and 2D trigger physics (UnityEngine): axis-aligned BoxCollider2D overlap tests.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }
	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;
		public Vector2 center;
	}

	internal static class Triggers {
		static readonly List<BoxCollider2D> all = new List<BoxCollider2D>();
		static Dictionary<long, KeyValuePair<BoxCollider2D, BoxCollider2D>> touching = new Dictionary<long, KeyValuePair<BoxCollider2D, BoxCollider2D>>();
		static readonly Dictionary<Type, bool> listens = new Dictionary<Type, bool>();

		internal static void Register(BoxCollider2D c) { all.Add(c); }
		internal static void Clear() { all.Clear(); touching.Clear(); }

		static bool Listens(GameObject go) {
			foreach (Component c in go.components) {
				if (!(c is MonoBehaviour)) continue;
				Type t = c.GetType();
				bool b;
				if (!listens.TryGetValue(t, out b)) {
					b = Messages.Has(t, "OnTriggerEnter2D") || Messages.Has(t, "OnTriggerStay2D") || Messages.Has(t, "OnTriggerExit2D");
					listens[t] = b;
				}
				if (b) return true;
			}
			return false;
		}

		// One fixed step: Enter for pairs that begin to overlap, Stay for pairs that go on, Exit for pairs that part.
		internal static void Test() {
			all.RemoveAll(c => c.destroyed);
			int n = 0;
			BoxCollider2D[] cols = new BoxCollider2D[all.Count];
			float[] box = new float[all.Count * 4];
			bool[] hear = new bool[all.Count];
			foreach (BoxCollider2D c in all) {
				if (!c.enabledValue || !c.go.Runs) continue;
				Transform t = c.go.transform;
				// Boxes ignore rotation and take their place only from position and lossy scale,
				// whereas Unity's BoxCollider2D turns with its transform.
				Vector3 p = t.position, s = t.lossyScale;
				box[n * 4] = p.x + c.center.x * s.x;
				box[n * 4 + 1] = p.y + c.center.y * s.y;
				box[n * 4 + 2] = Math.Abs(c.size.x * s.x) / 2f;
				box[n * 4 + 3] = Math.Abs(c.size.y * s.y) / 2f;
				hear[n] = Listens(c.go);
				cols[n++] = c;
			}
			Dictionary<long, KeyValuePair<BoxCollider2D, BoxCollider2D>> now = new Dictionary<long, KeyValuePair<BoxCollider2D, BoxCollider2D>>();
			List<KeyValuePair<BoxCollider2D, BoxCollider2D>> enter = new List<KeyValuePair<BoxCollider2D, BoxCollider2D>>();
			List<KeyValuePair<BoxCollider2D, BoxCollider2D>> stay = new List<KeyValuePair<BoxCollider2D, BoxCollider2D>>();
			for (int i = 0; i < n; i++) {
				for (int j = i + 1; j < n; j++) {
					// Any two overlapping boxes get trigger messages here, with no isTrigger flag
					// and no Rigidbody2D needed, unlike Unity, where a pair needs a trigger
					// collider and a body.
					if (!hear[i] && !hear[j]) continue;
					if (cols[i].go == (object)cols[j].go) continue;
					if (Math.Abs(box[i * 4] - box[j * 4]) >= box[i * 4 + 2] + box[j * 4 + 2]) continue;
					if (Math.Abs(box[i * 4 + 1] - box[j * 4 + 1]) >= box[i * 4 + 3] + box[j * 4 + 3]) continue;
					BoxCollider2D a = cols[i], b = cols[j];
					if (a.id > b.id) { BoxCollider2D x = a; a = b; b = x; }
					long key = ((long)a.id << 32) | (uint)b.id;
					KeyValuePair<BoxCollider2D, BoxCollider2D> pair = new KeyValuePair<BoxCollider2D, BoxCollider2D>(a, b);
					now[key] = pair;
					if (touching.ContainsKey(key)) stay.Add(pair); else enter.Add(pair);
				}
			}
			List<KeyValuePair<BoxCollider2D, BoxCollider2D>> exit = new List<KeyValuePair<BoxCollider2D, BoxCollider2D>>();
			foreach (KeyValuePair<long, KeyValuePair<BoxCollider2D, BoxCollider2D>> kv in touching)
				if (!now.ContainsKey(kv.Key)) exit.Add(kv.Value);
			touching = now;
			foreach (var p in enter) Send(p, "OnTriggerEnter2D");
			foreach (var p in stay) Send(p, "OnTriggerStay2D");
			foreach (var p in exit) Send(p, "OnTriggerExit2D");
		}
		static void Send(KeyValuePair<BoxCollider2D, BoxCollider2D> p, string message) {
			if (!p.Key.destroyed && !p.Value.destroyed) p.Key.go.SendMessage(message, p.Value, SendMessageOptions.DontRequireReceiver);
			if (!p.Key.destroyed && !p.Value.destroyed) p.Value.go.SendMessage(message, p.Key, SendMessageOptions.DontRequireReceiver);
		}
	}
}
