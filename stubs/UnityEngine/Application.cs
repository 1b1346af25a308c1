// Stand-in for Unity's Application, AsyncOperation and RuntimePlatform (UnityEngine): scene loads go through Engine.
using System;
using System.IO;

namespace UnityEngine {
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public static class Application {
		/// <summary>
		/// Always Android here, unlike Unity, which reports the platform the game actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int targetFrameRate = -1;
		public static string persistentDataPath {
			get {
				string p = Environment.GetEnvironmentVariable("GAME_DATA");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "game-data");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		// Marks the load; it runs when the current frame ends.
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }
		public static AsyncOperation LoadLevelAsync(string name) {
			AsyncOperation op = new AsyncOperation { sceneName = name };
			Engine.pendingAsync = op;
			return op;
		}
	}

	public class AsyncOperation : YieldInstruction {
		internal string sceneName;
		internal float progressValue;
		internal bool done;
		public bool allowSceneActivation = true;
		public float progress { get { return progressValue; } }
		public bool isDone { get { return done; } }
	}
}
