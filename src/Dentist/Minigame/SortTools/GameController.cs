/*
 * Uses the same READY, PLAYING, GAMEOVER, PAUSE and RESUME cycle as the other minigame
 * controllers, with the PlayerPrefs keys handed to Score and GameOverDialog in Start. It also
 * serves as a hub through the static Instance, so tool and home items never refer to each other.
 * One side calls OnMoveItem, OnMoveToolItem or OnWarningToolItem, and every handler added to the
 * matching delegate field is called. Unlike the fishing controller, starting a round spawns
 * nothing.
 */
using UnityEngine;

namespace Dentist.Minigame.SortTools
{
	/// <summary>
	/// Runs one sorting round: waits for the countdown, raises the move and warning events that the
	/// home and tool items answer, and ends the game when the timer runs out.
	/// </summary>
	public class GameController : MonoBehaviour
	{
		public static GameController Instance = null;

		/// <summary>
		/// These are public delegate fields, not events. Subscribers should add with +=, because
		/// assigning with = replaces every earlier handler, and any code can invoke or clear them.
		/// </summary>
		public delegate void MoveItemDelegate (TypeItem aType, bool isFirstElement, bool isLeft);
		public MoveItemDelegate onMoveItem;

		public delegate void ToolItemMoveDelegate (Vector3 aPosition, TypeItem aType, bool isFirstElement);
		public ToolItemMoveDelegate onToolItemMove;

		public delegate void WarningToolItemDelegate (bool isFirstElement);
		public WarningToolItemDelegate onWarningToolItem;

		public Score scoreControl;
		public TimerStart timerStart;
		public Timer timer;
		public GameOver gameOver;

		public GameState gameState;

		//Dialog
		public GameOverDialog gameOverDialog;
		public GamePauseDialog gamePauseDialog;
		public GameTargetDialog gameTargetDialog;
		public GameChoseItemDialog gameChoseItemDialog;

		/// <summary>
		/// Latches the one call to gameOver.SetGameOver; nothing here resets it.
		/// </summary>
		private bool _callGameOverOneTime = false;
		private bool _isPauseGame = false;

		//key value to save score
		public string keyScore = "sorttool_score";
		public string keyHightScore = "sorttool_hightscore";

		private void Awake ()
		{
			if (Instance == null) {
				Instance = this;
			}
		}

		void Start ()
		{
			if (scoreControl != null) {
				scoreControl.keyScore = keyScore;
				scoreControl.keyHightScore = keyHightScore;
				scoreControl.ResetScore ();
			}

			if (gameOverDialog != null) {
				gameOverDialog.keyScore = keyScore;
				gameOverDialog.keyHightScore = keyHightScore;
			}

			GameReady ();
		}

		void Update ()
		{
			// Update assumes timerStart, timer and gameOver are assigned, while Start tolerates a
			// missing scoreControl or gameOverDialog.
			if (gameState == GameState.READY && timerStart.IsGameStart) {
				GameStart ();
			}

			if (gameState == GameState.PLAYING && timer.IsGameOver) {
				GameOver ();
			}

			if (gameState == GameState.GAMEOVER && !_callGameOverOneTime) {
				_callGameOverOneTime = true;
				gameOver.SetGameOver ();
			}

			// Cleared at once so only one dialog opens per game over.
			if (gameOver.IsGameOver) {
				gameOver.IsGameOver = false;
				// NexLevel set means no target applies: the plain score dialog; otherwise the target.
				if (GameStatic.NexLevel) {
					gameOverDialog.OnShow ();
				} else {
					gameTargetDialog.OnShow ();
				}
			}

			// Update still runs at timeScale 0, so resuming is seen; RESUME restores time and
			// becomes PLAYING within one frame.
			if (_isPauseGame) {
				if (gameState == GameState.PAUSE) {
					Time.timeScale = 0f;
				}
			} else if (gameState == GameState.RESUME) {
				Time.timeScale = 1f;
				gameState = GameState.PLAYING;
			}
		}

		public void GameReady ()
		{
			// Resets timeScale so a round restarted from a paused state is not frozen.
			Time.timeScale = 1f;
			gameState = GameState.READY;

			timer.SetGameStart (false);
			timerStart.gameObject.SetActive (true);
			timerStart.SetGameReady ();
		}

		public void GameStart ()
		{
			gameState = GameState.PLAYING;
			timer.SetGameStart (true);
			timerStart.IsGameStart = false;
		}

		public void GameOver ()
		{
			gameState = GameState.GAMEOVER;
			// GetInt without a default gives 0 when nothing is saved, the same result as the
			// explicit 0 in the other controllers.
			scoreControl.SetHightScore (PlayerPrefs.GetInt (keyScore));
		}

		//Button Pause
		public void GamePause ()
		{
			// Accepted only while PLAYING, as GameResume is only while PAUSE.
			if (gameState == GameState.PLAYING) {
				gameState = GameState.PAUSE;
				_isPauseGame = true;
			}
		}

		public void GameResume ()
		{
			if (gameState == GameState.PAUSE) {
				gameState = GameState.RESUME;
				_isPauseGame = false;
			}
		}

		public void AddScore (int aScore)
		{
			scoreControl.AddScore (aScore);
		}

		//============================= Set delegate event ====================================//
		public void OnMoveItem (TypeItem aType, bool isFirstElement, bool isLeft)
		{
			// With no subscriber the call does nothing; with several, each runs in the order
			// added, and an exception in one stops the ones after it.
			if (onMoveItem != null) {
				onMoveItem (aType, isFirstElement, isLeft);
			}
		}

		public void OnMoveToolItem (Vector3 aPosition, TypeItem aType, bool isFirstElement)
		{
			if (onToolItemMove != null) {
				onToolItemMove (aPosition, aType, isFirstElement);
			}
		}

		public void OnWarningToolItem (bool isFirstElement)
		{
			if (onWarningToolItem != null) {
				onWarningToolItem (isFirstElement);
			}
		}
	}
}
