/*
 * Moves the main camera to x 20 on start; once the named tool has touched this object, any mouse
 * release returns the camera to the origin and hides bg.
 */
using UnityEngine;

public class LuvTool :MonoBehaviour 
{
   public GameObject Bg;
   public GameObject Tools;
   public Transform Cam;
   private bool _trig;
	void Start ()
	{
		Cam = Camera.main.transform;

		Cam.position = new Vector3(20, 0, -10);

		Bg = GameObject.Find("bg");
	}

	void Update () 
	{
		if(_trig && Input.GetMouseButtonUp(0))
		{
			Cam.transform.position = new Vector3(0, 0, -10);
			Bg.SetActive(false);
		}

	}

	void OnTriggerEnter2D(Collider2D colli)
	{
		if(colli.name == this.Tools.name)
		{
			_trig = true;
		}
	}
}
