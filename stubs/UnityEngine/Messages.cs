// Stand-in for Unity's message dispatch (UnityEngine): methods found by name up the class hierarchy, private ones too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	internal static class Messages {
		internal sealed class Entry { public MethodInfo m0, m1; }
		static readonly Dictionary<(Type, string), Entry> cache = new Dictionary<(Type, string), Entry>();
		const BindingFlags Flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// The most derived class declaring the name wins (a private Start hides the base class's Start).
		internal static Entry Get(Type type, string name) {
			Entry e;
			if (cache.TryGetValue((type, name), out e)) return e;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo m0 = null, m1 = null;
				foreach (MethodInfo m in t.GetMethods(Flags)) {
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == 0 && m0 == null) m0 = m;
					else if (n == 1 && m1 == null) m1 = m;
				}
				if (m0 != null || m1 != null) { e = new Entry { m0 = m0, m1 = m1 }; break; }
			}
			cache[(type, name)] = e;
			return e;
		}
		internal static bool Has(Type type, string name) { return Get(type, name) != null; }

		static object Invoke(MonoBehaviour mb, Entry e, object value, bool hasArg) {
			if (e.m1 != null && (hasArg || e.m0 == null)) {
				Type pt = e.m1.GetParameters()[0].ParameterType;
				object arg = value;
				if (arg == null) arg = pt.IsValueType ? Activator.CreateInstance(pt) : null;
				else if (!pt.IsInstanceOfType(arg)) arg = Convert.ChangeType(arg, pt);
				return e.m1.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, new[] { arg }, null);
			}
			return e.m0.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		// A message to one behaviour; an exception is logged and the caller goes on, as in Unity.
		internal static void Send(MonoBehaviour mb, string name, object value, bool hasArg) {
			Entry e = Get(mb.GetType(), name);
			if (e == null) return;
			try {
				object r = Invoke(mb, e, value, hasArg);
				if (r is IEnumerator it && !mb.destroyed) mb.StartCoroutine(it);
			} catch (Exception ex) { LogException(ex); }
		}
		internal static void Call(MonoBehaviour mb, string name) { Send(mb, name, null, false); }

		internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string name, object value) {
			Entry e = Get(mb.GetType(), name);
			if (e == null) { Engine.Log("Coroutine '" + name + "' couldn't be started!"); return null; }
			try { return Invoke(mb, e, value, value != null) as IEnumerator; } catch (Exception ex) { LogException(ex); return null; }
		}

		internal static void Guard(Action a) {
			try { a(); } catch (Exception ex) { LogException(ex); }
		}
		/// <summary>
		/// Only the exception's type, message and first stack line are logged, unlike Unity's
		/// Debug.LogException, which logs the whole stack trace.
		/// </summary>
		internal static void LogException(Exception ex) {
			if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
			string first = "";
			if (ex.StackTrace != null) first = ex.StackTrace.Split('\n')[0].Trim();
			Engine.Log(ex.GetType().Name + ": " + ex.Message + (first.Length > 0 ? " " + first : ""));
		}
	}
}
