// Stand-in for the Unity player itself (UnityEngine): the host's Engine API - scenes, prefabs, the frame loop, life cycle.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Engine {
		public static Func<string, bool> SceneBuilder;
		public static string SceneName;
		public static bool Building;
		public static List<GameObject> Objects = new List<GameObject>();
		public static Action<string> Log = Console.WriteLine;

		/// <summary>
		/// Every frame lasts exactly one sixtieth of a second of game time, whereas a Unity frame's
		/// length follows the real clock.
		/// </summary>
		internal const double FrameTime = 1.0 / 60.0;
		internal static double time, fixedTime;
		internal static int frameCount;
		internal static float timeScale = 1f, fixedDeltaTime = 0.02f;
		internal static bool inFrame, inFixed;
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		internal static readonly List<Action> nativeMessages = new List<Action>();
		internal static string pendingLoad;
		internal static AsyncOperation pendingAsync;
		static readonly List<MonoBehaviour> deferredAwake = new List<MonoBehaviour>();
		static readonly List<Object> pendingDestroy = new List<Object>();

		public static void LoadScene(string name) {
			foreach (GameObject go in Objects.ToArray())
				if (go.transform.parent == null) DestroyTree(go, true);
			Objects.RemoveAll(o => o.destroyed);
			pendingDestroy.Clear();
			deferredAwake.Clear();
			Triggers.Clear();
			SceneName = name;
			Debug.Log("load scene " + name);
			bool known;
			Building = true;
			try { known = SceneBuilder != null && SceneBuilder(name); }
			finally { Building = false; }
			if (!known) Log("unknown scene " + name);
			List<MonoBehaviour> awake = new List<MonoBehaviour>(deferredAwake);
			deferredAwake.Clear();
			foreach (MonoBehaviour mb in awake) if (!mb.destroyed && mb.go.Runs) Wake(mb);
		}

		public static void Run(float seconds) {
			int n = (int)Math.Round(seconds * 60.0);
			for (int i = 0; i < n; i++) Step();
		}

		// A touch, as NGUI passes it: after the frame's Starts and FixedUpdate, before its Update, with the Starts of what it makes; what it destroys goes when that frame ends.
		public static void Touch(Action touch) {
			Step(touch);
		}

		public static void Step(Action touch = null) {
			inFrame = true;
			try {
				frameCount++;
				time += FrameTime * timeScale;
				// what the Android side sent during the last frame arrives now, as UnitySendMessage's do
				if (nativeMessages.Count > 0) {
					Action[] msgs = nativeMessages.ToArray();
					nativeMessages.Clear();
					foreach (Action a in msgs) Messages.Guard(a);
				}
				StartAll();
				if (timeScale > 0f) {
					// Fixed steps catch up to the scaled clock with no cap, while Unity stops
					// catching up once a frame passes its maximum allowed timestep.
					while (fixedTime + fixedDeltaTime <= time + 1e-9) {
						fixedTime += fixedDeltaTime;
						inFixed = true;
						try {
							Broadcast("FixedUpdate");
							Triggers.Test();
						} finally { inFixed = false; }
					}
				} else fixedTime = time;
				if (touch != null) {
					StartAll();
					touch();
					StartAll();
				}
				Broadcast("Update");
				Broadcast("LateUpdate");
				Tick(1);
				Tick(2);
				Coroutines.Step();
				Invokes.Step();
				while (pendingDestroy.Count > 0) {
					Object[] list = pendingDestroy.ToArray();
					pendingDestroy.Clear();
					foreach (Object o in list) DestroyOne(o);
				}
				Objects.RemoveAll(o => o.destroyed);
			} finally { inFrame = false; }
			if (pendingAsync != null) {
				AsyncOperation op = pendingAsync;
				// Async progress grows by a tenth a frame up to 0.9 whatever the scene holds,
				// where Unity's reflects the real loading.
				if (op.progressValue < 0.9f) op.progressValue = Math.Min(0.9f, op.progressValue + 0.1f);
				if (op.progressValue >= 0.9f - 1e-4f && op.allowSceneActivation) {
					pendingAsync = null;
					pendingLoad = null;
					LoadScene(op.sceneName);
					op.progressValue = 1f;
					op.done = true;
				}
			}
			if (pendingLoad != null) {
				string name = pendingLoad;
				pendingLoad = null;
				pendingAsync = null;
				LoadScene(name);
			}
		}

		static void Broadcast(string message) {
			foreach (MonoBehaviour mb in Live())
				if (mb.started && mb.enabledValue && !mb.destroyed && mb.go.Runs && Messages.Has(mb.GetType(), message))
					Messages.Send(mb, message, null, false);
		}
		// Starts until none is left: what a Start makes gets its own in the same pass, before the frame is drawn
		static void StartAll() {
			for (bool any = true; any; ) {
				any = false;
				foreach (MonoBehaviour mb in Live())
					if (mb.awoken && !mb.started && mb.enabledValue && !mb.destroyed && mb.go.Runs) {
						mb.started = any = true;
						Messages.Call(mb, "Start");
					}
			}
		}
		static void Tick(int order) {
			float dt = order == 1 ? (float)FrameTime : (float)(FrameTime * timeScale);
			foreach (MonoBehaviour mb in Live())
				if (mb.TickOrder == order && mb.enabledValue && !mb.destroyed && mb.go.Runs) {
					MonoBehaviour t = mb;
					Messages.Guard(() => t.EngineTick(dt));
				}
		}
		// Behaviours of running objects, in creation order of their objects.
		internal static List<MonoBehaviour> Live() {
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (GameObject go in Objects) {
				if (go.destroyed || !go.Runs) continue;
				foreach (Component c in go.components) if (c is MonoBehaviour mb) l.Add(mb);
			}
			return l;
		}

		public static GameObject Prefab(string name) {
			GameObject go = new GameObject(name, false);
			go.isPrefab = true;
			go.prefabRoot = true;
			return go;
		}
		public static void RegisterPrefab(string path, Object prefab) { prefabs[path] = prefab; Resources.Forget(path); }

		public static void Reset() {
			foreach (GameObject go in Objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			Objects.Clear();
			prefabs.Clear();
			Resources.Forget(null);
			nativeMessages.Clear();
			pendingLoad = null;
			pendingAsync = null;
			deferredAwake.Clear();
			pendingDestroy.Clear();
			time = fixedTime = 0;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			inFrame = inFixed = false;
			SceneName = null;
			Building = false;
			Coroutines.Clear();
			Invokes.Clear();
			Triggers.Clear();
			Random.Reset();
			PoolManager.Pools.Clear();
		}

		// ---- life cycle ----
		internal static void Wake(MonoBehaviour mb) {
			if (mb.awoken) return;
			mb.awoken = true;
			Messages.Call(mb, "Awake");
			if (mb.enabledValue && !mb.destroyed && mb.go.Runs) Messages.Call(mb, "OnEnable");
		}
		internal static void Added(Component c) {
			if (c is BoxCollider2D box) Triggers.Register(box);
			if (c is MonoBehaviour mb && c.go.Runs) {
				if (Building) deferredAwake.Add(mb); else Wake(mb);
			}
		}
		internal static void Activated(GameObject go) {
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			CollectRunning(go, l);
			foreach (MonoBehaviour mb in l) {
				if (mb.destroyed || !mb.go.Runs) continue;
				if (!mb.awoken) { if (Building) { if (!deferredAwake.Contains(mb)) deferredAwake.Add(mb); } else Wake(mb); }
				else if (mb.enabledValue) Messages.Call(mb, "OnEnable");
			}
		}
		internal static void Deactivated(GameObject go) {
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			CollectSelfActive(go, l);
			foreach (MonoBehaviour mb in l) {
				Coroutines.StopAll(mb);
				if (mb.awoken && mb.enabledValue && !mb.destroyed) Messages.Call(mb, "OnDisable");
			}
		}
		static void CollectRunning(GameObject go, List<MonoBehaviour> l) {
			if (!go.Runs) return;
			foreach (Component c in go.components) if (c is MonoBehaviour mb) l.Add(mb);
			foreach (Transform t in go.transform.children) CollectRunning(t.gameObject, l);
		}
		static void CollectSelfActive(GameObject go, List<MonoBehaviour> l) {
			foreach (Component c in go.components) if (c is MonoBehaviour mb) l.Add(mb);
			foreach (Transform t in go.transform.children) if (t.gameObject.activeSelf) CollectSelfActive(t.gameObject, l);
		}
		internal static void EnabledChanged(Behaviour b) {
			if (!(b is MonoBehaviour mb) || mb.destroyed || !mb.awoken || !mb.go.Runs) return;
			Messages.Call(mb, mb.enabledValue ? "OnEnable" : "OnDisable");
		}
		internal static void Reparented(GameObject go, bool wasRunning) {
			Transform p = go.transform.parent;
			bool prefab = p != null ? p.gameObject.isPrefab : go.prefabRoot;
			if (prefab != go.isPrefab) SetPrefab(go, prefab);
			bool now = go.Runs;
			if (!wasRunning && now) Activated(go);
			else if (wasRunning && !now) Deactivated(go);
		}
		static void SetPrefab(GameObject go, bool prefab) {
			go.isPrefab = prefab;
			if (prefab) Objects.Remove(go); else if (!go.destroyed) Objects.Add(go);
			foreach (Transform t in go.transform.children) SetPrefab(t.gameObject, prefab);
		}

		// ---- destruction ----
		internal static void Destroy(Object obj) {
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (inFrame) { if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj); }
			else { DestroyOne(obj); Objects.RemoveAll(o => o.destroyed); }
		}
		static void DestroyOne(Object obj) {
			if (obj.destroyed) return;
			GameObject owner = obj is GameObject g ? g : obj is Component c0 ? c0.go : null;
			if (owner != null && owner.isPrefab) { Log("Destroying assets is not permitted to avoid data loss."); return; }
			if (obj is GameObject go) {
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				DestroyTree(go, false);
			} else if (obj is Transform tr) {
				DestroyOne(tr.gameObject);
			} else if (obj is Component c) {
				if (c is MonoBehaviour mb) Ending(mb);
				c.go.components.Remove(c);
				c.destroyed = true;
			} else obj.destroyed = true;
		}
		static void DestroyTree(GameObject go, bool detach) {
			if (go.destroyed) return;
			if (detach && go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) Ending(mb);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform t in go.transform.children.ToArray()) DestroyTree(t.gameObject, false);
		}
		static void Ending(MonoBehaviour mb) {
			if (mb.destroyed || !mb.awoken) return;
			bool runs = mb.go.Runs;
			if (runs && mb.enabledValue) Messages.Call(mb, "OnDisable");
			Messages.Call(mb, "OnDestroy");
		}
	}
}
