// Stand-in for Unity's Instantiate (UnityEngine): copies a hierarchy with its components' fields, remapping inner references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	internal static class Cloner {
		const BindingFlags Flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		internal static Object Instantiate(Object original, bool place, Vector3 pos, Quaternion rot) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original is GameObject g ? g : ((Component)original).go;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<GameObject> made = new List<GameObject>();
			List<Component> pairs = new List<Component>();
			GameObject root = CopyTree(src, map, made, pairs);
			root.name = src.name + "(Clone)";
			foreach (Component sc in pairs) {
				Component dc = (Component)map[sc];
				CopyFields(sc, dc, map);
				if (sc is Behaviour sb) ((Behaviour)dc).enabledValue = sb.enabledValue;
			}
			if (place) { root.transform.localPosition = pos; root.transform.localRotation = rot; }
			if (!root.isPrefab) foreach (GameObject go in made) Engine.Objects.Add(go);
			foreach (object dc in map.Values) if (dc is BoxCollider2D box) Triggers.Register(box);
			if (root.Runs) Engine.Activated(root);
			return map[original] as Object;
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<GameObject> made, List<Component> pairs) {
			GameObject dst = new GameObject(src.name, false);
			dst.tag = src.tag;
			dst.activeSelfValue = src.activeSelfValue;
			dst.transform.CopyLocal(src.transform);
			map[src] = dst;
			map[src.transform] = dst.transform;
			made.Add(dst);
			foreach (Component c in src.components) {
				if (c is Transform || c.destroyed) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.gameObject = dst;
				dst.components.Add(nc);
				map[c] = nc;
				pairs.Add(c);
			}
			foreach (Transform ch in src.transform.children) {
				if (ch.destroyed) continue;
				GameObject cc = CopyTree(ch.gameObject, map, made, pairs);
				cc.transform.parentT = dst.transform;
				dst.transform.children.Add(cc.transform);
			}
			return dst;
		}

		// Fields of the game's classes and the plug-in stand-ins; the engine's own base classes keep their fresh state.
		static List<FieldInfo> Fields(Type type) {
			List<FieldInfo> l;
			if (fieldCache.TryGetValue(type, out l)) return l;
			l = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Flags)) if (!f.IsInitOnly && !f.IsLiteral && Copied(f.FieldType)) l.Add(f);
			fieldCache[type] = l;
			return l;
		}
		// What Unity would serialize.
		static bool Copied(Type t) {
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t == typeof(EventDelegate)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Copied(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Copied(t.GetGenericArguments()[0]);
			return UserSerializable(t);
		}
		static bool UserSerializable(Type t) {
			// Only [Serializable] classes outside any namespace count here, unlike Unity, which
			// also serializes such classes inside namespaces.
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && t.Namespace == null;
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map) {
			foreach (FieldInfo f in Fields(src.GetType())) f.SetValue(dst, Remap(f.GetValue(src), map));
		}

		static object Remap(object v, Dictionary<object, object> map) {
			if (v == null) return null;
			if (v is Object o) { object m; return map.TryGetValue(o, out m) ? m : o; }
			if (v is EventDelegate ed) return ed.Copy(x => Remap(x, map));
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (v is Array a) {
				Array na = (Array)a.Clone();
				if (!t.GetElementType().IsValueType) for (int i = 0; i < na.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
				return na;
			}
			if (v is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				IList nl = (IList)Activator.CreateInstance(t);
				foreach (object x in list) nl.Add(Remap(x, map));
				return nl;
			}
			if (UserSerializable(t)) {
				object m;
				// An object reached twice comes back as one shared copy, unlike Unity, which
				// serializes plain classes by value and gives each field its own copy.
				if (map.TryGetValue(v, out m)) return m;
				object copy = Activator.CreateInstance(t, true);
				map[v] = copy;
				CopyFields(v, copy, map);
				return copy;
			}
			return v;
		}
	}
}
