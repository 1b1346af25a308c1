// Stand-in for Unity's Resources and TextAsset (UnityEngine): text files, registered prefabs, else blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public class TextAsset : Object {
		public string text = "";
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources {
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, null); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type) {
			string key = path + "|" + (type == null ? "" : type.FullName);
			Object o;
			if (cache.TryGetValue(key, out o) && o != null) return o;
			o = Find(path, type);
			cache[key] = o;
			return o;
		}
		internal static void Forget(string path) {
			if (path == null) { cache.Clear(); return; }
			foreach (string k in new List<string>(cache.Keys)) if (k.StartsWith(path + "|")) cache.Remove(k);
		}

		static Object Find(string path, Type type) {
			string leaf = path.Substring(path.LastIndexOf('/') + 1);
			if (type == null || type == typeof(Object) || type == typeof(TextAsset)) {
				// Text comes only from an .xml file in a Resources folder beside the program.
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
				if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = leaf };
			}
			Object reg;
			if (Engine.prefabs.TryGetValue(path, out reg) && reg != null) {
				if (type == null || type.IsInstanceOfType(reg)) return reg;
				GameObject rg = reg is GameObject g ? g : reg is Component rc ? rc.gameObject : null;
				if (rg != null && type == typeof(GameObject)) return rg;
				if (rg != null && typeof(Component).IsAssignableFrom(type)) {
					Component c = rg.GetComponent(type);
					if (c != null) return c;
				}
			}
			// A path found nowhere gives a blank object here instead of the null that Unity's
			// Resources.Load returns.
			if (type == typeof(TextAsset)) return new TextAsset("") { name = leaf };
			if (type == null || type == typeof(Object) || type == typeof(GameObject)) return Engine.Prefab(leaf);
			if (typeof(Component).IsAssignableFrom(type)) {
				GameObject p = Engine.Prefab(leaf);
				return type == typeof(Transform) ? p.transform : p.AddComponent(type);
			}
			Object blank = (Object)Activator.CreateInstance(type, true);
			blank.name = leaf;
			return blank;
		}
	}
}
