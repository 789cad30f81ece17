/*
 * Shows the mini-game target score and pauses the game through GameController. Awake reads the
 * "unlock_tool" preference, which is 0 when the key is missing. When it is 0, Awake hides the
 * target panel and sets GameStatic.NexLevel. Awake also fills the label with whatever
 * MiniGameScore holds at that moment. Start then sets MiniGameScore from the stored "tutorialGame"
 * type and writes it to the label found by name, replacing the Awake text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dentist.Minigame.Fishing
{
    public class UIController : MonoBehaviour
    {
        public Text targetScore;
        public GameObject targetScoreObj;

        public void OnClickPause()
        {
            // Ignored unless the state is PLAYING, so repeated taps while paused do nothing.
            if (GameController.Instance.gameState == GameState.PLAYING)
            {
                GameController.Instance.gamePauseDialog.OnShow();
                GameController.Instance.GamePause();
            }
        }

        void Awake()
        {
            bool locked = PlayerPrefs.GetInt("unlock_tool") == 0;
            targetScore.text = GameStatic.MiniGameScore.ToString();
            targetScoreObj.SetActive(!locked);
            GameStatic.NexLevel = locked;
        }

        void Start()
        {
            SetTargetScore();
        }

        void SetTargetScore()
        {
            TypeMiniGame type = (TypeMiniGame)PlayerPrefs.GetInt("tutorialGame");
            Debug.Log("Type Mini : " + type);
            // Types not listed leave MiniGameScore at its previous value; FISHGAME and SORTTOOL
            // share 40.
            switch (type)
            {
                case TypeMiniGame.FISHGAME:
                case TypeMiniGame.SORTTOOL:
                    GameStatic.MiniGameScore = 40;
                    break;
                case TypeMiniGame.FLYINGBIRD:
                    GameStatic.MiniGameScore = 100;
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
    }
}
