/*
 * Handlers for in-game UI buttons: most load a scene by name, one hides UI_target, and
 * MenuMiniGame also resets unlock_tool and records Level as the scene to return to.
 */
using UnityEngine;

public class Button_Ingame : MonoBehaviour {

	public GameObject UI_target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Button_Done()
	{
		Application.LoadLevel("Home");
	}
	public void Button_Play()
	{
		this.UI_target.SetActive(false);
	}
	public void Button_exit()
	{
		Application.LoadLevel("Home");
	}
	public void MenuMiniGame()
	{
		PlayerPrefs.SetInt("unlock_tool",0);
		GameManager.strSceneBackMini = "Level";
		Application.LoadLevel("miniGameManager");
	}
	public void ExitMiniGame()
	{
		Application.LoadLevel("miniGameManager");
	}
}
