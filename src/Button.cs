/*
 * Switches the home screen between its camera and home UI and the minigame button, handles Escape,
 * and opens the minigame scene. Escape closes the minigame menu if it is open; otherwise it
 * returns to the home view and clears GameStatic.NexLevel.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public GameObject cam;
	public GameObject UIHome_manager;
	public GameObject Button_minigame;
	public GameObject MinigameMenu;
	public GameObject Map;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {

			if(!MinigameMenu.activeInHierarchy)
			{

				Button_back();
			}
			else
			{
				Button_miniGameExit();
			}
		}

		// But_play sets NexLevel itself, so once the flag is true the play layout is re-applied
		// every frame until Button_back clears it.
		if(GameStatic.NexLevel)
		{
			But_play();
		
		}
	}

	public void But_play()
	{
		GameStatic.NexLevel = true;
		cam.SetActive (false);
		UIHome_manager.SetActive (false);
		Button_minigame.SetActive (true);

	}

	public void Button_back()
	{
		GameStatic.NexLevel = false;
		cam.SetActive (true);
		UIHome_manager.SetActive (true);
		Button_minigame.SetActive (false);
	}

	public void Button_MiniGame()
	{
		GameStatic.strLastScene = "Other";
		GameManager.strSceneBackMini = "Home";
		PlayerPrefs.SetInt ("unlock_tool", 0);
		Application.LoadLevel ("miniGameManager");
	}

	public void Button_miniGameExit()
	{
		MinigameMenu.SetActive (false);
		Map.SetActive(true);
	
	
	}
}
