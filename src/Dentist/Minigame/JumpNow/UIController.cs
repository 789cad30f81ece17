/*
 * HUD for the jump minigame: the pause button and the target-score display. Awake shows or hides
 * the target panel based on the unlock_tool preference and sets NexLevel to match. Start then sets
 * GameStatic.MiniGameScore from the saved minigame type and writes it into the TargetScore label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dentist.Minigame.JumpNow {
	public class UIController : MonoBehaviour {

		public Text targetScore;
		public GameObject targetScoreObj;

		public void OnClickPause()
		{
			// Only a running game can pause, so further taps while the pause dialog is open do
			// nothing.
			if (GameController.Instance.gameState == GameState.PLAYING) {
				GameController.Instance.gamePauseDialog.OnShow();
				GameController.Instance.GamePause();
			}
		}

		void Awake()
		{
            // A stored 0, which is also what GetInt returns for a missing key, hides the target
            // panel and sets NexLevel.
            if (PlayerPrefs.GetInt("unlock_tool") == 0)
            {
                targetScore.text = GameStatic.MiniGameScore.ToString();
                targetScoreObj.SetActive(false);
                GameStatic.NexLevel = true;
            }
            else
            {
                targetScore.text = GameStatic.MiniGameScore.ToString();
                targetScoreObj.SetActive(true);
                GameStatic.NexLevel = false;
            }
		}

		void Start()
		{			
			SetTargetScore();
		}

		private void SetTargetScore()
		{
			// A type outside the listed cases leaves MiniGameScore unchanged.
			TypeMiniGame type = (TypeMiniGame)PlayerPrefs.GetInt ("tutorialGame");
			Debug.Log ("Type Mini : " + type);

			switch (type) {
			case TypeMiniGame.FISHGAME:
				GameStatic.MiniGameScore = 40;
				break;
			case TypeMiniGame.FLYINGBIRD:
				GameStatic.MiniGameScore = 100;
				break;
			case TypeMiniGame.SORTTOOL:
				GameStatic.MiniGameScore = 40;
				break;
			case TypeMiniGame.JUMPNOW:
				GameStatic.MiniGameScore = 900;
				break;
			case TypeMiniGame.MATCHTHECARD:
				GameStatic.MiniGameScore = 0;
				break;
			case TypeMiniGame.HITIT:
				GameStatic.MiniGameScore = 2500;
				break;
			}
			Debug.Log ("..............."+GameStatic.MiniGameScore);
			GameObject.Find ("TargetScore").transform.FindChild("Text").GetComponent<Text>().text = GameStatic.MiniGameScore.ToString();
		}

	}
}
