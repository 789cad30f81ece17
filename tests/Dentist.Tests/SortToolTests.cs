/*
 * Drives the SortTool mini-game, where tools wait in HomItemSpawner's queue and only the head can
 * be dragged toward the side of its matching HomItem. Play boots the menu, sets the sound and
 * unlock_tool prefs, starts the game and waits past the countdown. Sort reads the head's type,
 * finds the x of its home and drags toward that side or the other with Drag. The tests check
 * scoring, the wrong-side error, how the homes grow, pause, both end dialogs with the target of
 * 40, the reset at each round's start and the reuse of pooled tools.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Dentist.Tests
{
    using Dentist.Minigame.SortTools;

    public class SortToolTests
    {
        // SortToolGame from the mini-game menu, as from a Lock when unlockTool is 1, run past its countdown.
        static void Play(int sound = 0, int unlockTool = 0)
        {
            GameStatic.LuckyBoxOk = false;
            Driver.Boot("miniGameManager");
            Driver.Run("pref sound " + sound);
            Driver.Run("pref unlock_tool " + unlockTool);
            Driver.Run("button BtnSortTool");
            Driver.Run("button BtnPlay");
            Driver.Run("wait 4.5");
        }

        /// <summary>
        /// Peek leaves the queue as it is, and its head is the only tool a drag can move.
        /// </summary>
        static ToolItem First() { return HomItemSpawner.Instance.toolItemQueue.Peek().GetComponent<ToolItem>(); }

        /// <summary>
        /// Single throws unless exactly one active home has that type.
        /// </summary>
        static float HomeX(TypeItem type) { return Engine.FindActive<HomItem>().Single(h => h.type == type).transform.position.x; }

        static void Drag(float y, float x)
        {
            // The press is at x 0 and the given y, and the move keeps the same y, so the drag is
            // sideways only. The release follows a one-second wait.
            Driver.Run("press 0 " + y);
            Driver.Run("move " + x + " " + y);
            Driver.Run("wait 1");
            Driver.Run("release");
        }

        // Drags the head of the queue toward its home's side (or the other one).
        static ToolItem Sort(bool rightSide = true)
        {
            ToolItem tool = First();
            // The side is chosen by the sign of the home's x. For example, a home at x 1.5 gives a
            // drag to 2 when rightSide is true and to -2 when it is false.
            Drag(-4.5f, (HomeX(tool.type) > 0) == rightSide ? 2f : -2f);
            return tool;
        }

        static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

        static AudioSource Audio() { return GameObject.Find("AudioMinigame").GetComponent<AudioSource>(); }

        [Fact]
        public void DraggingTheFirstToolSortsItScoresAndGrowsTheHomesAtSixAndTwelve()
        {
            // The sound pref is 1 here, and the test reads the clips AudioMinigame played.
            Play(1);
            GameObject second = HomItemSpawner.Instance.toolItemQueue.ElementAt(1);
            ToolItem sorted = Sort();
            Assert.False(sorted.gameObject.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("sorttool_score"));
            Assert.Equal("1", Text("ScoreText"));
            Assert.Equal("sortTool", Audio().played.Last().name);
            // The second tool becomes the head and moves down to y -4.5, the slot the sorted tool
            // left.
            Assert.Same(second, First().gameObject);
            Assert.Equal(-4.5f, second.transform.position.y, 3);

            // The wrong side: the tool stays, shakes and plays the error sound.
            ToolItem wrong = Sort(false);
            Assert.Same(wrong, First());
            Assert.Equal(-4.5f, wrong.transform.position.y, 3);
            Assert.Equal("default", wrong.GetComponent<Animation>().clipPlaying);
            Assert.Equal("sortToolError", Audio().played.Last().name);
            Assert.Equal(1, PlayerPrefs.GetInt("sorttool_score"));

            // A drag on the second tool never moves it: only the head of the queue moves.
            GameObject next = HomItemSpawner.Instance.toolItemQueue.ElementAt(1);
            // Slot 1 lies at -4.5 + 2.5 = -2, so a press at y -2 lands on the second tool, yet it
            // stays where it is.
            Drag(-2f, HomeX(next.GetComponent<ToolItem>().type) > 0 ? 2f : -2f);
            Assert.True(next.activeSelf);
            Assert.Equal(new Vector3(0f, -2f, 0f), next.transform.position);

            for (int score = PlayerPrefs.GetInt("sorttool_score"); score < 12; score++)
            {
                // Below a score of 6 there are two homes, and from 6 to 11 there are three; at 12,
                // four distinct home types are out.
                Assert.Equal(score < 6 ? 2 : 3, Engine.FindActive<HomItem>().Count);
                Sort();
            }
            Assert.Equal(12, PlayerPrefs.GetInt("sorttool_score"));
            Assert.Equal(4, Engine.FindActive<HomItem>().Select(h => h.type).Distinct().Count());
        }

        [Fact]
        public void PauseStopsTheRoundResumeRestartsItAndQuitGoesBackToTheMenu()
        {
            Play();
            Driver.Run("button BtnPause");
            Assert.True(GameObject.Find("GamePauseDialog") != null);
            string time = Text("TimerText");
            ToolItem first = First();
            // While paused, timeScale is 0, so drags to either side leave the head, the timer text
            // and the score as they were.
            Drag(-4.5f, 2f);
            Drag(-4.5f, -2f);
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(time, Text("TimerText"));
            Assert.Same(first, First());
            Assert.Equal(0, PlayerPrefs.GetInt("sorttool_score"));

            Driver.Run("button BtnOnClickResume");
            // Two seconds after resume the state is PLAYING again and the timer text has moved on.
            Driver.Run("wait 2");
            Assert.Equal(GameState.PLAYING, GameController.Instance.gameState);
            Assert.NotEqual(time, Text("TimerText"));
            Sort();
            Assert.Equal(1, PlayerPrefs.GetInt("sorttool_score"));

            Driver.Run("button BtnPause");
            Driver.Run("button BtnOnClickQuit");
            Assert.Equal("miniGameManager", Application.loadedLevelName);
        }

        [Fact]
        public void TimeUpEndsTheRoundInTheGameOverDialogWhenNotFromALock()
        {
            // NexLevel is false, so the round ends in GameOverDialog without a target dialog. The
            // 46 second wait outlasts the 45 second round, and the two sorts make both the score
            // and the high score 2.
            GameStatic.NexLevel = false;
            Play();
            Sort();
            Sort();
            Driver.Run("wait 46");
            Assert.Equal(GameState.GAMEOVER, GameController.Instance.gameState);
            Assert.True(GameObject.Find("GameOverDialog") != null && GameObject.Find("GameTargetDialog") == null);
            Assert.Equal("2", GameController.Instance.gameOverDialog.score.text);
            Assert.Equal("2", Text("HightScore"));
            Driver.Run("button BtnOnlickDone");
            Assert.Equal("miniGameManager", Application.loadedLevelName);
        }

        [Fact]
        public void TimeUpFromALockComparesTheScoreWithTheTargetOf40()
        {
            // Each pass starts from a lock with unlock_tool 1. Forty sorts meet the target of 40
            // and win; thirty-nine lose, and since that pass runs last, GamePlay is the scene left
            // loaded.
            foreach (int sorts in new[] { 40, 39 })
            {
                GameStatic.NexLevel = true;
                GameStatic.MiniGameScore = 30;
                Play(0, 1);
                for (int i = 0; i < sorts; i++)
                {
                    Sort();
                }
                Driver.Run("wait 46");
                Assert.Equal(sorts.ToString(), Text("ScorePlayer"));
                Assert.Equal("40", Text("Target"));
                Driver.Run("button BtnonClickDone");
                Assert.Equal(sorts == 40, GameStatic.WinMiniGame);
                Assert.Equal(sorts == 40, GameObject.Find("GameChoseItemDialog") != null);
            }
            Assert.Equal("GamePlay", Application.loadedLevelName);
        }

        [Fact]
        public void ToolsMoveOnlyWhileTheRoundRunsAndEachRoundStartsFromZeroKeepingTheBest()
        {
            Driver.Boot("miniGameManager");
            Driver.Run("button BtnSortTool");
            // The prefs are set before BtnPlay. The round still starts its score at 0, while the
            // stored high score of 5 is kept.
            Driver.Run("pref sorttool_score 9");
            Driver.Run("pref sorttool_hightscore 5");
            Driver.Run("button BtnPlay");
            Driver.Run("wait 0.1");
            Assert.Equal(0, PlayerPrefs.GetInt("sorttool_score"));
            ToolItem first = First();
            // At 0.1 seconds the countdown is still running, so the head does not move and the
            // timer stays at its full 45 seconds.
            Sort();
            Assert.Same(first, First());
            Assert.Equal(45f, Timer.Instance.totalTime);

            Driver.Run("wait 4.5");
            // One sort after the countdown scores 1. After 46 more seconds the round is over and a
            // drag no longer moves the head. As 1 is below 5, HightScore stays "5".
            Sort();
            Driver.Run("wait 46");
            first = First();
            Sort();
            Assert.Same(first, First());
            Assert.Equal(1, PlayerPrefs.GetInt("sorttool_score"));
            Assert.Equal("5", Text("HightScore"));
        }

        [Fact]
        public void PooledToolsComeBackCleanAndTheQueueKeepsItsSixSlots()
        {
            Play();
            // After 20 sorts the queue still holds six tools, five active and the sixth inactive.
            // Slot i sits at y = -4.5 + 2.5i, so -4.5, -2, 0.5, 3, 5.5 and 8. Every tool has unit
            // scale and is parented to ToolContainer, and only the head has isFirstElement set.
            for (int i = 0; i < 20; i++)
            {
                Sort();
            }
            Assert.Equal(20, PlayerPrefs.GetInt("sorttool_score"));
            GameObject[] queue = HomItemSpawner.Instance.toolItemQueue.ToArray();
            Assert.Equal(6, queue.Length);
            for (int i = 0; i < 6; i++)
            {
                Assert.Equal(i < 5, queue[i].activeSelf);
                Assert.Equal(new Vector3(0f, -4.5f + 2.5f * i, 0f), queue[i].transform.position);
                Assert.Equal(Vector3.one, queue[i].transform.localScale);
                Assert.Equal(i == 0, queue[i].GetComponent<ToolItem>().isFirstElement);
                Assert.Same(GameObject.Find("ToolContainer").transform, queue[i].transform.parent);
            }
        }
    }
}
