/*
 * Drives the Home scene's map and the mini-game menu through the Host driver. OpenHome sets
 * GameStatic.strLastScene and NexLevel, boots Home, sets MaxLevel and waits a tenth of a second.
 * The tests then check where the red arrow sits, which places are dimmed, the bounds of camera
 * dragging, what Escape and the home buttons do, and how taps on places set the Level pref. The
 * mini-game menu tests check each tutorial and scene, and the back target that
 * GameManager.strSceneBackMini holds.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Dentist.Tests
{
    public class HomeTests
    {
        /// <summary>
        /// GameObject.Find returns only active objects, so this is false both for a missing object
        /// and for an inactive one.
        /// </summary>
        static bool Active(string name) { return GameObject.Find(name) != null; }

        static void OpenHome(int maxLevel, string lastScene)
        {
            GameStatic.strLastScene = lastScene;
            GameStatic.NexLevel = false;
            Driver.Boot("Home");
            PlayerPrefs.SetInt("MaxLevel", maxLevel);
            Driver.Run("wait 0.1");
        }

        [Fact]
        public void MapOpensAtTheFurthestPlaceReachedClampedToOneToSix()
        {
            OpenHome(3, "Home");
            // With MaxLevel 3 the arrow sits on Hospital, lv3 is drawn white and lv4 has its red
            // channel at 0.5. MaxLevel 0 clamps up to 1, which is School, and MaxLevel 9 clamps
            // down to 6, which is military.
            Assert.Equal(GameObject.Find("Hospital").transform.position, GameObject.Find("RedArrow(Clone)").transform.position);
            Assert.Equal(Color.white, GameObject.Find("lv3").GetComponent<SpriteRenderer>().color);
            Assert.Equal(0.5f, GameObject.Find("lv4").GetComponent<SpriteRenderer>().color.r);

            OpenHome(0, "Home");
            Assert.Equal(GameObject.Find("School").transform.position, GameObject.Find("RedArrow(Clone)").transform.position);
            OpenHome(9, "Home");
            Assert.Equal(GameObject.Find("military").transform.position, GameObject.Find("RedArrow(Clone)").transform.position);
        }

        [Fact]
        public void VerticalDragScrollsWithinBoundsAndSidewaysDoesNot()
        {
            OpenHome(1, "Home");
            Transform cam = Camera.main.transform;
            // A touch from 0,0 to 0,2 puts the camera at y -0.29. A move of 3 to the side with
            // only 0.5 upward leaves it unchanged.
            Driver.Run("touch began 0 0");
            Driver.Run("touch moved 0 2");
            Assert.Equal(-0.29f, cam.position.y, 3);
            Driver.Run("touch moved 3 2.5");
            Assert.Equal(-0.29f, cam.position.y, 3);
            for (int i = 0; i < 5; i++)
            {
                // Five moves to y -3 stop the camera at the upper bound of -0.09, and eighty moves
                // to y 3 stop it at the lower bound of -11.07.
                Driver.Run("touch moved 0 -3");
            }
            Assert.Equal(-0.09f, cam.position.y, 3);
            for (int i = 0; i < 80; i++)
            {
                Driver.Run("touch moved 0 3");
            }
            Assert.Equal(-11.07f, cam.position.y, 3);
        }

        [Fact]
        public void EscapeBringsHomeBackWhenTheMapWasOpenedFromAnotherScene()
        {
            OpenHome(1, "Other");
            // With "Other" as the last scene, objHome starts hidden. Escape shows it together with
            // CameraHome and sets strLastScene to "Home".
            Assert.False(Active("objHome"));
            Driver.Run("key Escape");
            Assert.True(Active("objHome"));
            Assert.True(Active("CameraHome"));
            Assert.Equal("Home", GameStatic.strLastScene);
        }

        [Fact]
        public void TappingAPlaceStartsTheMarkedOneOrMovesTheArrowToAReachedOne()
        {
            OpenHome(3, "Home");
            Transform arrow = GameObject.Find("RedArrow(Clone)").transform;
            // With MaxLevel 3, tapping School at 0,-1 sets Level 1 and leaves the arrow on School.
            // Tapping at -1.5,-9 sets Level 5, but 5 is beyond the 3 reached, so the arrow stays
            // and Home stays loaded. Tapping School again, when it is already marked, loads
            // GamePlay and leaves strLastScene at "Other".
            Driver.Run("click 0 -1");
            Assert.Equal(1, PlayerPrefs.GetInt("Level"));
            Assert.Equal(GameObject.Find("School").transform.position, arrow.position);

            Driver.Run("click -1.5 -9");
            Assert.Equal(5, PlayerPrefs.GetInt("Level"));
            Assert.Equal(GameObject.Find("School").transform.position, arrow.position);
            Assert.Equal("Home", Application.loadedLevelName);

            Driver.Run("click 0 -1");
            Assert.Equal(1, PlayerPrefs.GetInt("Level"));
            Assert.Equal("GamePlay", Application.loadedLevelName);
            Assert.Equal("Other", GameStatic.strLastScene);
        }

        [Fact]
        public void HomeButtonsPlayBackMenuAndMiniGame()
        {
            OpenHome(1, "Other");
            // BtnBack shows the home screen without the mini-game button. BtnPlay then sets
            // NexLevel, hides the home screen and shows Button_minigame.
            Driver.Run("button BtnBack");
            Assert.True(Active("objHome"));
            Assert.False(Active("Button_minigame"));

            Driver.Run("button BtnPlay");
            Assert.True(GameStatic.NexLevel);
            Assert.False(Active("objHome"));
            Assert.True(Active("Button_minigame"));
            // Escape after play goes back to the home screen, and it stays.
            Driver.Run("key Escape");
            Driver.Run("wait 0.1");
            Assert.True(Active("objHome") && !Active("Button_minigame"));
            Driver.Run("button BtnPlay");

            // BtnMenu hides the Map, and both BtnCloseMenu and Escape close the menu again without
            // leaving MinigameMenu open.
            Driver.Run("button BtnMenu");
            Assert.False(Active("Map"));
            Driver.Run("button BtnCloseMenu");
            Assert.True(Active("Map"));
            Assert.False(Active("MinigameMenu"));
            Driver.Run("button BtnMenu");
            Driver.Run("key Escape");
            Assert.True(Active("Map"));
            Assert.False(Active("MinigameMenu"));

            // Before BtnMiniGame loads the menu scene, it resets unlock_tool to 0 and
            // strSceneBackMini to "Home", overriding the 1 and "Level" set just before.
            PlayerPrefs.SetInt("unlock_tool", 1);
            GameManager.strSceneBackMini = "Level";
            Driver.Run("button BtnMiniGame");
            Assert.Equal(0, PlayerPrefs.GetInt("unlock_tool"));
            Assert.Equal("Home", GameManager.strSceneBackMini);
            Assert.Equal("miniGameManager", Application.loadedLevelName);
        }

        [Fact]
        public void EachMiniGameButtonShowsItsTutorialAndPlayLoadsItsScene()
        {
            // The three arrays are matched by index. Button i must write i to tutorialGame, show
            // only tutorial image i, and let BtnPlay load scene i. The menu is booted again on
            // each pass because BtnPlay leaves it.
            string[] buttons = { "BtnFishing", "BtnBird", "BtnSortTool", "BtnHitIt", "BtnMatchCard", "BtnJumpNow" };
            string[] images = { "TutFishing", "TutBird", "TutSortTool", "TutHitIt", "TutMatchCard", "TutJumpNow" };
            string[] scenes = { "GameFishing", "BirdGame", "SortToolGame", "GameHitIt", "MatchTheCard", "JumpNow" };
            for (int i = 0; i < 6; i++)
            {
                Driver.Boot("miniGameManager");
                Driver.Run("button " + buttons[i]);
                Assert.Equal(i, PlayerPrefs.GetInt("tutorialGame"));
                for (int j = 0; j < 6; j++)
                {
                    Assert.Equal(i == j, Active(images[j]));
                }
                Driver.Run("button BtnPlay");
                Assert.Equal(scenes[i], Application.loadedLevelName);
            }
            Driver.Boot("miniGameManager");
            Driver.Run("button BtnFishing");
            // BtnPlayFishing is a second play button on the fishing tutorial and loads the same
            // scene as BtnPlay.
            Driver.Run("button BtnPlayFishing");
            Assert.Equal("GameFishing", Application.loadedLevelName);
        }

        [Fact]
        public void MenuBackReturnsWhereItWasOpenedAndHomeResetsIt()
        {
            // A back target of "Level" makes BtnBack load GamePlay. Loading Home resets the target
            // to "Home", so back from the menu then returns to Home.
            GameManager.strSceneBackMini = "Level";
            Driver.Boot("miniGameManager");
            Driver.Run("button BtnBack");
            Assert.Equal("GamePlay", Application.loadedLevelName);

            Driver.Boot("miniGameManager");
            GameManager.strSceneBackMini = "Level";
            Engine.LoadScene("Home");
            Assert.Equal("Home", GameManager.strSceneBackMini);
            Driver.Run("button BtnMiniGame");
            Driver.Run("button BtnBack");
            Assert.Equal("Home", Application.loadedLevelName);
        }
    }
}
