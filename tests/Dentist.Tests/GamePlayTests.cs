/*
 * Plays the dental levels in GamePlay through Driver commands. Play resets the GameStatic values
 * that carry over between tests, opens Home and taps a level. The checks read task counts from
 * GameStatic.nhiemvu (the number still owed for a tool, 0 once its task is done), along with
 * toggles, sprites, positions, prefs and the loaded scene. Drag is press, move, wait, release,
 * wait, so each step is processed before the next. The tools wait along y -4, and their x values
 * in these tests are -5, -3, -1, 1, 3 and 5.
 */
using System;
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Dentist.Tests;

public class GamePlayTests
{
    static void Run(params string[] lines) { foreach (string line in lines) Driver.Run(line); }
    static GameObject Find(string name) { return GameObject.Find(name); }
    static bool On(string toggle) { return Find(toggle).GetComponent<Toggle>().isOn; }
    static int Count(string tool) { return GameStatic.nhiemvu.Find(d => d.missionName == tool).number; }
    static Vector3 At(string name) { return Find(name).transform.position; }

    static void Drag(float x0, float y0, float x1, float y1)
    {
        Run($"press {x0} {y0}", $"move {x1} {y1}", "wait 0.04", "release", "wait 0.04");
    }

    /// <summary>The GameStatic values every test starts from, then Home, and a tap on the level.</summary>
    static void Play(int level, int maxLevel = 0)
    {
        GameStatic.NexLevel = true;
        GameStatic.LockTool = new[] { 7, 7, 3, 1, 3, 0 };
        GameStatic.LuckyBoxOk = GameStatic.WinMiniGame = GameStatic.Done_mission = false;
        GameStatic.DeletedObject.Clear();
        GameStatic.DeleteObject_2.Clear();
        GameStatic.nhiemvu.Clear();
        GameStatic.MiniGameScore = 30;
        GameController.canWin = true;
        Driver.Boot("Home");
        // MaxLevel must reach the level for it to open; a larger maxLevel replays an earlier
        // level.
        Run("pref MaxLevel " + (maxLevel > 0 ? maxLevel : level), "wait 0.1");
        string[] x = { "0", "1.5", "-1.5", "1.5", "-1.5", "0" };
        // Level n is tapped at x[n-1], y -1 - 2(n - 1); level 4, for example, is tapped at 1.5,
        // -7.
        string tap = "click " + x[level - 1] + " " + (-1 - 2 * (level - 1));
        Run(tap);
        // A tap that leaves Home still loaded is sent once more.
        if (Application.loadedLevelName == "Home") Run(tap);
        Run("wait 0.04");
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }

    [Fact]
    public void PlayBuildsTasksShowsTutorialDragsWithOffsetAndKeepsTheLock()
    {
        Play(3);
        Assert.Equal("Tools1 Tools2 Tools3 Tools12 Tools4 Tools5", string.Join(" ", GameStatic.nhiemvu.ConvertAll(d => d.missionName)));
        Run("press -5.2 -4.1");
        Assert.Equal("Tools1", Find("UITut").GetComponent<Image>().sprite.name);
        Assert.Equal("tool1", Find("Sound manager").GetComponent<AudioSource>().played[0].name);
        Run("move 6.8 2.9");
        // The tool keeps its grab offset: pressed at (-5.2, -4.1) over a tool at (-5, -4), it
        // follows the pointer to (6.8 + 0.2, 2.9 + 0.1) = (7, 3), raised to z -1.3.
        Assert.Equal(new Vector3(7f, 3f, -1.3f), At("Tools1"));
        Run("release");
        // Released away from a target, the tool goes back to its place at z 0.
        Assert.Equal(new Vector3(-5f, -4f, 0f), At("Tools1"));
        Assert.Null(Find("TutBoder"));
        Assert.False(Find("Tools12").GetComponent<PolygonCollider2D>().enabled);
        Assert.Equal(At("Tools12"), At("Lock"));
    }

