/*
 * Pause dialog for the sort-tools game: resume acts only from PAUSE, and quit shows an
 * interstitial when GameServices exists, then loads the minigame menu.
 */
using UnityEngine;

namespace Dentist.Minigame.SortTools {
	public class GamePauseDialog : BaseDialog {
		//Clicking on the resume
		public void OnClickResume()
		{
			if(GameController.Instance.gameState == GameState.PAUSE){	
				OnHide ();
				GameController.Instance.GameResume();
			}
		}

		public void OnClickQuit(){

			if(GameObject.Find("GameServices")){
				GameObject.Find("GameServices").transform.GetComponent<AdmobService>().ShowInterstitial();
			}
			
			OnHide ();
			Application.LoadLevelAsync ("miniGameManager");
		}
	}
}
