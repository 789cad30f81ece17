/*
 * Pause dialog buttons. Resume hides the dialog and resumes only when the game is paused. Quit
 * shows an interstitial ad from the "GameServices" object, hides the dialog and loads
 * "miniGameManager".
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dentist.Minigame.HitIt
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
