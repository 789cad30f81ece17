/*
 * Pause menu for the flappy game: resume hides the dialog and resumes only while the game is
 * paused, while quit shows an interstitial ad from the "GameServices" object and loads the
 * minigame menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dentist.Minigame.FlappyBird
{
    public class GamePauseDialog : BaseDialog
    {

        public void OnClickResume()
        {
            if (GameController.Instance.gameState == GameState.PAUSE)
            {
                OnHide();
                GameController.Instance.GameResume();
            }
        }

        public void OnClickQuit()
        {
            GameObject.Find("GameServices").transform.GetComponent<AdmobService>().ShowInterstitial();
            OnHide();
            Application.LoadLevelAsync("miniGameManager");
        }
    }
}
