/*
 * Runs the flappy minigame's state machine as a singleton. Start hands the score keys to the score
 * and dialog components and enters READY. Update then polls the countdown, timer, game-over and
 * pause flags each frame to move between READY, PLAYING, GAMEOVER, PAUSE and RESUME, while Bird
 * and items call AddScore and GameOver and the pause dialog calls GameResume.
 */
using UnityEngine;
using Dentist.Minigame.FlappyBird;

namespace Dentist.Minigame.FlappyBird
{
    public class GameController : MonoBehaviour
    {
        public static GameController Instance = null;

        public Score scoreControl;

        public TimerStart timerStart;

        public Timer timer;

        public GameOver gameOver;

        // Cờ gamestate
        public GameState gameState;

        public Bird bird;

        public GameOverDialog gameOverDialog;

        public GamePauseDialog gamePauseDialog;

        public GameTargetDialog gameTargetDialog;

        public GameChoseItemDialog gameChoseItemDialog;

        /// <summary>
        /// Makes gameOver.SetGameOver run once even though GAMEOVER stays set frame after frame;
        /// nothing resets it.
        /// </summary>
        private bool _callGameOverOneTime;

        public string keyScore = "flappybird_score";

        public string keyHightScore = "flappybird_hightscore";

        private bool _isPauseGame;

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            // Reassigned here so any inspector values for the keys are replaced before Start hands
            // them to the score and dialog components.
            keyScore = "flappybird_score";
            keyHightScore = "flappybird_hightscore";
        }
        // Use this for initialization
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

            GameReady();
        }

        // Update is called once per frame
        void Update()
        {
            /// Bắt sự kiện cho bắt đầu game
            if (timerStart != null && gameState == GameState.READY)
            {
                // GameStart clears IsGameStart, so this transition fires only once per countdown.
                if (timerStart.IsGameStart == true)
                {
                    GameStart();
                }
            }

            /// Bắt sự kiện thua game khi hết thời gian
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

            /// Bắt sự kiện thua game khi bird va chạm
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
                // The flag is cleared before a dialog opens, so each game-over sequence shows a
                // single dialog.
                if (gameOver.IsGameOver == true)
                {
                    gameOver.IsGameOver = false;
                    // NexLevel true opens the game-over dialog; otherwise the target dialog
                    // compares the score with the target.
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

            // Pausing takes two steps: GamePause and GameResume set the state and flag, and this
            // block applies the time scale on the next frame. RESUME lasts only until this block
            // turns it back into PLAYING.
            if (_isPauseGame == true)
            {
                if (gameState == GameState.PAUSE)
                {
                    /// Pause game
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

        /// <summary>
        /// Phương thức tăng điểm lên
        /// </summary>
        public void AddScore()
        {
            if (scoreControl != null)
            {              
                scoreControl.AddScore(1);
            }
        }

        public void GameReady()
        {
            Time.timeScale = 1;
            gameState = GameState.READY;

            // timer and timerStart must be assigned here, unlike scoreControl and bird, which are
            // null-checked.
            timer.SetGameStart(false);
            timerStart.gameObject.SetActive(true);
            timerStart.SetGameReady();
        }

        public void GameStart()
        {
            gameState = GameState.PLAYING;

            timer.SetGameStart(true);

            timerStart.IsGameStart = false;

            if (bird != null)
            {
                bird.StartJump();
            }
        }

        public void GameOver()
        {
            gameState = GameState.GAMEOVER;

            // Passes the value stored under keyScore, or 0 when the key is missing, to the score
            // component's high-score update.
            scoreControl.SetHightScore(PlayerPrefs.GetInt(keyScore, 0));
        }

        public void GamePause()
        {
            /// Kiểm tra xem trạng thái của Gameobject 
            if (gameState == GameState.PLAYING)
            {
                gameState = GameState.PAUSE;
                _isPauseGame = true;
            }

        }

        public void GameResume()
        {
            /// Kiểm tra xem trạng thái của Gameobject 
            if (gameState == GameState.PAUSE)
            {
                gameState = GameState.RESUME;
                _isPauseGame = false;
            }
        }
    }

}
