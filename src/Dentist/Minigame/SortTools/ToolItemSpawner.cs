using UnityEngine;

namespace Dentist.Minigame.SortTools
{
	public class ToolItemSpawner : MonoBehaviour
	{
		public static ToolItemSpawner Instance = null;

		public GameObject SpawnToolItem (TypeItem aType)
		{
			return null;
		}
	}
}
