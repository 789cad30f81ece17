using UnityEngine;

/// <summary>
/// The GamePlay scene's component; every level script reads the level from Level (1 to 6).
/// </summary>
public class Manager : MonoBehaviour {
	public static int Level = 1;
}
