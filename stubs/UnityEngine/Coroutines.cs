// Stand-in for Unity's coroutine scheduler (UnityEngine): Coroutine, YieldInstruction, WaitForSeconds, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal double waitUntil;
		internal AsyncOperation waitOp;
		internal Coroutine waitCo;
		internal int stepFrame;
	}

	internal static class Coroutines {
		static readonly List<Coroutine> all = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour mb, IEnumerator routine) {
			if (routine == null) return null;
			if (mb.destroyed || !mb.go.Runs) {
				Engine.Log("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = mb };
			co.stack.Push(routine);
			Advance(co);
			if (!co.done) all.Add(co);
			return co;
		}
		static void Advance(Coroutine co) {
			co.stepFrame = Engine.frameCount;
			while (true) {
				if (co.stack.Count == 0) { co.done = true; return; }
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); } catch (Exception ex) { Messages.LogException(ex); co.done = true; return; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				co.waitUntil = 0; co.waitOp = null; co.waitCo = null;
				if (y is WaitForSeconds w) co.waitUntil = Engine.time + w.seconds;
				else if (y is AsyncOperation op) co.waitOp = op;
				else if (y is Coroutine c) co.waitCo = c;
				else if (y is IEnumerator e) { co.stack.Push(e); continue; }
				return;
			}
		}
		internal static void Step() {
			foreach (Coroutine co in all.ToArray()) {
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.go.Runs) { co.done = true; continue; }
				if (co.stepFrame == Engine.frameCount) continue;
				if (co.waitUntil > Engine.time + 1e-9) continue;
				if (co.waitOp != null && !co.waitOp.isDone) continue;
				if (co.waitCo != null && !co.waitCo.done) continue;
				Advance(co);
			}
			all.RemoveAll(c => c.done);
		}
		internal static void StopAll(MonoBehaviour mb) {
			foreach (Coroutine co in all) if ((object)co.owner == mb) co.done = true;
		}
		internal static void Clear() { all.Clear(); }
	}

	internal static class Invokes {
		sealed class Call { public MonoBehaviour mb; public string name; public double at; public bool dead; }
		static readonly List<Call> all = new List<Call>();

		internal static void Add(MonoBehaviour mb, string name, float t) {
			all.Add(new Call { mb = mb, name = name, at = Engine.time + t });
		}
		internal static void Cancel(MonoBehaviour mb, string name) {
			foreach (Call c in all) if ((object)c.mb == mb && c.name == name) c.dead = true;
		}
		internal static void Step() {
			List<Call> due = all.FindAll(c => !c.dead && c.at <= Engine.time + 1e-9);
			due.Sort((a, b) => a.at.CompareTo(b.at));
			foreach (Call c in due) {
				if (c.dead) continue;
				c.dead = true;
				if (c.mb.destroyed) continue;
				// A name with no matching method is dropped silently here, because Messages.Call
				// finds nothing to call; Unity logs an error that the Invoke method couldn't be
				// called.
				Messages.Call(c.mb, c.name);
			}
			all.RemoveAll(c => c.dead || c.mb.destroyed);
		}
		internal static void Clear() { all.Clear(); }
	}
}
