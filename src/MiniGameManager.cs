using UnityEngine;

/// <summary>
/// The miniGameManager scene's menu: a button per mini-game stores its TypeMiniGame under
/// "tutorialGame" and shows the tutorial, whose Awake reads it.
/// </summary>
public class MiniGameManager : MonoBehaviour {

	public GameObject tutorial;

	public void OnClickMiniGame (int type)
	{
		PlayerPrefs.SetInt ("tutorialGame", type);
		tutorial.SetActive (true);
	}

	/// <summary>
	/// Back to where the menu was opened from: Home, or the level (GameManager.strSceneBackMini).
	/// </summary>
	public void OnClickBack ()
	{
		if (GameManager.strSceneBackMini == "Home") {
			Application.LoadLevel ("Home");
		} else {
			Application.LoadLevel ("GamePlay");
		}
	}
}
