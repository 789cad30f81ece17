using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps copies of prefabs for reuse: a pooled object is only deactivated, and handed out again
/// for the same prefab.
/// </summary>
public class ObjectPool : MonoBehaviour {

	public static ObjectPool current;

	private Dictionary<GameObject, List<GameObject>> _pooled = new Dictionary<GameObject, List<GameObject>>();

	void Awake () {
		current = this;
	}

	/// <summary>
	/// Hands back an inactive copy of the prefab: a free pooled one, or a new one.
	/// </summary>
	public GameObject GetObject (GameObject prefab) {
		List<GameObject> list;
		if (!_pooled.TryGetValue (prefab, out list)) {
			list = new List<GameObject> ();
			_pooled.Add (prefab, list);
		}
		list.RemoveAll (obj => obj == null);
		foreach (GameObject obj in list) {
			if (!obj.activeSelf) {
				return obj;
			}
		}
		GameObject newObj = Instantiate (prefab) as GameObject;
		// Copies keep the prefab's name, which the games match on (MayBlack, BG).
		newObj.name = prefab.name;
		newObj.SetActive (false);
		list.Add (newObj);
		return newObj;
	}

	public void PoolObject (GameObject obj) {
		obj.SetActive (false);
	}
}
