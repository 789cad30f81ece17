/*
 * Holds which scene the mini game returns to, reset to Home whenever Home loads.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{

	public static string strSceneBackMini = "Home";
    
	void Start() 
	{
   
	}

    void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName == "Home") 
        {
            strSceneBackMini = "Home";
        }

    }
}
