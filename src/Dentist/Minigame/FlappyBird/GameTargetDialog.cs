/*
 * End-of-round dialog that shows the stored score against GameStatic.MiniGameScore; hiding it
 * records the result in GameStatic.WinMiniGame and then opens the item-choice dialog or loads the
 * GamePlay scene.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dentist.Minigame.FlappyBird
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
            scorePlayerTemp = PlayerPrefs.GetInt(GameController.Instance.keyScore);
            targetScoreTemp = GameStatic.MiniGameScore;
            scorePlayer.text = scorePlayerTemp.ToString();
            targetScore.text = targetScoreTemp.ToString();
        }

        public override void OnHide()
        {
            base.OnHide();
            // A tie counts as a win: with a target of 20, a score of 20 opens the item-choice
            // dialog, while 19 loads GamePlay.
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
