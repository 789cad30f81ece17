/*
 * Shows the player's saved score beside the target score, and on hiding decides the minigame
 * result. Meeting or beating the target sets the win flag and opens the item-choice dialog;
 * otherwise the flag is cleared and the GamePlay scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dentist.Minigame.JumpNow
{
	public class GameTargetDialog : BaseDialog {
		public Text scorePlayer;	
		public Text targetScore;
		private int scorePlayerTemp;
		private int targetScoreTemp;


		public override void OnShow()
		{
			base.OnShow();

			scorePlayerTemp = PlayerPrefs.GetInt(GameController.Instance.keyScore);
			targetScoreTemp = GameStatic.MiniGameScore;

			scorePlayer.text = scorePlayerTemp.ToString();
			targetScore.text = targetScoreTemp.ToString();

		}

		public override void OnHide()
		{
			base.OnHide();

			// OnHide compares values cached by OnShow, so the dialog must be shown first; ties
			// count as a win, so 900 against a 900 target passes.
			if (targetScoreTemp <= scorePlayerTemp) {
				GameStatic.WinMiniGame = true;
				GameController.Instance.gameChoseItemDialog.OnShow();
			} else {
				GameStatic.WinMiniGame = false;
				Application.LoadLevelAsync("GamePlay");
			}

		}

		public void onClickDone() {

            if (GameObject.Find("GameServices") != null)
                GameObject.Find("GameServices").transform.GetComponent<AdmobService>().ShowInterstitial();
			OnHide ();
		}
	}
}
