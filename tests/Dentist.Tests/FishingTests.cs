/*
 * Plays the fishing mini-game through Driver commands: Play boots the mini-game menu and presses
 * Play. The checks read the Line's TestLuoicau state (DIDONG while it swings, THA while the hook
 * drops, KEO while it is pulled back), along with the Hook and the active Fish. Catch times its
 * clicks so the hook meets a swimming fish, and WaitWhile steps time until the line leaves a
 * state. Most tests first wait 4.5 s so the countdown ends and the fish are swimming.
 */
using System.Linq;
using Dentist.Minigame.Fishing;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Dentist.Tests
{
    public class FishingTests
    {
        static void Run(params string[] lines)
        {
            foreach (string line in lines)
            {
                Driver.Run(line);
            }
        }

        /// <summary>miniGameManager → fishing entry → Play (the countdown follows).</summary>
        static void Play(int unlockTool)
        {
            // Cleared before each boot, because static fields keep their values between tests.
            GameStatic.LuckyBoxOk = false;
            Driver.Boot("miniGameManager");
            Run("pref unlock_tool " + unlockTool, "pref sound 1", "button BtnFishing", "button BtnPlay");
        }

        static TestLuoicau Line() { return GameObject.Find("Line").GetComponent<TestLuoicau>(); }

        static Transform Hook() { return GameObject.Find("Hook").transform; }

        static Fish[] Swimming() { return Engine.FindActive<Fish>().Where(f => !f.isCatch).ToArray(); }

        static string Text(string parent, string name) { return GameObject.Find(parent).transform.FindChild(name).GetComponent<Text>().text; }

        /// <summary>Drops the hook when a fish will cross its path, until one hangs on it.</summary>
        static Fish Catch()
        {
            // At most 1500 steps, after which Catch gives up and returns null.
            for (int i = 0; i < 1500; i++)
            {
                // d is the hook's offset from the line's pivot, so it points along the current
                // swing.
                Vector3 d = Hook().position - Line().transform.position;
                bool aim = Line().typeAction == TypeAction.DIDONG && Swimming().Any(f =>
                {
                    // reach is how many lengths of d the hook must travel for its y to drop from
                    // 4.41 to the fish's row; with d.y -1 and a fish at y -2.5 it is 6.91.
                    float reach = (4.41f - f.transform.position.y) / -d.y;
                    // Predicts the fish's x when the hook arrives, moving the fish at its speed
                    // for (reach - 1) divided by the hook's speed.
                    float x = f.transform.position.x + f.speed * (reach - 1f) / Hook().GetComponent<Hook>().speed;
                    // Aims only at a row within reach (under 15) whose predicted x lies within 0.8
                    // of 1 + reach * d.x.
                    return reach < 15f && Mathf.Abs(x - 1f - reach * d.x) < 0.8f;
                });
                Run(aim ? "click 0 0" : "wait 0.02");
                // The first fish marked isCatch ends the search, even while it is still being
                // pulled up.
                Fish caught = Engine.FindActive<Fish>().FirstOrDefault(f => f.isCatch);
                if (caught != null)
                {
                    return caught;
                }
            }
            return null;
        }

        static void WaitWhile(TypeAction state)
        {
            while (Line().typeAction == state)
            {
                Run("wait 0.02");
            }
        }

        [Fact]
        public void AfterTheCountdownThreeToFiveFishSwimOnDistinctRows()
        {
            Play(1);
            // At 3.8 s no fish has spawned yet, but the line already swings.
            Run("wait 2", "click 0 0", "wait 1.8");
            Assert.Empty(Engine.FindActive<Fish>());
            Assert.Equal(TypeAction.DIDONG, Line().typeAction);
            Run("wait 0.6");
            Fish[] fish = Swimming();
            Assert.InRange(fish.Length, 3, 5);
            // Each fish swims on its own row, and the sorting orders run from 1 up to the number
            // of fish.
            Assert.Equal(fish.Length, fish.Select(f => f.transform.localPosition.y).Distinct().Count());
            Assert.Equal(Enumerable.Range(1, fish.Length), fish.Select(f => f.GetComponent<SpriteRenderer>().sortingOrder).OrderBy(n => n));
            float x = fish[0].transform.localPosition.x;
            Run("wait 1");
            Assert.True(fish[0].transform.localPosition.x > x);
        }

        [Fact]
        public void ACaughtFishScoresIsReplacedOnItsRowAndTheLineSwingsAgain()
        {
            Play(1);
            Run("wait 4.5");
            int count = Swimming().Length;
            Fish fish = Catch();
            // A catch switches the line to KEO and makes the fish a child of the hook.
            Assert.Equal(TypeAction.KEO, Line().typeAction);
            Assert.Same(Hook(), fish.transform.parent);
            // The row and layer are kept so the fish that replaces the caught one can be found.
            float row = fish.cacheBeginPosition.y;
            int layer = fish.Layer, score = fish.score;
            WaitWhile(TypeAction.KEO);
            // The catch's score is saved in the fishing_score pref and shown in ScoreText.
            Assert.Equal(score, PlayerPrefs.GetInt("fishing_score"));
            Assert.Equal(score.ToString(), Text("Score", "ScoreText"));
            Assert.Equal("fish", GameObject.Find("AudioMinigame").GetComponent<AudioSource>().played.Last().name);
            Fish[] now = Swimming();
            Assert.Equal(count, now.Length);
            // There is one fish per layer, so exactly one swimmer takes the caught fish's layer,
            // on the same row and starting left of x -14.
            Fish fresh = now.Single(f => f.Layer == layer);
            Assert.Equal(row, fresh.transform.localPosition.y);
            Assert.True(fresh.transform.localPosition.x < -14f);
            Vector3 at = Hook().position;
            Run("wait 0.1");
            // Once the pull ends the line swings again, so the hook moves within 0.1 s.
            Assert.NotEqual(at, Hook().position);
        }

        [Fact]
        public void AMissComesBackEmptyAndClicksWhileTheHookIsOutDoNothing()
        {
            Play(1);
            Run("wait 4.5");
            // Near the swing's end the hook cannot reach the top row (y -2.5).
            while (Mathf.Abs(Hook().position.x - 1f) < 0.93f)
            {
                Run("wait 0.02");
            }
            Run("click 0 0");
            Quaternion swing = Line().transform.rotation;
            float y = Hook().localPosition.y;
            // A click while the hook drops is ignored: the line stays in THA and the hook keeps
            // going down.
            Run("click 0 0");
            Assert.Equal(TypeAction.THA, Line().typeAction);
            Assert.True(Hook().localPosition.y < y);
            WaitWhile(TypeAction.THA);
            y = Hook().localPosition.y;
            // A click during the pull changes nothing either, and the line keeps the rotation it
            // had when the hook was dropped.
            Run("click 0 0");
            Assert.Equal(TypeAction.KEO, Line().typeAction);
            Assert.True(Hook().localPosition.y > y);
            Assert.Equal(swing, Line().transform.rotation);
            WaitWhile(TypeAction.KEO);
            // After the pull the hook is back at local y -1, with no score and no sound played.
            Assert.Equal(-1f, Hook().localPosition.y);
            Assert.Equal(0, PlayerPrefs.GetInt("fishing_score"));
            Assert.Empty(GameObject.Find("AudioMinigame").GetComponent<AudioSource>().played);
        }

        [Fact]
        public void PauseStopsTimeResumeRestartsItQuitLoadsTheMenu()
        {
            Play(1);
            Run("wait 5", "button BtnPause");
            Assert.NotNull(GameObject.Find("GamePauseDialog"));
            Vector3 fish = Swimming()[0].transform.position;
            string time = Text("Timer", "TimerText");
            // Clicks while paused neither drop the hook nor move time.
            Run("click 0 0", "wait 2");
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(fish, Swimming()[0].transform.position);
            Assert.Equal(time, Text("Timer", "TimerText"));
            Assert.Equal(TypeAction.DIDONG, Line().typeAction);
            Run("button BtnOnClickResume", "wait 1.5");
            Assert.Null(GameObject.Find("GamePauseDialog"));
            Assert.NotEqual(time, Text("Timer", "TimerText"));
            Run("button BtnPause", "button BtnOnClickQuit");
            Assert.Equal("miniGameManager", Application.loadedLevelName);
        }

        [Fact]
        public void TimeUpOpensTheGameOverDialogOrTheTargetDialogAsNexLevelSays()
        {
            Play(0);
            Run("pref fishing_hightscore 3", "wait 4.5");
            int score = Catch().score;
            Run("wait 46");
            Assert.True(GameStatic.NexLevel);
            Assert.Equal(score.ToString(), Text("GameOverDialog", "Score"));
            Assert.Equal(score.ToString(), Text("GameOverDialog", "HightScore"));
            // From the menu, with NexLevel set at time up, only GameOverDialog opens.
            Assert.Null(GameObject.Find("GameTargetDialog"));
            // Clicks after time up leave the hook still.
            Run("click 0 0", "wait 0.5");
            Assert.Equal(TypeAction.DIDONG, Line().typeAction);
            Run("button BtnOnlickDone");
            Assert.Equal("miniGameManager", Application.loadedLevelName);

            // Set to true first, so the check below shows that a lost round from a Lock clears it.
            GameStatic.WinMiniGame = true;
            Play(1);
            Run("wait 51");
            Assert.False(GameStatic.NexLevel);
            Assert.Null(GameObject.Find("GameOverDialog"));
            // With no catch in 51 s, the score is 0 against the target of 40.
            Assert.Equal("0", Text("GameTargetDialog", "ScorePlayer"));
            Assert.Equal("40", Text("GameTargetDialog", "Target"));
            Run("button BtnonClickDone");
            Assert.False(GameStatic.WinMiniGame);
            Assert.Equal("GamePlay", Application.loadedLevelName);
        }

        [Fact]
        public void AWinAgainstTheTargetOpensTheChoseItemDialog()
        {
            GameStatic.WinMiniGame = false;
            Play(1);
            Run("wait 4.5");
            // Catches until the saved score reaches the target of 40; each Catch must succeed.
            while (PlayerPrefs.GetInt("fishing_score") < 40)
            {
                Assert.NotNull(Catch());
            }
            Run("wait 46", "button BtnonClickDone");
            Assert.True(GameStatic.WinMiniGame);
            Assert.NotNull(GameObject.Find("GameChoseItemDialog"));
            // A win stays in the fishing scene and offers the item choice there.
            Assert.Equal("GameFishing", Application.loadedLevelName);
        }

        [Fact]
        public void CaughtFishComeBackFromThePoolSwimmingAndFishRestartTheirRowPastTheFarSide()
        {
            Play(1);
            Run("wait 4.5");
            int count = Swimming().Length;
            Fish[] caught = new Fish[4];
            for (int i = 0; i < 4; i++)
            {
                caught[i] = Catch();
                // Each pull runs to its end before the next catch, so the caught fish can come
                // back.
                WaitWhile(TypeAction.KEO);
            }
            Fish[] fish = Engine.FindActive<Fish>().ToArray();
            // At least one caught fish is active again, and none of the active fish is marked
            // caught.
            Assert.Contains(caught, f => f.gameObject.activeSelf);
            Assert.Equal(count, fish.Select(f => f.Layer).Distinct().Count());
            Assert.All(fish, f => Assert.False(f.isCatch));

            Fish fast = fish.OrderBy(f => f.speed).Last();
            Vector3 at = fast.transform.localPosition;
            // Follows the fastest fish until its x drops, which marks its jump back to the start
            // of its row.
            while (fast.transform.localPosition.x >= at.x)
            {
                at = fast.transform.localPosition;
                Run("wait 0.02");
            }
            Assert.True(at.x > 14.5f);
            // The fish passed x 14.5 and then restarted at x -15 on the same row.
            Assert.Equal(new Vector3(-15f, at.y, 0f), fast.transform.localPosition);
        }
    }
}
