/*
 * End-of-round dialog used when a target score applies. OnShow reads the saved round score and the
 * target, and OnHide decides the result. Reaching the target marks a win and opens the item-choice
 * dialog; otherwise a loss is recorded and GamePlay is loaded.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dentist.Minigame.MatchTheCard {
	public class GameTargetDialog : BaseDialog {
		
		public Text scorePlayer;
		public Text targetScore;

		private int scorePlayerTemp;
		private int targetScoreTemp;

		public override void OnShow ()
		{
			base.OnShow ();
			scorePlayerTemp = PlayerPrefs.GetInt(GameController.Instance.keyScore);
			targetScoreTemp = GameStatic.MiniGameScore;
			scorePlayer.text = scorePlayerTemp.ToString();
			targetScore.text = targetScoreTemp.ToString();
		}

		public override void OnHide ()
		{
			base.OnHide ();

			// A tie counts as a win, for example a target of 35 and a score of 35.
			if(targetScoreTemp <= scorePlayerTemp)
			{	
				GameStatic.WinMiniGame = true;
				GameController.Instance.gameChoseItemDialog.OnShow();
			}
			else{
				GameStatic.WinMiniGame = false;
				Application.LoadLevelAsync("GamePlay");
			}
		}
		
		public void onClickDone(){
			GameObject.Find("GameServices").transform.GetComponent<AdmobService>().ShowInterstitial();
			OnHide();
		}
	}
}
