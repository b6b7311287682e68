using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pools the instances of each prefab: an instance that was switched off is handed out again before a new one
/// is made.
/// </summary>
public class ProceduralDatabaseManager : MonoBehaviour {
	public static ProceduralDatabaseManager Instance { get; private set; }
	Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	void Awake() {
		Instance = this;
	}

	/// <summary>
	/// Returns an active instance of the prefab at the origin with no rotation.
	/// </summary>
	public GameObject GetOtherObject(GameObject prefab) {
		List<GameObject> pool;
		if (!pools.TryGetValue(prefab, out pool)) {
			pool = new List<GameObject>();
			pools[prefab] = pool;
		}
		GameObject obj = pool.Find(pooled => !pooled.activeSelf);
		if (obj == null) {
			obj = (GameObject)Instantiate(prefab, Vector3.zero, Quaternion.identity);
			pool.Add(obj);
		}
		obj.transform.position = Vector3.zero;
		obj.transform.rotation = Quaternion.identity;
		obj.SetActive(true);
		return obj;
	}
}
