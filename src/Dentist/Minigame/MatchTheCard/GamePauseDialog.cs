/*
 * Pause dialog for the card game: resume hides the dialog and resumes the game only from PAUSE,
 * and quit shows an interstitial if GameServices exists, then loads the minigame menu.
 */
using UnityEngine;

namespace Dentist.Minigame.MatchTheCard {
	public class GamePauseDialog : BaseDialog {
		//Clicking on the resume
		public void OnClickResume(){
			if(GameController.Instance.gameState == GameState.PAUSE){	
				OnHide ();
				GameController.Instance.GameResume();
			}
		}

		public void OnClickQuit(){

			if(GameObject.Find("GameServices") != null){
				GameObject.Find("GameServices").transform.GetComponent<AdmobService>().ShowInterstitial();
			}

			OnHide ();
			Application.LoadLevelAsync ("miniGameManager");
		}
	}
}
