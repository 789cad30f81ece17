using UnityEngine;

namespace Dentist.Minigame.SortTools
{
	/// <summary>
	/// Hands out pooled tool items, one prefab per TypeItem in TypeItem's order.
	/// </summary>
	public class ToolItemSpawner : MonoBehaviour
	{
		public static ToolItemSpawner Instance = null;

		public GameObject[] toolItemPrefab;
		public Transform toolItemContainer;

		// Set in Awake: HomItemSpawner's Start spawns the first tools through it.
		private void Awake ()
		{
			if (Instance == null) {
				Instance = this;
			}
		}

		public GameObject SpawnToolItem (TypeItem aType)
		{
			GameObject t_item = ObjectPool.current.GetObject (toolItemPrefab [(int)aType]);
			t_item.transform.SetParent (toolItemContainer, false);
			t_item.SetActive (true);
			return t_item;
		}
	}
}