    [Fact]
    public void ScrubTakesTenPassesAToothFalls()
    {
        Play(2);
        Run("press -5 -4");
        // Nine down-and-up passes leave the task open; the tenth pass completes it.
        for (int i = 0; i < 9; i++) Run("move -5 0", "move -5 2.5");
        Assert.Equal(1, Count("Tools1"));
        Run("move -5 0", "wait 0.04", "release");
        Assert.True(Count("Tools1") == 0 && On("small1") && On("full1") && Find("DoneStar") != null);
        Drag(-3, -4, -3, 0);
        Assert.Equal(1, Count("Tools2"));
        Run("wait 1");
        // The decayed tooth falls below y -1 within a second and is removed by 3.5 s.
        Assert.True(At("decay2_1").y < -1f);
        Run("wait 2.5");
        Assert.Null(Find("decay2_1"));
    }

    [Fact]
    public void BurnFadesWhileHeldSpineRunsOnAClick()
    {
        Play(3);
        Run("press -5 -4", "move -5 0", "wait 1.9");
        // Holding for 1.9 s is not enough; by 2.1 s the task is done.
        Assert.True(Count("Tools1") == 1 && Find("fire") != null);
        Run("wait 0.2", "release");
        Assert.Equal(0, Count("Tools1"));
        Drag(-3, -4, -3, 0);
        Run("wait 1");
        Assert.Equal(1, Count("Tools2"));
        Run("click 7 3", "wait 0.6");
        Assert.Equal(0, Count("Tools2"));
    }

    [Fact]
    public void CreamOnlyAfterBleed()
    {
        Play(4);
        Drag(1, -4, 1, 0);
        // The tool at x 1 does nothing before the bleed; the tool at x -1 makes gum4_1 bleed.
        Drag(-1, -4, 1, 0);
        Assert.Equal("bleed", Find("gum4_1").GetComponent<SpriteRenderer>().sprite.name);
        // A second bleed on the same gum counts nothing.
        Drag(-1, -4, 1, 0);
        Drag(1, -4, 1, 0);
        Run("wait 3.5");
        Assert.True(Count("Tools2") == 0 && Count("Tools3") == 1);
        Run("wait 0.6");
        Assert.Equal(0, Count("Tools3"));
    }

    [Fact]
    public void ShakeNeedsTiltPast08OrVerticalColourCountsOnExit()
    {
        Play(6);
        Drag(-3, -4, -3, 0);
        Assert.NotNull(Find("ShakePhone"));
        // Tilts of 0.8 and then -0.9 leave the task open; below, the Vertical axis at 1 finishes
        // it.
        Run("tilt 0.8", "tilt -0.9", "tilt 0");
        Assert.Equal(1, Count("Tools1"));
        Drag(-3, -4, -3, 2);
        Run("axis Vertical 1", "axis Vertical 0");
        Assert.Equal(0, Count("Tools1"));
        Run("press -1 -4", "move -3 0", "wait 0.04");
        // While the tool is held over tooth1 the count reads 2 and canWin is off; leaving the
        // tooth counts it and turns canWin back on.
        Assert.True(Count("Tools2") == 2 && !GameController.canWin);
        Assert.Equal(Color.blue, Find("tooth1").GetComponent<SpriteRenderer>().color);
        Run("move -3 2", "wait 0.04", "release", "wait 0.04");
        Assert.True(Count("Tools2") == 0 && GameController.canWin);
    }

    [Fact]
    public void MagnifierAndMicroscopeMoveTheViewPliersFillABlank()
    {
        Play(5);
        Assert.Equal(20f, Camera.main.transform.position.x);
        Drag(3, -4, 20, 0);
        Assert.True(Camera.main.transform.position.x == 0f && Find("bg") == null);
        Assert.Equal(Vector3.zero, At("new-luv"));
        // Holding at (10, 2) for 3 s moves new-luv up to y 1, keeping x at 0.75 times y.
        Run("press 10 2", "wait 3");
        Vector3 view = At("new-luv");
        Assert.True(view.y <= 1f && view.y > 0.95f && Math.Abs(view.x - 0.75f * view.y) < 0.01f);
        Run("release");
        Assert.Equal(At("luv_1"), At("luv_2"));
        Drag(-5, -4, -5, 0);
        Assert.True(Count("Tools1") == 1 && At("tooth") == new Vector3(-5f, 0f, 0f));
    }

