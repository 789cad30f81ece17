/*
 * Handles clicks on a level marker. A click on an unlocked marker moves the shared red arrow
 * there, and a click on the marker the arrow already sits on loads GamePlay.
 */
using UnityEngine;

public class LevelBtn : MonoBehaviour {

	GameObject objRedTarget;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{ 
		Debug.Log ("OnMouseDown : ");

		if (objRedTarget == null) {

			objRedTarget = Camera.main.transform.GetComponent<ControlMap>().objRedTarget;
				}

		if (objRedTarget.transform.position == transform.position) {

			// The third character of the object's name must be a digit; it becomes the level
			// stored in PlayerPrefs.
			int level = int.Parse (gameObject.name[2].ToString());
			PlayerPrefs.SetInt("Level",level);
			Application.LoadLevel("GamePlay");
			GameStatic.strLastScene = "Other";
				}
		else 
		{
			int level = int.Parse (gameObject.name[2].ToString());
			PlayerPrefs.SetInt("Level",level);
			if(level <= GameStatic.level)
			{
				objRedTarget.transform.position = transform.position;
			}
				
		}

	}

	void OnMouseUp()
	{ 
	}
}
