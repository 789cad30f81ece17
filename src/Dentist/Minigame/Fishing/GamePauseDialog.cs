/*
 * Pause-menu buttons for fishing: Resume hides the dialog and resumes only while the game is
 * paused, and Quit shows an interstitial ad and loads the miniGameManager scene.
 */
using UnityEngine;

namespace Dentist.Minigame.Fishing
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
