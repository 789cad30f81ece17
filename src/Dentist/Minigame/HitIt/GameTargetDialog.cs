/*
 * End-of-round dialog that compares the player's stored score with the target. OnShow snapshots
 * both numbers into fields and labels, and OnHide decides the outcome from that snapshot.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dentist.Minigame.HitIt
{
    public class GameTargetDialog : BaseDialog
    {
        public Text scorePlayer;
        public Text targetScore;

        int scorePlayerTemp;
        int targetScoreTemp;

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
            // Reaching the target counts as a win: with a target of 2500, a score of 2500 wins and
            // 2499 loses and reloads "GamePlay".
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
            // The ad is shown before OnHide, because OnHide can start a scene load.
            GameObject.Find("GameServices").transform.GetComponent<AdmobService>().ShowInterstitial();
            OnHide();
        }
    }
}
