// Stand-in for Unity's Transform (UnityEngine): hierarchy and local/world position, rotation and scale (TRS).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localEuler;
		Vector3 localScl = Vector3.one;

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation {
			get { return localRot; }
			set { localRot = value.x == 0f && value.y == 0f && value.z == 0f && value.w == 0f ? Quaternion.identity : value; localEuler = localRot.eulerAngles; }
		}
		public Vector3 localEulerAngles {
			get { return localEuler; }
			set { localEuler = value; localRot = Quaternion.Euler(value); }
		}
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 position {
			get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 lossyScale {
			get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); }
		}

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 v = localPos + localRot * Vector3.Scale(localScl, p);
			return parentT == null ? v : parentT.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 w) {
			Vector3 v = (parentT == null ? w : parentT.InverseTransformPoint(w)) - localPos;
			v = Quaternion.Inverse(localRot) * v;
			return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
		}
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate(Vector3 t) {
			position = position + TransformDirection(t);
		}
		public void Translate(Vector3 t, Transform relativeTo) {
			position = position + (relativeTo == null ? t : relativeTo.TransformDirection(t));
		}

		// The world position, rotation and scale stay.
		public Transform parent {
			get { return parentT; }
			set {
				if (value == parentT) return;
				Vector3 wp = position, ls = lossyScale;
				Quaternion wr = rotation;
				SetParentRaw(value);
				position = wp;
				if (parentT == null) localRotation = wr; else rotation = wr;
				Vector3 ps = parentT == null ? Vector3.one : parentT.lossyScale;
				localScl = new Vector3(ps.x == 0f ? ls.x : ls.x / ps.x, ps.y == 0f ? ls.y : ls.y / ps.y, ps.z == 0f ? ls.z : ls.z / ps.z);
			}
		}
		internal void SetParentRaw(Transform p) {
			bool was = gameObject.Runs;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			Engine.Reparented(gameObject, was);
		}
		internal void CopyLocal(Transform from) {
			localPos = from.localPos; localRot = from.localRot; localEuler = from.localEuler; localScl = from.localScl;
		}

		public int childCount { get { return children.Count; } }
		/// <summary>
		/// Walks a copy of the children, so reparenting or destroying children inside a foreach
		/// does not skip any; Unity's enumerator walks the live child list by index.
		/// </summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// Children by name, inactive ones too; "a/b" walks down.
		public Transform Find(string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				Transform found = null;
				foreach (Transform c in t.children) if (c.gameObject.name == part && !c.destroyed) { found = c; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
	}
}
