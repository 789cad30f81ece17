/*
 * Plays the flappy-bird and match-the-card mini-games end to end. Driver.Boot loads a scene and
 * Driver.Run feeds it text commands: wait seconds, click or press at world x y, button by name,
 * pref key value, tilt. The checks then read scene objects by name and the games' Instance
 * singletons. GameStatic fields and PlayerPrefs carry over between scenes and tests, so each test
 * sets the ones it depends on before booting. Rounds start either from the mini-game menu or,
 * through the Lock on level 3, from GamePlay, where a win can unlock a tool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using BirdGame = Dentist.Minigame.FlappyBird.GameController;
using ItemBird = Dentist.Minigame.FlappyBird.ItemBird;
using Cards = Dentist.Minigame.MatchTheCard.CardSpawnController;
using Match = Dentist.Minigame.MatchTheCard.GameController;

namespace Dentist.Tests
{
    public class BirdAndCardTests
    {
        static void Run(params string[] lines) { foreach (string l in lines) Driver.Run(l); }
        static bool On(string name) { return GameObject.Find(name) != null; }
        static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
        static string Face(GameObject card) { return card.GetComponent<SpriteRenderer>().sprite.name; }
        /// <summary>
        /// Formats with the invariant culture so the coordinates always use a dot, then clicks at
        /// the card's world position.
        /// </summary>
        static void Click(GameObject g) { Run(FormattableString.Invariant($"click {g.transform.position.x} {g.transform.position.y}")); }
        static void Pair(GameObject a, GameObject b) { Click(a); Click(b); Run("wait 1.6"); }
        /// <summary>
        /// Waits 4.2 s for the deal, then groups the cards by name, so each group holds the two
        /// cards of one face and its key is that face's sprite name.
        /// </summary>
        static List<IGrouping<string, GameObject>> Deal() { Run("wait 4.2"); return Cards.Instance.listCardControl.GroupBy(c => c.name).ToList(); }
        /// <summary>
        /// The first cards of groups 0 and 1 never match, so every round is a miss; starting from
        /// 60, thirty misses at 2 each bring the score to exactly 0.
        /// </summary>
        static void Misses(List<IGrouping<string, GameObject>> p, int n) { for (int i = 0; i < n; i++) Pair(p[0].First(), p[1].First()); }
        /// <summary>
        /// The first and last cards of a group are the matching pair; the extra 1.2 s lets the
        /// end-of-game dialog open.
        /// </summary>
        static void Win(List<IGrouping<string, GameObject>> p) { foreach (var g in p) Pair(g.First(), g.Last()); Run("wait 1.2"); }

        // BirdGame from the mini-game menu, as from a Lock when unlockTool is 1.
        static Rigidbody2D StartBird(int seed, int unlockTool = 0)
        {
            Driver.Boot("miniGameManager");
            Run("pref unlock_tool " + unlockTool, "button BtnBird", "button BtnPlay");
            // Seeded after Play is pressed, so every later Random draw in the round repeats for a
            // given seed, which the seeds 1, 2 and 22 below rely on.
            UnityEngine.Random.InitState(seed);
            return GameObject.Find("Bird").GetComponent<Rigidbody2D>();
        }

        [Fact]
        public void BirdCountsDownFliesFlapsScoresPicksUpAToothAndDiesOnTheGround()
        {
            Rigidbody2D bird = StartBird(1);
            foreach (string stage in new[] { "Time3", "Time2", "Time1", "Go" })
            {
                // Time3 shows 0.5 s after Play and each later stage one second after the last,
                // with the bird given no sideways speed.
                Run(stage == "Time3" ? "wait 0.5" : "wait 1");
                Assert.True(On(stage) && bird.velocity.x == 0f, stage);
            }
            Run("wait 0.7", "click 0 0");
            Assert.Equal(GameState.PLAYING, BirdGame.Instance.gameState);
            float flap = bird.velocity.y;
            Run("click 0 0");
            // A second flap does not add to the first: the upward speed reads lower than after the
            // first flap, and the forward speed is 2.
            Assert.True(flap > 6f && bird.velocity.y < flap && bird.velocity.x == 2f);
            Run("wait 1", "click 0 0", "wait 1", "click 0 0", "wait 1", "click 0 0");
            float time = Timer.Instance.totalTime;
            Run("wait 1");
            // One second of play takes 1 from the timer and the tooth picked up adds 3, so the
            // timer rises by about 2.
            Assert.InRange(Timer.Instance.totalTime - time, 1.95f, 2.05f);
            Assert.True(Text("TimerPlus3") == "+3" && GameObject.Find("TimerPlus3").transform.position.y > bird.transform.position.y + 2.6f);
            Run("wait 0.5");
            Assert.False(On("TimerPlus3"));
            // The score grows by about 4 each second counted from 4.1 s, allowed 2 below and 1
            // above.
            Assert.InRange(int.Parse(Text("ScoreText")), 4 * (Time.time - 4.1f) - 2, 4 * (Time.time - 4.1f) + 1);
            // Far along the flight the ground is still under the bird; the items left behind give
            // no time, and the next row, of two, is spawned once.
            time = Timer.Instance.totalTime;
            UnityEngine.Random.InitState(1);
            bird.transform.position = new Vector3(600f, bird.transform.position.y, 0f);
            Run("wait 3");
            Assert.True(BirdGame.Instance.gameState == GameState.GAMEOVER && bird.transform.position.y < -4.5f);
            // The timer loses exactly the 3 s waited, so the items passed gave no time.
            Assert.InRange(time - Timer.Instance.totalTime, 2.95f, 3.05f);
            Assert.Equal(2, Engine.FindActive<ItemBird>().Count);
        }

        [Fact]
        public void BirdDiesOnMayBlackAndWhenTheTimerRunsOut()
        {
            foreach (int seed in new[] { 2, 22 })
            {
                Rigidbody2D bird = StartBird(seed, seed == 22 ? 1 : 0);
                Run("wait 4.2");
                // Flaps about once a second, for at most 90 flaps, while the round lasts; both
                // seeds end with the bird above y 4.
                for (int k = 0; k < 90 && BirdGame.Instance.gameState == GameState.PLAYING; k++) Run("click 0 0", "wait 0.98");
                Assert.True(BirdGame.Instance.gameState == GameState.GAMEOVER && bird.transform.position.y > 4f);
                // Only seed 22, the round from a Lock, ends with the timer at 0.
                Assert.Equal(seed == 22, Timer.Instance.totalTime == 0f);
                // From a Lock the round is judged against 100 in the target dialog.
                Run("wait 1.2");
                Assert.Equal(seed == 22, On("GameTargetDialog") && Text("Target") == "100" && !On("GameOverDialog"));
            }
        }

        [Fact]
        public void CardsLieInPairsAMissTurnsBackAndCostsTwoEightPairsEndTheGame()
        {
            Driver.Boot("MatchTheCard");
            var pairs = Deal();
            Assert.True(pairs.Count == 8 && pairs.All(p => p.Count() == 2 && p.All(c => Face(c) == "card_back")));
            Click(pairs[0].First());
            Click(pairs[1].First());
            Assert.Equal(pairs[1].Key, Face(pairs[1].First()));
            Run("wait 1.6");
            // After the 1.6 s wait a miss turns the cards back and takes 2 from the starting 60.
            Assert.True(Face(pairs[0].First()) == "card_back" && Text("ScoreText") == "58");
            foreach (var p in pairs) Pair(p.First(), p.Last());
            Assert.True(pairs.All(p => p.All(c => Face(c) == p.Key)));
            Assert.Equal(GameState.GAMEOVER, Match.Instance.gameState);
        }

        [Fact]
        public void ClicksOnAnOpenCardOrBeyondTwoOpenCardsAreIgnored()
        {
            Driver.Boot("MatchTheCard");
            var pairs = Deal();
            Click(pairs[0].First());
            // A second click on the open card does not count as the second card.
            Click(pairs[0].First());
            Click(pairs[1].First());
            // With two cards open, a third click is ignored and that card stays face down.
            Click(pairs[2].First());
            Assert.True(Match.Instance.clickCardCount == 2 && Face(pairs[2].First()) == "card_back");
            Run("wait 1.6");
            Assert.Equal("58", Text("ScoreText"));
        }

        [Fact]
        public void PauseStopsTimeQuitLoadsTheMenuAndGameOverShowsScoreAndBest()
        {
            GameStatic.NexLevel = false; // the opposite of what the scene's UIController sets
            Rigidbody2D bird = StartBird(1);
            Run("wait 4.2", "button BtnPause");
            Vector3 at = bird.transform.position;
            Run("wait 1");
            Assert.True(Time.timeScale == 0f && bird.transform.position == at && On("GamePauseDialog"));
            Run("button BtnOnClickResume", "wait 0.2");
            Assert.True(Time.timeScale == 1f && bird.transform.position.x > at.x && !On("GamePauseDialog"));
            Run("wait 3");
            // With NexLevel false the round ends in GameOverDialog, and the best shown equals this
            // round's score.
            Assert.True(On("GameOverDialog") && !On("GameTargetDialog") && BirdGame.Instance.gameOverDialog.hightScore.text == Text("ScoreText"));
            Run("button BtnPause", "button BtnOnClickQuit");
            Assert.Equal("miniGameManager", Application.loadedLevelName);

            GameStatic.LuckyBoxOk = false;
            Driver.Boot("MatchTheCard");
            Run("pref matchthecard_hightscore 70");
            Win(Deal());
            // The win sets NexLevel, and the stored best of 70 stays above this round's 60.
            Assert.True(GameStatic.NexLevel && Text("Score") == "60" && Text("HightScore") == "70");
            Run("button BtnOnlickDone");
            Assert.Equal("miniGameManager", Application.loadedLevelName);
        }

        [Fact]
        public void AWinAgainstTheTargetLetsThePlayerPickTheLockedToolAndGoBackToTheLevel()
        {
            GameStatic.NexLevel = true;
            GameStatic.LuckyBoxOk = GameStatic.Done_mission = false;
            GameStatic.LockTool = new[] { 7, 7, 3, 1, 3, 0 };
            GameStatic.DeletedObject.Clear();
            GameController.canWin = true;
            bool unlocked = false;
            // Records the value the unlock delegate is given; the delegate is cleared again after
            // the mini-game.
            MiniGameDelegate.unlockItemDelegate = u => unlocked = u;
            Driver.Boot("Home");
            // Level 3 sits at x -1.5, y -1 - 2 * 2 = -5 on the Home map, the same spot
            // GamePlayTests.Play uses.
            Run("pref MaxLevel 3", "wait 0.1", "click -1.5 -5", "wait 0.04");
            // Drags Tools3 from x -1 first, then clicks the Lock, which lies over Tools12 at x 1,
            // to reach the mini-game menu.
            Run("press -1 -4", "move -1 0", "wait 0.04", "release", "wait 1.1", "click 1 -4");
            Run("button BtnMatchCard", "button BtnPlay");
            Win(Deal());
            // The 60 scored beats this Lock's target of 35.
            Assert.True(Text("ScorePlayer") == "60" && Match.Instance.gameTargetDialog.targetScore.text == "35");
            Run("button BtnonClickDone");
            Assert.Equal("Tools12", GameObject.Find("ToolImage").GetComponent<Image>().sprite.name);
            Run("button BtnOnClickItem", "wait 0.04");
            MiniGameDelegate.unlockItemDelegate = null;
            Assert.True(GameStatic.WinMiniGame && unlocked && !GameStatic.LuckyBoxOk);
            Assert.True(Application.loadedLevelName == "GamePlay" && !On("Lock") && !On("slide3_1"));
            Assert.Equal(7, PlayerPrefs.GetInt("Locktool2"));
            // The Tools3 task done before the mini-game is still done afterwards.
            Assert.Equal(0, GameStatic.nhiemvu.Find(d => d.missionName == "Tools3").number);
            // Tools12 shakes out the crash tooth, and its sound plays at the end of the shake.
            Run("press 1 -4", "move 1 0", "wait 0.04", "release", "tilt 1");
            Assert.Equal("tool12", GameObject.Find("Sound manager").GetComponent<AudioSource>().played.Last().name);
            Assert.Equal(0, GameStatic.nhiemvu.Find(d => d.missionName == "Tools12").number);
        }

        [Fact]
        public void AScoreUnderZeroEndsTheCardGameAndGoesBackToTheLevelStillLocked()
        {
            GameStatic.LuckyBoxOk = false;
            GameStatic.LockTool = new[] { 7, 7, 3, 1, 3, 0 };
            Driver.Boot("miniGameManager");
            Run("pref unlock_tool 1", "button BtnMatchCard", "button BtnPlay");
            var pairs = Deal();
            // Thirty misses bring 60 down to exactly 0 without ending the round.
            Misses(pairs, 30);
            Assert.True(Text("ScoreText") == "0" && !On("BlackBG"));
            // The 31st miss takes the score below 0, which ends the round and shows 0 to the
            // player.
            Misses(pairs, 1);
            Run("wait 1.2");
            Assert.True(On("BlackBG") && Text("ScorePlayer") == "0");
            // Level 3 is the level with the Lock over Tools12, and GamePlay opens it when Done is
            // pressed.
            PlayerPrefs.SetInt("Level", 3);
            Run("button BtnonClickDone", "wait 0.04");
            Assert.True(!GameStatic.WinMiniGame && !GameStatic.LuckyBoxOk && Application.loadedLevelName == "GamePlay");
            Assert.True(On("Lock") && !GameObject.Find("Tools12").GetComponent<Collider2D>().enabled);
        }

        [Fact]
        public void TheMiniGamesPlayFlapAndCardFlipOnlyWithSoundOn()
        {
            foreach (int sound in new[] { 1, 0 })
            {
                Driver.Boot("miniGameManager");
                Run("pref sound " + sound, "button BtnBird", "button BtnPlay", "wait 4.2", "click 0 0", "wait 0.1");
                // The bird round's played list is kept and the card round's clips are appended to
                // it, so one string covers both rounds.
                List<AudioClip> played = AudioMinigame.Instance.audioSource.played;
                Run("button BtnPause", "button BtnOnClickQuit", "button BtnMatchCard", "button BtnPlay");
                Click(Deal()[0].First());
                played.AddRange(AudioMinigame.Instance.audioSource.played);
                Assert.Equal(sound == 1 ? "birdFlap cardFlip" : "", string.Join(" ", played.Select(c => c.name)));
            }
        }
    }
}
