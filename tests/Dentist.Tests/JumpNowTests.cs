using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dentist.Minigame.JumpNow;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using JumpController = Dentist.Minigame.JumpNow.GameController;

namespace Dentist.Tests
{
    public class JumpNowTests
    {
        static Transform Jumper { get { return GameObject.Find("Jumper").transform; } }
        static Transform Cam { get { return Camera.main.transform; } }
        static int Score { get { return PlayerPrefs.GetInt("jumpnow_score"); } }
        static GameState State { get { return JumpController.Instance.gameState; } }
        static List<float> QueueY { get { return SpawnItemController.Instance.itemGroupQueue.Select(g => g.transform.position.y).ToList(); } }

        /// <summary>The menu, JumpNow's play button, and the countdown run out.</summary>
        static void Play(int unlockTool)
        {
            Driver.Boot("miniGameManager");
            Driver.Run("pref unlock_tool " + unlockTool);
            Driver.Run("button BtnJumpNow");
            Driver.Run("button BtnPlay");
            Driver.Run("wait 4.5");
        }

        /// <summary>Frames until done, at most 20 s of them.</summary>
        static void Until(Func<bool> done)
        {
            for (int i = 0; i < 1000 && !done(); i++)
            {
                Driver.Run("wait 0.02");
            }
        }

        static void MoveTo(float x) { Driver.Run("move " + x.ToString(CultureInfo.InvariantCulture) + " 0"); }

        /// <summary>Steers, a frame a move, under the lowest item above the jumper, as a player would.</summary>
        static void Climb(int score)
        {
            for (int i = 0; i < 5000 && Score < score && State == GameState.PLAYING; i++)
            {
                Transform next = SpawnItemController.Instance.itemGroupQueue.SelectMany(g => Enumerable.Range(0, g.transform.childCount).Select(g.transform.GetChild))
                    .Where(t => t.gameObject.activeSelf && t.position.y > Jumper.position.y + 0.5f).OrderBy(t => t.position.y).FirstOrDefault();
                MoveTo(next != null ? next.position.x : Jumper.position.x);
            }
        }

        /// <summary>Steers clear of every item (they lie within 2.7 of the middle), lets it fall until
        /// the round ends, and gives the end dialog time to open; returns how long the fall took.</summary>
        static float Fall()
        {
            MoveTo(-3f);
            float start = Time.time;
            Until(() => State == GameState.GAMEOVER);
            float took = Time.time - start;
            Driver.Run("wait 1.5");
            return took;
        }

        [Fact]
        public void TheJumperClimbsOnItemsTheCameraAndBackgroundFollowAndAMissEndsItAsTheCameraFollowsTheFall()
        {
            Driver.Boot("miniGameManager");
            Driver.Run("pref sound 1");
            Driver.Run("button BtnJumpNow");
            Driver.Run("button BtnPlay");
            Driver.Run("wait 3.5");
            Assert.Equal(-3f, Jumper.position.y);
            Rigidbody2D body = Jumper.GetComponent<Rigidbody2D>();
            Until(() => Score > 0);
            // The first item touched: ten points, and the jumper is sent up again.
            Assert.Equal(10, Score);
            Assert.Equal(13f, body.velocity.y);
            Assert.Equal(new[] { "jumping", "jump" }, AudioMinigame.Instance.audioSource.played.Select(c => c.name));
            Assert.Equal(new List<float> { 3f, 11f, 19f, 27f, 35f }, QueueY);

            Climb(300);
            Assert.True(Jumper.position.y > 60f);
            Assert.Equal(Jumper.position.y, Cam.position.y);
            List<float> bg = Engine.SceneObjects().Where(o => o.name == "BG").Select(o => o.transform.position.y).ToList();
            Assert.True(bg.Min() > 0f && bg.Max() > 59f);
            List<float> queue = QueueY;
            Assert.Equal(5, queue.Count);
            // The groups passed have left: the lowest queued is the one the jumper is among.
            Assert.True(queue[0] > Jumper.position.y - 8f);
            Assert.Equal(queue[0] + 32f, queue[4], 3);

            // A miss ends the round within about two seconds, high above the start.
            Assert.True(Fall() < 3f && State == GameState.GAMEOVER);
            Assert.True(Jumper.position.y > 20f && Jumper.position.y == Cam.position.y);
            Assert.NotNull(GameObject.Find("GameOverImage"));
            Assert.Equal(Score, PlayerPrefs.GetInt("jumpnow_hightscore"));
        }

