/*
 * Drives the HitIt mini-game scene through the Host driver and checks it through scene objects,
 * the Timer instance and PlayerPrefs. Each test starts a fresh round from the mini-game menu with
 * Play, which sets the GameStatic values and the unlock_tool pref and then presses the menu
 * buttons. Ready steps frames until an item of a wanted type is active and then waits out its show
 * animation. Click clicks at that item's world position. Together they test the countdown, item
 * lifetimes, scoring per item type, the timer penalty, pause and both end-of-round dialogs.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Dentist.Tests
{
    using Dentist.Minigame.HitIt;

    public class HitItTests
    {
        // GameHitIt from the mini-game menu; unlock_tool 1 is what a level's lock sets.
        static void Play(int unlockTool = 0)
        {
            // NexLevel starts as the opposite of what the scene's UIController sets.
            GameStatic.NexLevel = unlockTool == 1;
            // MiniGameScore 30 and WinMiniGame false give every round the same known start, and
            // the target test later reads WinMiniGame back to see whether the round was won.
            GameStatic.MiniGameScore = 30;
            GameStatic.WinMiniGame = false;
            GameStatic.LuckyBoxOk = false;
            Driver.Boot("miniGameManager");
            Driver.Run("pref unlock_tool " + unlockTool);
            Driver.Run("button BtnHitIt");
            Driver.Run("button BtnPlay");
        }

        /// <summary>
        /// Only active Item components are returned, so an item that was hit or has timed out drops
        /// out of the list.
        /// </summary>
        static List<Item> Items() { return Engine.FindActive<Item>(); }

        /// <summary>Runs frames until an item of that type pops up, then past its show animation.</summary>
        static Item Ready(TypeItem type)
        {
            // The search is capped at 3000 frames, and null is returned if no item of that type
            // showed up, so a caller then fails on the null item.
            for (int i = 0; i < 3000; i++)
            {
                Item item = Items().Find(it => it.typeItem == type);
                if (item != null)
                {
                    // The 0.6 second wait clears the show animation;
                    // AClickDuringTheShowAnimationDoesNothing shows that a click made before it is
                    // ignored.
                    Driver.Run("wait 0.6");
                    return item;
                }
                Engine.Step();
            }
            return null;
        }

        static void Click(Item item)
        {
            Vector3 p = item.transform.position;
            // InvariantCulture keeps a decimal point in the command whatever the machine's locale,
            // so x 1.5 is written as 1.5 and not 1,5.
            Driver.Run(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", p.x, p.y));
        }

        /// <summary>The text of an active object, found by its path ("Dialog/Label").</summary>
        static string Text(string path)
        {
            string[] names = path.Split('/');
            // Only the first name goes through GameObject.Find, so only the root has to be active;
            // each later name is looked up with FindChild under the transform before it.
            Transform t = GameObject.Find(names[0]).transform;
            for (int i = 1; i < names.Length; i++) t = t.FindChild(names[i]);
            return t.GetComponent<Text>().text;
        }

        [Fact]
        public void AfterTheCountdownItemsPopUpInTheHolesAndGoAfterThreeSeconds()
        {
            Play();
            // A 3.9 second wait still falls inside the countdown, so no item may be out yet; the
            // loop below then steps until the first wave appears.
            Driver.Run("wait 3.9");
            Assert.Empty(Items());
            while (Items().Count == 0) Engine.Step();

            List<Item> first = Items();
            // Holes are the scene clones named "Hole(Clone)". There must be nine of them, and
            // every item of the first wave must sit on one of their positions.
            List<Vector3> holes = Engine.SceneObjects().Where(go => go.name == "Hole(Clone)").Select(go => go.transform.position).ToList();
            Assert.Equal(9, holes.Count);
            Assert.All(first, it => Assert.Contains(it.transform.position, holes));
            // The clock is read when the wave appears and again when its last item is gone; the
            // range 2.95 to 3.05 allows for frame steps around three seconds.
            float t0 = Time.time;
            while (first.Exists(it => it.gameObject.activeSelf)) Engine.Step();
            Assert.InRange(Time.time - t0, 2.95f, 3.05f);
            Assert.Equal(0, PlayerPrefs.GetInt("hitit_score"));
        }

        [Fact]
        public void AClickOnAShownPlainItemScoresItsPointsWithItsLabel()
        {
            Play();
            // A RANGSAU hit is worth 100. The score pref and ScoreText both show it, the item is
            // deactivated, and a "Score+100" label with text "+100" appears at the item's x.
            Item item = Ready(TypeItem.RANGSAU);
            Click(item);
            Driver.Run("wait 0.5");
            Assert.Equal(100, PlayerPrefs.GetInt("hitit_score"));
            Assert.Equal("100", Text("ScoreText"));
            Assert.False(item.gameObject.activeSelf);
            GameObject label = GameObject.Find("Score+100");
            Assert.Equal("+100", label.GetComponent<Text>().text);
            Assert.Equal(item.transform.position.x, label.transform.position.x);
        }

        [Fact]
        public void RangXichNeedsTwoClicks()
        {
            Play();
            Item item = Ready(TypeItem.RANGXICH);
            // The first click only reveals childOfRangXich and scores nothing. The second click
            // scores 200 and shows a "Score+200" label.
            Click(item);
            Driver.Run("wait 0.6");
            Assert.True(item.childOfRangXich.activeSelf);
            Assert.Equal(0, PlayerPrefs.GetInt("hitit_score"));
            Click(item);
            Driver.Run("wait 0.5");
            Assert.Equal(200, PlayerPrefs.GetInt("hitit_score"));
            Assert.NotNull(GameObject.Find("Score+200"));
        }

        [Fact]
        public void BomTakesFiveSecondsOffTheTimerAndScoresNothing()
        {
            Play();
            Click(Ready(TypeItem.BOM));
            // The timer is read right after the click and then 0.6 seconds pass. The expected
            // value is therefore the 5 second penalty plus 0.6 seconds of normal countdown, before
            // - 5.6, compared to 2 decimals.
            float before = Timer.Instance.totalTime;
            Driver.Run("wait 0.6");
            Assert.Equal(before - 5.6f, Timer.Instance.totalTime, 2);
            Assert.NotNull(GameObject.Find("Score-5"));
            Assert.Equal(0, PlayerPrefs.GetInt("hitit_score"));
        }

        [Fact]
        public void AClickDuringTheShowAnimationDoesNothing()
        {
            Play();
            while (Items().Count == 0) Engine.Step();
            Item item = Items().Find(it => it.typeItem == TypeItem.RANGSAU);
            Click(item);
            Driver.Run("wait 1");
            Assert.True(item.gameObject.activeSelf);
            Assert.Equal(0, PlayerPrefs.GetInt("hitit_score"));
        }

        [Fact]
        public void PauseStopsTimeAndItemsResumeRestartsThemQuitLoadsTheMenu()
        {
            Play();
            // The first 5 second wait gets the round past its countdown before the pause.
            Driver.Run("wait 5");
            Driver.Run("button BtnPause");
            Assert.NotNull(GameObject.Find("GamePauseDialog"));
            float time = Timer.Instance.totalTime;
            List<Item> items = Items();
            // While the pause dialog is open, 5 more seconds change neither the timer nor the list
            // of active items.
            Driver.Run("wait 5");
            Assert.Equal(time, Timer.Instance.totalTime);
            Assert.Equal(items, Items());

            Driver.Run("button BtnOnClickResume");
            Assert.Null(GameObject.Find("GamePauseDialog"));
            Driver.Run("wait 1");
            // After resume, one second of waiting takes one second off the timer, compared to one
            // decimal.
            Assert.Equal(time - 1f, Timer.Instance.totalTime, 1);

            Driver.Run("button BtnPause");
            Driver.Run("button BtnOnClickQuit");
            Assert.Equal("miniGameManager", Application.loadedLevelName);
        }

        [Fact]
        public void TimeUpWithNexLevelShowsTheGameOverDialogAndDoneLoadsTheMenu()
        {
            Play();
            Click(Ready(TypeItem.RANGSAU));
            // The 100 point hit is made first. The 47 second wait runs past the end of the round,
            // so the dialog shows 100 both as the score and as the high score stored in
            // hitit_hightscore.
            Driver.Run("wait 47");
            Assert.Equal("100", Text("GameOverDialog/Score"));
            Assert.Equal("100", Text("GameOverDialog/HightScore"));
            Assert.Equal(100, PlayerPrefs.GetInt("hitit_hightscore"));
            Driver.Run("button BtnOnlickDone");
            Assert.Equal("miniGameManager", Application.loadedLevelName);
        }

        [Theory]
        [InlineData(2400, true)]
        [InlineData(2300, false)]
        public void TimeUpAgainstTheTargetWinsToTheChoseItemDialogOrGoesBackToGamePlay(int before, bool win)
        {
            // With Play(1) the round runs as if started from a level's lock. The score pref is set
            // only after the item is ready, and the click adds 100. A start of 2400 ends at 2500,
            // which meets the 2500 target: WinMiniGame is true, GameChoseItemDialog opens and
            // GameHitIt stays loaded. A start of 2300 ends at 2400, which falls short, and
            // GamePlay is loaded.
            Play(1);
            Item item = Ready(TypeItem.RANGSAU);
            Driver.Run("pref hitit_score " + before);
            Click(item);
            Driver.Run("wait 47");
            Assert.Equal((before + 100).ToString(), Text("GameTargetDialog/ScorePlayer"));
            Assert.Equal("2500", Text("GameTargetDialog/Target"));
            Driver.Run("button BtnonClickDone");
            Assert.Equal(win, GameStatic.WinMiniGame);
            Assert.Equal(win, GameObject.Find("GameChoseItemDialog") != null);
            Assert.Equal(win ? "GameHitIt" : "GamePlay", Application.loadedLevelName);
        }

        [Fact]
        public void WavesNeverTakeMoreHolesThanAreFreeAndStopAtGameOver()
        {
            Play();
            // Seed 4 makes the waves repeat the same way on every run.
            Random.InitState(4);
            Driver.Run("wait 4.2");
            // A long round, so that the board fills up now and then.
            Timer.Instance.SetTime(150);
            // After every frame no two active items may share a position, which means a wave never
            // puts an item into a hole that is already taken. The loop is long enough to outlast
            // the round, since at the end no items remain and GameOverDialog is open.
            for (int i = 0; i < 7800; i++)
            {
                Engine.Step();
                List<Item> items = Items();
                Assert.Equal(items.Count, items.Select(it => it.transform.position).Distinct().Count());
            }
            Assert.Empty(Items());
            Assert.NotNull(GameObject.Find("GameOverDialog"));
        }

        [Fact]
        public void AHitItemCountsOnceHoweverOftenItIsClicked()
        {
            Play();
            Item item = Ready(TypeItem.RANGSAU);
            // Each item is clicked twice in a row. The score rises by 100 only once, and the timer
            // loses 5 seconds only once, plus the 0.6 seconds of countdown.
            Click(item);
            Click(item);
            Item bom = Ready(TypeItem.BOM);
            Click(bom);
            Click(bom);
            float before = Timer.Instance.totalTime;
            Driver.Run("wait 0.6");
            Assert.Equal(100, PlayerPrefs.GetInt("hitit_score"));
            Assert.Equal(before - 5.6f, Timer.Instance.totalTime, 1);
        }
    }
}
