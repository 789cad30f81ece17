/*
 * Shared state that outlives scene loads: mission counts, recorded deletions, progress flags and
 * the score. GameController reads NexLevel and LockTool at each level start.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GameStatic
{
	public static int level = 1;
	public static string strLastScene = "Home";
	public static int MiniGameScore = 30 ;
	public static bool WinMiniGame = false;
	public static bool Done_mission = false;
	public static int CurrentLevel;
	public static List<DataManager> nhiemvu = new List<DataManager>();
	public static List<DeletedList> DeletedObject = new List<DeletedList>();
	public static List<DeletedList> DeleteObject_2 = new List<DeletedList>();
	public static List<DeletedList>ListLevel6Tatoo = new List<DeletedList>();
	public static List<DeletedList>ListLevel6Color = new List<DeletedList>();
	public static List<int> arrChar = new List<int>(16);
	public static List<int> arrColor = new List<int>(16);
	public static bool NexLevel = true;
	/// <summary>
	/// One entry per level, holding the index of that level's locked tool; a value above 5 means
	/// none is locked.
	/// </summary>
	public static int[] LockTool = new int[]{7,7,3,1,3,0};
	public static Sprite SpriteToolLock = null;
	public static bool LuckyBoxOk = false; 
	public static bool sound;
	public static Sprite ImageToolLock;
	public static string[] DeleteList;
}
