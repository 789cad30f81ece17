using UnityEngine;

namespace Dentist.Minigame.JumpNow
{
	/// <summary>
	/// Runs one JumpNow round: waits for the countdown, sets the jumper going, keeps the score and
	/// shows the end dialogs once the game-over animation has finished.
	/// </summary>
	public class GameController : MonoBehaviour
	{
		public static GameController Instance = null;

		public Score scoreControl;
		public TimerStart timerStart;
		public GameOver gameOver;
		public Jumper jumper;
		public CameraFollow cameraFollow;

		public GameState gameState;

		private bool _callGameOverOneTime = false;
		private bool _isPauseGame = false;

		//Dialog
		public GameOverDialog gameOverDialog;
		public GamePauseDialog gamePauseDialog;
		public GameTargetDialog gameTargetDialog;
		public GameChoseItemDialog gameChoseItemDialog;

		//key value to save score
		public string keyScore = "jumpnow_score";
		public string keyHightScore = "jumpnow_hightscore";

		void Awake ()
		{
			if (Instance == null) {
				Instance = this;
			}
		}

		void Start ()
		{
			// The score and the game-over dialog read and write the same PlayerPrefs entries as
			// this controller; the score starts from 0 each round.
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
			if (timerStart != null) {
				if (gameState == GameState.READY && timerStart.IsGameStart) {
					GameStart ();
				}
			}

			if (gameOver != null) {
				if (gameState == GameState.GAMEOVER && !_callGameOverOneTime) {
					_callGameOverOneTime = true;
					gameOver.SetGameOver ();
				}

				if (gameOver.IsGameOver) {
					gameOver.IsGameOver = false;

					// NexLevel set means no target applies: the plain score dialog is shown;
					// otherwise the target dialog compares the score with the target.
					if (GameStatic.NexLevel) {
						if (gameOverDialog != null) {
							gameOverDialog.OnShow ();
						}
					} else {
						if (gameTargetDialog != null) {
							gameTargetDialog.OnShow ();
						}
					}
				}
			}

			if (_isPauseGame) {
				if (gameState == GameState.PAUSE) {
					Time.timeScale = 0f;
				}
			} else {
				if (gameState == GameState.RESUME) {
					Time.timeScale = 1f;
					gameState = GameState.PLAYING;
				}
			}
		}

		public void AddScore (int aScore)
		{
			if (scoreControl != null) {
				scoreControl.AddScore (aScore);
			}
		}

		public void GameReady ()
		{
			Time.timeScale = 1f;
			gameState = GameState.READY;

			timerStart.gameObject.SetActive (true);
			timerStart.SetGameReady ();
		}

		public void GameStart ()
		{
			gameState = GameState.PLAYING;
			timerStart.IsGameStart = false;
			jumper.StartJump ();
		}

		public void GameOver ()
		{
			gameState = GameState.GAMEOVER;

			// Reads the score that Score saved under keyScore.
			scoreControl.SetHightScore (PlayerPrefs.GetInt (keyScore));

			cameraFollow.SetCameraFollow ();
		}

		public void GamePause ()
		{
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
	}
}
