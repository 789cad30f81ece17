/*
 * Runs one HitIt round through the same READY, PLAYING, GAMEOVER, PAUSE and RESUME cycle as the
 * fishing controller. It also spawns item waves itself on a countdown while PLAYING. It forwards
 * extra time and score animations to Timer and ScoreAnimation. The items and dialogs reach it
 * through the static Instance.
 */
using UnityEngine;

namespace Dentist.Minigame.HitIt
{
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Set only by the first controller to run Awake.
        /// </summary>
        public static GameController Instance = null;

        public Score scoreControl;

        public TimerStart timerStart;

        public Timer timer;

        public GameOver gameOver;

        public ScoreAnimation scoreAnimation;

        public GameState gameState;

        public GameOverDialog gameOverDialog;

        public GamePauseDialog gamePauseDialog;

        public GameTargetDialog gameTargetDialog;

        public GameChoseItemDialog gameChoseItemDialog;

        public string keyScore = "hitit_score";

        public string keyHightScore = "hitit_hightscore";

        // Seconds between two waves of items.
        public float timeSpawn = 1.0f;

        /// <summary>
        /// Seconds left until the next wave is tried; GameStart zeroes it so the first attempt
        /// comes on the first PLAYING frame.
        /// </summary>
        private float _timeSpawn;

        private bool _callGameOverOneTime;

        private bool _isPauseGame;

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
        }

        /// <summary>
        /// Nothing here or in Update is null-checked, so scoreControl, gameOverDialog, timer,
        /// timerStart and gameOver must all be assigned.
        /// </summary>
        void Start()
        {
            scoreControl.keyScore = keyScore;
            scoreControl.keyHightScore = keyHightScore;
            scoreControl.ResetScore();

            gameOverDialog.keyScore = keyScore;
            gameOverDialog.keyHightScore = keyHightScore;

            GameReady();
        }

        void Update()
        {
            if (gameState == GameState.READY && timerStart.IsGameStart == true)
            {
                GameStart();
            }

            if (gameState == GameState.PLAYING)
            {
                // Once the timer has run out, no more waves are tried, not even in that frame.
                if (timer.IsGameOver == true)
                {
                    GameOver();
                }
                else
                {
                    // Example with timeSpawn 1.0: attempts come at 0 s, then about 1 s, 2 s and so
                    // on of play. The countdown is reset whether or not SpawnWave spawns, so a
                    // wave skipped for lack of room is retried only a full timeSpawn later. Any
                    // overshoot past zero is dropped.
                    _timeSpawn -= Time.deltaTime;
                    if (_timeSpawn <= 0.0f)
                    {
                        _timeSpawn = timeSpawn;
                        SpawnWave();
                    }
                }
            }

            // Runs the one-shot game-over sequence: SetGameOver once, then a single dialog as soon
            // as gameOver reports it has finished.
            if (gameState == GameState.GAMEOVER && _callGameOverOneTime == false)
            {
                _callGameOverOneTime = true;
                gameOver.SetGameOver();
            }
            if (gameOver.IsGameOver == true)
            {
                gameOver.IsGameOver = false;
                if (GameStatic.NexLevel == true)
                {
                    gameOverDialog.OnShow();
                }
                else
                {
                    gameTargetDialog.OnShow();
                }
            }

            // Time freezes only while both the flag and the state say paused; RESUME is a
            // one-frame state that restores time and returns to PLAYING.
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

        /// <summary>
        /// SpawnItem(n) takes up to n + 1 positions, and one more one time in ten for a clock, so
        /// a wave waits until that many are free. An item holds its position while it is active.
        /// </summary>
        void SpawnWave()
        {
            // Random.Range with ints excludes the upper bound, so number is 0, 1 or 2 and a wave
            // needs 2 to 4 free positions. Example: 6 positions and 3 active children give free 3,
            // which is enough for number 0 or 1 but not 2.
            int number = Random.Range(0, 3);
            Transform container = ItemSpawner.Instance.itemContainer;
            int free = ItemSpawner.Instance.positionItem.Length;
            // Every active child of itemContainer counts as holding a position.
            for (int i = 0; i < container.childCount; ++i)
            {
                if (container.GetChild(i).gameObject.activeSelf)
                {
                    free--;
                }
            }
            if (free >= number + 2)
            {
                ItemSpawner.Instance.SpawnItem(number);
            }
        }

        public void GameReady()
        {
            // Resets timeScale so a restart after a pause is not frozen, stops the main timer and
            // restarts the countdown.
            Time.timeScale = 1;
            gameState = GameState.READY;

            timer.SetGameStart(false);
            timerStart.gameObject.SetActive(true);
            timerStart.SetGameReady();
        }

        public void GameStart()
        {
            gameState = GameState.PLAYING;
            _timeSpawn = 0.0f;

            timer.SetGameStart(true);

            timerStart.IsGameStart = false;
        }

        public void GameOver()
        {
            gameState = GameState.GAMEOVER;

            // Passes the saved running score, 0 when none, to SetHightScore.
            scoreControl.SetHightScore(PlayerPrefs.GetInt(keyScore, 0));
        }

        /// <summary>
        /// Accepted only while PLAYING, as GameResume is only while PAUSE, so repeated presses
        /// change nothing.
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

        public void AddScore(int aScore)
        {
            scoreControl.AddScore(aScore);
        }

        /// <summary>
        /// Forwarded unchecked to timer.AddTimer, as SetScoreAnimation is to scoreAnimation.
        /// </summary>
        public void AddTimer(int aTime)
        {
            timer.AddTimer(aTime);
        }

        public void SetScoreAnimation(Vector3 aPos, int aScore)
        {
            scoreAnimation.SetAnimationMove(aPos, aScore);
        }
    }
}
