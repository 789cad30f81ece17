using UnityEngine;

namespace Dentist.Minigame.HitIt
{
    public class GameController : MonoBehaviour
    {
        public static GameController Instance = null;

        public GameState gameState;

        public GamePauseDialog gamePauseDialog;

        public GameChoseItemDialog gameChoseItemDialog;

        public string keyScore = "hitit_score";

        public void GamePause()
        {
        }

        public void GameResume()
        {
        }

        public void AddScore(int aScore)
        {
        }

        public void AddTimer(int aTime)
        {
        }

        public void SetScoreAnimation(Vector3 aPos, int aScore)
        {
        }
    }
}
