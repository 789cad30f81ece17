/*
 * Pause-menu buttons: resume hides the dialog and resumes only while paused; quit shows an
 * interstitial when GameServices exists, hides, then loads the minigame menu scene.
 */
using UnityEngine;

namespace Dentist.Minigame.JumpNow
{
	public class GamePauseDialog : BaseDialog {
		
		public void OnClickResume() {
			if (GameController.Instance.gameState == GameState.PAUSE) {
				OnHide ();
				GameController.Instance.GameResume();
			}
		}
		public void OnClickQuit() {

            if (GameObject.Find("GameServices") != null)
                GameObject.Find("GameServices").transform.GetComponent<AdmobService>().ShowInterstitial();
			OnHide ();
	
			Application.LoadLevelAsync ("miniGameManager");
		}
	}
}
