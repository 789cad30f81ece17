using UnityEngine;

/// <summary>
/// The GamePlay scene's component; every level script reads the level from Level (1 to 6).
/// </summary>
public class Manager : MonoBehaviour {
	public static int Level = 1;
	// One prefab per level: its GameController, six tools and the treatments.
	public GameObject[] levels;

	/// <summary>
	/// Reads the level LevelBtn stored (1 when missing), puts that level's content into the scene,
	/// and lets the microscope find level 5's objects in it.
	/// </summary>
	void Awake () {
		Level = PlayerPrefs.GetInt ("Level", 1);
		Instantiate (levels [Level - 1]);
		GetComponent<ControlMicroscope> ().InitStart ();
	}
}
