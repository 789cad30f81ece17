/*
 * Shows the tutorial for the minigame stored in the "tutorialGame" preference and launches that
 * minigame on a button click. Awake reads the type once and casts the stored int to TypeMiniGame.
 * It then shows one tutImage entry and hides the rest. OnClickPlayMiniGame later loads the scene
 * for the same type.
 */
using System;
using Dentist.Minigame.FlappyBird;
using UnityEngine;

public class TutorialMinigame : MonoBehaviour {
    /// <summary>
    /// Set only in Awake, so the play button always loads the scene for the type read at startup.
    /// </summary>
    private TypeMiniGame typeMinigame;
    public GameObject[] tutImage;
	void Awake()
    {
        // A missing key reads as 0, which casts to whichever TypeMiniGame member has the value 0.
        typeMinigame = (TypeMiniGame)PlayerPrefs.GetInt("tutorialGame");
        Debug.Log("Type Mini : " + typeMinigame);
        // Image index per type: FISHGAME 0, FLYINGBIRD 1, SORTTOOL 2, HITIT 3, MATCHTHECARD 4,
        // JUMPNOW 5; tutImage needs at least six entries for every type to show its image.
        switch (typeMinigame)
        {
            case TypeMiniGame.FISHGAME:
                // Each case walks the whole array, so images left active in the scene are switched
                // off.
                for (int i = 0; i < tutImage.Length; i++)
                {
                    if(i == 0)
                    {
                        tutImage[i].SetActive(true);
                    }
                    else
                    {
                        tutImage[i].SetActive(false);
                    }
                }
                break;
            case TypeMiniGame.FLYINGBIRD:
                for (int i = 0; i < tutImage.Length; i++)
                {
                    if (i == 1)
                    {
                        tutImage[i].SetActive(true);
                    }
                    else
                    {
                        tutImage[i].SetActive(false);
                    }
                }
                break;
            case TypeMiniGame.SORTTOOL:
                for (int i = 0; i < tutImage.Length; i++)
                {
                    if (i == 2)
                    {
                        tutImage[i].SetActive(true);
                    }
                    else
                    {
                        tutImage[i].SetActive(false);
                    }
                }
                break;
            case TypeMiniGame.JUMPNOW:
              for (int i = 0; i < tutImage.Length; i++)
                {
                    if (i == 5)
                    {
                        tutImage[i].SetActive(true);
                    }
                    else
                    {
                        tutImage[i].SetActive(false);
                    }
                }
                break;
            case TypeMiniGame.MATCHTHECARD:
                for (int i = 0; i < tutImage.Length; i++)
                {
                    if (i == 4)
                    {
                        tutImage[i].SetActive(true);
                    }
                    else
                    {
                        tutImage[i].SetActive(false);
                    }
                }
                break;
            case TypeMiniGame.HITIT:
                for (int i = 0; i < tutImage.Length; i++)
                {
                    if (i == 3)
                    {
                        tutImage[i].SetActive(true);
                    }
                    else
                    {
                        tutImage[i].SetActive(false);
                    }
                }
                break;
           
            // A value outside the listed members leaves every tutImage entry as the scene set it.
            default:
                break;
        }    
    }
    public void OnClickPlayMiniGame()
    {
        // Each scene name must be in the build settings to load; a type with no case loads
        // nothing.
        switch(typeMinigame)
        {
            case TypeMiniGame.FISHGAME:
                Application.LoadLevelAsync("GameFishing");
                break;
            case TypeMiniGame.FLYINGBIRD:
                Application.LoadLevelAsync("BirdGame");
                break;
            case TypeMiniGame.SORTTOOL:
                Application.LoadLevelAsync("SortToolGame");
                break;
            case TypeMiniGame.HITIT:
                Application.LoadLevelAsync("GameHitIt");
                break;
            case TypeMiniGame.JUMPNOW:
                Application.LoadLevelAsync("JumpNow");
                break;
            case TypeMiniGame.MATCHTHECARD:
                Application.LoadLevelAsync("MatchTheCard");
                break;
            default:
                break;
        }
    }
}
