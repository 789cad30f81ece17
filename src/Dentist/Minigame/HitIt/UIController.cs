/*
 * Fills the target-score label and handles pausing for this mini-game. Awake shows or hides the
 * target panel from the "unlock_tool" preference, which reads 0 when missing. Awake sets
 * GameStatic.NexLevel true only when that preference is 0, and writes the current MiniGameScore to
 * the label. Start recomputes the score from the stored "tutorialGame" value and writes it to the
 * label found by the name "TargetScore", so the Start value is the one left showing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dentist.Minigame.HitIt
{
    public class UIController : MonoBehaviour
    {
        public Text targetScore;
        public GameObject targetScoreObj;

        public void OnClickPause()
        {
            // Pausing happens only from PLAYING; taps in other states are ignored.
            if (GameController.Instance.gameState == GameState.PLAYING)
            {
                GameController.Instance.gamePauseDialog.OnShow();
                GameController.Instance.GamePause();
            }
        }

        void Awake()
        {
            if(PlayerPrefs.GetInt("unlock_tool") == 0)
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

        #region Ingame

		void SetTargetScore()
		{
			TypeMiniGame type = (TypeMiniGame)PlayerPrefs.GetInt("tutorialGame");
			Debug.Log("Type Mini : " + type);
			// For example, a stored type of HITIT sets 2500; unlisted types keep the previous
			// score.
			switch (type)
			{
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
			Debug.Log("..............." + GameStatic.MiniGameScore);
			GameObject.Find("TargetScore").transform.FindChild("Text").GetComponent<Text>().text = GameStatic.MiniGameScore.ToString();
		}

        #endregion
    }
}
