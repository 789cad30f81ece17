using UnityEngine;

namespace Dentist.Minigame.Fishing
{
    public class GameController : MonoBehaviour
    {
        public static GameController Instance = null;

        public GameState gameState;

        public GamePauseDialog gamePauseDialog;

        public void GamePause()
        {
        }
    }
}
