/*
 * Sets up the card game's HUD. Awake reads the unlock_tool preference to decide whether a target
 * score is shown and sets GameStatic.NexLevel, which GameController uses to choose the end dialog.
 * Start then picks GameStatic.MiniGameScore from the minigame type stored under tutorialGame and
 * writes it into the TargetScore text. The pause button opens the pause dialog only while the game
 * is playing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dentist.Minigame.MatchTheCard
{
	public class UIController : MonoBehaviour {

		public Text targetScore;
		public GameObject targetScoreObj;

		public void OnClickPause(){
			if(GameController.Instance.gameState == GameState.PLAYING){
				GameController.Instance.gamePauseDialog.OnShow();
				GameController.Instance.GamePause();
			}
		}

		void Awake(){
			// GetInt returns 0 for a missing key, so an unset flag also hides the target and
			// routes game over to the score dialog.
			if(PlayerPrefs.GetInt("unlock_tool") == 0){
				// This shows the value left from before; SetTargetScore overwrites MiniGameScore
				// and its on-screen text in Start.
				targetScore.text = GameStatic.MiniGameScore.ToString();
				targetScoreObj.SetActive(false);
				GameStatic.NexLevel = true;
			}else{
				targetScore.text = GameStatic.MiniGameScore.ToString();
				targetScoreObj.SetActive(true);
				GameStatic.NexLevel = false;
			}
		}

		void Start(){
			SetTargetScore();
		}

		private void SetTargetScore(){
			TypeMiniGame type = (TypeMiniGame)PlayerPrefs.GetInt("tutorialGame");

			Debug.Log("Type Mini : " + type);

			// Any type without a case keeps whatever MiniGameScore already held.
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
				GameStatic.MiniGameScore = 35;
				break;
			case TypeMiniGame.HITIT:
				GameStatic.MiniGameScore = 2500;
				break;
			}
			
			Debug.Log("..............." + GameStatic.MiniGameScore);
			// Found by object name, so a TargetScore object with a child named Text must exist in
			// the scene.
			GameObject.Find("TargetScore").transform.FindChild("Text").GetComponent<Text>().text = GameStatic.MiniGameScore.ToString();
		}
	}
}