        [Fact]
        public void TheTargetIs900AndPauseStopsResumeRestartsQuitGoesToTheMenu()
        {
            GameStatic.MiniGameScore = 0;
            Play(1);
            Assert.Equal("900", GameObject.Find("TargetScore").transform.FindChild("Text").GetComponent<Text>().text);
            Assert.Equal(900, GameStatic.MiniGameScore);

            Driver.Run("button BtnPause");
            float y = Jumper.position.y;
            Driver.Run("wait 1");
            Assert.Equal(GameState.PAUSE, State);
            Assert.Equal(y, Jumper.position.y);

            Driver.Run("button BtnOnClickResume");
            Driver.Run("wait 0.2");
            Assert.Equal(GameState.PLAYING, State);
            Assert.NotEqual(y, Jumper.position.y);

            Driver.Run("button BtnPause");
            Driver.Run("button BtnOnClickQuit");
            Assert.Equal("miniGameManager", Application.loadedLevelName);
        }

        [Fact]
        public void GameOverShowsTheGameOverDialogWithNexLevelElseTheTargetDialog()
        {
            // unlock_tool 0: the UIController sets NexLevel; the dialog shows the score and the best.
            GameStatic.NexLevel = false;
            GameStatic.LuckyBoxOk = false;
            Play(0);
            PlayerPrefs.SetInt("jumpnow_hightscore", 5000);
            Climb(50);
            Fall();
            Assert.True(GameStatic.NexLevel);
            Assert.Equal(Score.ToString(), JumpController.Instance.gameOverDialog.score.text);
            Assert.Equal("5000", GameObject.Find("HightScore").GetComponent<Text>().text);
            Driver.Run("button BtnOnlickDone");
            Assert.Equal("miniGameManager", Application.loadedLevelName);

            // unlock_tool 1, under 900: back to GamePlay.
            GameStatic.WinMiniGame = true;
            Play(1);
            Fall();
            Assert.False(GameStatic.NexLevel);
            Assert.Equal("900", GameObject.Find("Target").GetComponent<Text>().text);
            Assert.Equal(Score.ToString(), GameObject.Find("ScorePlayer").GetComponent<Text>().text);
            Driver.Run("button BtnonClickDone");
            Assert.False(GameStatic.WinMiniGame);
            Assert.Equal("GamePlay", Application.loadedLevelName);

            // 900 reached: the chose-item dialog.
            GameStatic.WinMiniGame = false;
            Play(1);
            Climb(900);
            Fall();
            Driver.Run("button BtnonClickDone");
            Assert.True(GameStatic.WinMiniGame);
            Assert.NotNull(GameObject.Find("GameChoseItemDialog"));
        }

        [Fact]
        public void ALowestGroupLeavesOnlyForAnItemAboveItAndTheMouseSteersOnlyWhileHeldAndPlaying()
        {
            Driver.Boot("miniGameManager");
            Driver.Run("button BtnJumpNow");
            Driver.Run("button BtnPlay");
            MoveTo(2f);
            Driver.Run("wait 3");
            Assert.Equal(0f, Jumper.position.x);
            Driver.Run("release");
            Until(() => Score > 0);
            // Items of the lowest group score but leave the queue as it is; the first item of the
            // next group takes the lowest out and puts one 8 above the top.
            Assert.Equal(new List<float> { 3f, 11f, 19f, 27f, 35f }, QueueY);
            Until(() => QueueY[0] != 3f);
            Assert.Equal(new List<float> { 11f, 19f, 27f, 35f, 43f }, QueueY);
            Assert.True(Jumper.position.y > 8f);

            MoveTo(2f);
            Driver.Run("wait 0.5");
            Assert.Equal(2f, Jumper.position.x, 1);
            Driver.Run("release");
            MoveTo(-2f);
            Driver.Run("release");
            float x = Jumper.position.x;
            Driver.Run("wait 0.5");
            Assert.Equal(x, Jumper.position.x);
            Driver.Run("button BtnPause");
            MoveTo(-2f);
            Driver.Run("wait 0.5");
            Assert.Equal(GameState.PAUSE, State);
            Assert.Equal(x, Jumper.position.x);
        }
    }
}
