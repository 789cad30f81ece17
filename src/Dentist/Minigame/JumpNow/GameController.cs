using UnityEngine;

namespace Dentist.Minigame.JumpNow
{
	public class GameController : MonoBehaviour
	{
		public static GameController Instance = null;

		public GameState gameState;

		public GamePauseDialog gamePauseDialog;

		public GameChoseItemDialog gameChoseItemDialog;

		public string keyScore = "jumpnow_score";

		public void GamePause()
		{
		}

		public void GameResume()
		{
		}
	}
}