    [Fact]
    public void WinRaisesMaxLevelOnlyOnTheFurthestAndScoresOnce()
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        // Console output is captured so the interstitial calls can be counted.
        Console.SetOut(log);
        try
        {
            Play(1);
            foreach (int x in new[] { -5, -3, -1, 1, 3, 5 }) Drag(x, -4, x, 0);
            Run("wait 0.5");
        }
        finally { Console.SetOut(console); }
        // Winning the furthest level raises MaxLevel from 1 to 2 and saves MiniGameScore 50.
        Assert.True(PlayerPrefs.GetInt("MaxLevel") == 2 && PlayerPrefs.GetInt("MiniGameScore") == 50);
        // Splitting on the word gives two parts, so it was written exactly once.
        Assert.Equal(2, log.ToString().Split("interstitial").Length);
        Run("button ButtonDone");
        Assert.Equal("Home", Application.loadedLevelName);

        Play(1, 3);
        foreach (int x in new[] { -5, -3, -1, 1, 3, 5 }) Drag(x, -4, x, 0);
        // Replaying level 1 when MaxLevel is 3 leaves MaxLevel at 3.
        Assert.True(PlayerPrefs.GetInt("MaxLevel") == 3 && GameStatic.MiniGameScore == 60);
    }

    [Fact]
    public void EscapeLeavesButNotWhileThePopupIsOpen()
    {
        GameStatic.NexLevel = true;
        Driver.Boot("GamePlay");
        Run("wait 0.04", "button ButtonPlay");
        Assert.True(Manager.Level == 1 && Find("Target") == null);
        Run("key Escape");
        Assert.Equal("GamePlay", Application.loadedLevelName);
        // While popUp is open, Escape is ignored.
        Run("click 7 3", "button ButtonPopUp", "key Escape");
        Assert.True(Find("popUp") != null && Application.loadedLevelName == "GamePlay");
        Run("click 7 3", "key Escape");
        Assert.True(Application.loadedLevelName == "Home" && GameStatic.NexLevel);
    }

    [Fact]
    public void LockOpensMiniGamesComingBackKeepsTheLevel()
    {
        Play(4);
        Drag(-1, -4, 1, 0);
        Drag(-5, -4, -5, 0);
        // On level 4 the Lock lies at x -3; clicking it opens the mini-game menu with unlock_tool
        // set to 1.
        Run("wait 1.1", "click -3 -4");
        Assert.True(Application.loadedLevelName == "miniGameManager" && PlayerPrefs.GetInt("unlock_tool") == 1);
        // A mini-game lost against its target goes back so.
        GameStatic.NexLevel = false;
        // Loading GamePlay directly returns to level 4 with its progress kept, and without the
        // opening slide or the target.
        Application.LoadLevelAsync("GamePlay");
        Run("wait 0.04");
        Assert.True(Find("slide1_1") == null && Find("Target") == null && On("small1") && Count("Tools2") == 0);
        Drag(1, -4, 1, 0);
        // The bleed done before the mini-game now lets the cream apply.
        Assert.Equal("cream", Find("gum4_1").GetComponent<SpriteRenderer>().sprite.name);
        Run("button ButtonRestart", "wait 0.04");
        Assert.True(Application.loadedLevelName == "GamePlay" && Find("slide1_1") == null && On("small1"));
        Run("button ButtonExitMiniGame");
        Assert.Equal("miniGameManager", Application.loadedLevelName);
    }

    [Fact]
    public void Level6ComesBackWithCrashToothGoneAndBlueKeptButFreshFromTheMap()
    {
        Play(6);
        Drag(-3, -4, -3, 0);
        Run("tilt 1", "tilt 0");
        // The tool from x -1, dropped on tooth1 at x -3, turns it blue.
        Drag(-1, -4, -3, 0);
        Run("button ButtonMiniGame", "button BtnBack", "wait 0.04");
        Assert.Equal("GamePlay", Application.loadedLevelName);
        // After coming back from the mini-game menu, the crash tooth is gone while crash tooth 1
        // stays, and tooth1 keeps its blue colour and its collider.
        Assert.True(Find("crash tooth") == null && Find("crash tooth 1") != null);
        Assert.True(Find("tooth1").GetComponent<PolygonCollider2D>().enabled);
        Assert.Equal(Color.blue, Find("tooth1").GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.white, Find("tooth2").GetComponent<SpriteRenderer>().color);
        // Leaving to Home and tapping (0, -11), level 6's spot, opens the level fresh.
        Run("click 7 3", "key Escape", "wait 0.1", "click 0 -11", "wait 0.04");
        Assert.NotNull(Find("crash tooth"));
        Assert.Equal(Color.white, Find("tooth1").GetComponent<SpriteRenderer>().color);
    }
}
