// Stand-in for Unity's Time, Screen, SystemInfo and Debug (UnityEngine): 60 frames a second, fixed steps of 0.02 s.
using System;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get { return Engine.inFixed ? Engine.fixedDeltaTime : (float)(Engine.FrameTime * Engine.timeScale); } }
		public static float fixedDeltaTime { get { return Engine.fixedDeltaTime; } }
		public static float timeScale {
			get { return Engine.timeScale; }
			set { if (value < 0f) throw new ArgumentException("timeScale must be >= 0"); Engine.timeScale = value; }
		}
		public static int frameCount { get { return Engine.frameCount; } }
	}

	public static class Screen {
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	public static class SystemInfo {
		// Stable on one machine: a hash of the machine and user names.
		public static string deviceUniqueIdentifier {
			get {
				byte[] h = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
				return Convert.ToHexString(h).ToLowerInvariant();
			}
		}
	}

	public static class Debug {
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		public static void LogException(Exception e) { Messages.LogException(e); }
	}
}
