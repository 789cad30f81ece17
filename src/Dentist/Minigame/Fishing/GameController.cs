/*
 * Runs one fishing round as a state machine held in gameState. The round starts in READY while the
 * start countdown runs, moves to PLAYING once TimerStart reports the start, and ends in GAMEOVER
 * when Timer runs out, with PAUSE and RESUME in between. Start hands the two PlayerPrefs keys to
 * Score and GameOverDialog so all three use the same saved values, then calls GameReady. Update
 * polls the timers every frame and moves the state. Buttons and other objects call GamePause,
 * GameResume and AddScore through the static Instance.
 */
using UnityEngine;

namespace Dentist.Minigame.Fishing
{
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Set by the first controller to run Awake; a later one leaves it pointing at the first.
        /// The dialogs reach the controller only through this field.
        /// </summary>
        public static GameController Instance = null;

        public Score scoreControl;

        public TimerStart timerStart;

        public Timer timer;

        public GameOver gameOver;

        public GameState gameState;

        public GameOverDialog gameOverDialog;

        public GamePauseDialog gamePauseDialog;

        public GameTargetDialog gameTargetDialog;

        public GameChoseItemDialog gameChoseItemDialog;

        /// <summary>
        /// Latches on the first GAMEOVER frame so gameOver.SetGameOver runs once, although the
        /// state stays GAMEOVER for every later frame; nothing here sets it back.
        /// </summary>
        private bool _callGameOverOneTime;

        /// <summary>
        /// PlayerPrefs keys for the running and best score. Start copies them into scoreControl and
        /// gameOverDialog, so a change after Start reaches neither of those. GameOver and
        /// GameTargetDialog read keyScore directly.
        /// </summary>
        public string keyScore = "fishing_score";

        public string keyHightScore = "fishing_hightscore";

        /// <summary>
        /// Kept beside gameState: Update freezes time only when both say paused, and restores it
        /// only when the flag is clear and the state is RESUME.
        /// </summary>
        private bool _isPauseGame;

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
        }

        void Start()
        {
            if (scoreControl != null)
            {
                scoreControl.keyScore = keyScore;
                scoreControl.keyHightScore = keyHightScore;
                scoreControl.ResetScore();
            }

            if (gameOverDialog != null)
            {
                gameOverDialog.keyScore = keyScore;
                gameOverDialog.keyHightScore = keyHightScore;
            }

            // GameReady uses timer and timerStart without null checks, so both must be assigned
            // even though Update tolerates them missing.
            GameReady();
        }

        void Update()
        {
            // IsGameStart turning true ends the countdown; GameStart moves the state to PLAYING
            // and clears the flag, so this fires once per round.
            if (timerStart != null && gameState == GameState.READY)
            {
                if (timerStart.IsGameStart == true)
                {
                    GameStart();
                }
            }

            // Time running out ends the game.
            if (timer != null)
            {
                if (gameState == GameState.PLAYING)
                {
                    if (timer.IsGameOver == true)
                    {
                        GameOver();
                    }
                }
            }

            if (gameOver != null)
            {
                if (gameState == GameState.GAMEOVER)
                {
                    if (_callGameOverOneTime == false)
                    {
                        _callGameOverOneTime = true;
                        gameOver.SetGameOver();
                    }
                }
                // Clearing the flag at once makes the dialog open a single time. This check runs
                // whatever the state, so it reacts as soon as the GameOver component sets the
                // flag.
                if (gameOver.IsGameOver == true)
                {
                    gameOver.IsGameOver = false;
                    // NexLevel set: the plain game-over dialog; otherwise the target dialog.
                    if (GameStatic.NexLevel == true)
                    {
                        if (gameOverDialog != null)
                        {
                            gameOverDialog.OnShow();
                        }
                    }
                    else
                    {
                        if (gameTargetDialog != null)
                        {
                            gameTargetDialog.OnShow();
                        }
                    }
                }
            }

            // Update keeps running at timeScale 0, so this block still sees GameResume's change.
            // RESUME lasts one frame: time is restored and play continues.
            if (_isPauseGame == true)
            {
                if (gameState == GameState.PAUSE)
                {
                    Time.timeScale = 0;
                }
            }
            else
            {
                if (gameState == GameState.RESUME)
                {
                    Time.timeScale = 1;
                    gameState = GameState.PLAYING;
                }
            }
        }

        public void AddScore(int aScore)
        {
            if (scoreControl != null)
            {
                scoreControl.AddScore(aScore);
            }
        }

        /// <summary>
        /// Resets timeScale to 1 so a round started after a pause does not begin frozen, stops the
        /// main timer, and shows and restarts the countdown; Update then waits in READY.
        /// </summary>
        public void GameReady()
        {
            Time.timeScale = 1;
            gameState = GameState.READY;

            timer.SetGameStart(false);
            timerStart.gameObject.SetActive(true);
            timerStart.SetGameReady();
        }

        public void GameStart()
        {
            gameState = GameState.PLAYING;

            timer.SetGameStart(true);

            timerStart.IsGameStart = false;

            // Fish are spawned once per round, through the SpawnController singleton.
            SpawnController.Instance.SpawnFish();
        }

        /// <summary>
        /// Passes the score saved under keyScore, or 0 when none is saved, to SetHightScore; the
        /// GAMEOVER state then makes Update call gameOver.SetGameOver once.
        /// </summary>
        public void GameOver()
        {
            gameState = GameState.GAMEOVER;

            scoreControl.SetHightScore(PlayerPrefs.GetInt(keyScore, 0));
        }

        /// <summary>
        /// Accepted only while PLAYING, as GameResume is only while PAUSE, so repeated or
        /// out-of-order presses change nothing.
        /// </summary>
        public void GamePause()
        {
            if (gameState == GameState.PLAYING)
            {
                gameState = GameState.PAUSE;
                _isPauseGame = true;
            }
        }

        public void GameResume()
        {
            if (gameState == GameState.PAUSE)
            {
                gameState = GameState.RESUME;
                _isPauseGame = false;
            }
        }
    }
}
