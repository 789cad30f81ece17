/*
 * Compares the player's saved score with GameStatic.MiniGameScore when a fishing round ends under
 * a target, and decides the result on closing. A win sets GameStatic.WinMiniGame and opens the
 * item-choice dialog. A loss clears it and loads the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dentist.Minigame.Fishing
{
    public class GameTargetDialog : BaseDialog
    {
        public Text scorePlayer;
        public Text targetScore;
        private int scorePlayerTemp;
        private int targetScoreTemp;

        public override void OnShow()
        {
            base.OnShow();
            // GetInt without a default gives 0 when nothing is saved under the key.
            scorePlayerTemp = PlayerPrefs.GetInt(GameController.Instance.keyScore);
            targetScoreTemp = GameStatic.MiniGameScore;
            scorePlayer.text = scorePlayerTemp.ToString();
            targetScore.text = targetScoreTemp.ToString();
        }

        /// <summary>
        /// Decides on the values stored by OnShow; if it runs without OnShow, both are 0, which
        /// counts as a win.
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();
            // Reaching the target exactly counts as a win.
            if (targetScoreTemp <= scorePlayerTemp)
            {
                GameStatic.WinMiniGame = true;
                GameController.Instance.gameChoseItemDialog.OnShow();
            }
            else
            {
                GameStatic.WinMiniGame = false;
                Application.LoadLevelAsync("GamePlay");
            }
        }

        public void onClickDone()
        {
            GameObject.Find("GameServices").transform.GetComponent<AdmobService>().ShowInterstitial();
            OnHide();
        }
    }
}
