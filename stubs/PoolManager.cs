// Stand-in for PoolManager (global namespace): named SpawnPools in the scene that spawn copies of prefabs.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager {
	public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
}

public class SpawnPoolsDict {
	readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();
	public SpawnPool this[string name] {
		get {
			SpawnPool p;
			if (pools.TryGetValue(name, out p) && p != null) return p;
			throw new KeyNotFoundException("A Pool with the name '" + name + "' not found.");
		}
	}
	internal void Add(SpawnPool pool) { pools[pool.poolName] = pool; }
	internal void Clear() { pools.Clear(); }
}

// Registers itself under poolName in Awake (a newer pool of the same name replaces the older).
public class SpawnPool : MonoBehaviour {
	public string poolName = "";

	void Awake() {
		PoolManager.Pools.Add(this);
	}

	public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot) {
		Transform t = (Transform)Instantiate(prefab, pos, rot);
		t.gameObject.SetActive(true);
		return t;
	}

	// Puts the copy away: it is destroyed.
	public void Despawn(Transform t) {
		if (t == null) return;
		Destroy(t.gameObject);
	}
}
