/*
 * Prepares the level-select map. On start it empties the shared per-level lists in GameStatic,
 * clamps the saved max level and puts a red arrow on that level's location. Each frame it whitens
 * unlocked level sprites, scrolls this object vertically by touch drag and restores the home view
 * on Escape. LevelBtn reads objRedTarget from the main camera's ControlMap, so the arrow has to
 * exist before a level button is clicked.
 */
using UnityEngine;

public class ControlMap : MonoBehaviour {

	public Transform military_pos;
	public Transform IndiaCamp_pos;
	public Transform Theater_pos;
	public Transform Hospital_pos;
	public Transform Stadium_pos;
	public Transform School_pos;
	public GameObject[] level;
	public GameObject red_Arrow;
	public GameObject objRedTarget;
	public GameObject CameraHome;
	public GameObject objHome;
	float distan;
	Touch origin = new Touch();
	Color _newColor = Color.white;
	// Use this for initialization
	void Start () {

		GameStatic.NexLevel = false;
		GameStatic.DeleteObject_2.Clear ();
		GameStatic.DeletedObject.Clear ();
		GameStatic.ListLevel6Color.Clear ();
		GameStatic.ListLevel6Tatoo.Clear ();

		// The clamp to 1..6 makes the switch below always hit a case. A stored 9 becomes 6
		// (military), and a missing key reads as 0 and becomes 1 (school).
		GameStatic.level = PlayerPrefs.GetInt ("MaxLevel");
		if (GameStatic.level > 6) {
			GameStatic.level = 6;
				}
		if (GameStatic.level <= 0) {
			GameStatic.level = 1;
				}

		switch (GameStatic.level) {
				case 1:
						objRedTarget = (GameObject)GameObject.Instantiate (red_Arrow, School_pos.position, Quaternion.identity);
						break;
				case 2:
						objRedTarget = (GameObject)GameObject.Instantiate (red_Arrow, Stadium_pos.position, Quaternion.identity);
						break;
				case 3:
						objRedTarget = (GameObject)GameObject.Instantiate (red_Arrow, Hospital_pos.position, Quaternion.identity);
						break;
				case 4:
						objRedTarget = (GameObject)GameObject.Instantiate (red_Arrow, Theater_pos.position, Quaternion.identity);
						break;
				case 5:
						objRedTarget = (GameObject)GameObject.Instantiate (red_Arrow, IndiaCamp_pos.position, Quaternion.identity);
						break;
				case 6:
						objRedTarget = (GameObject)GameObject.Instantiate (red_Arrow, military_pos.position, Quaternion.identity);
						break;


		}


		// After returning from another scene the home camera and home object are hidden so the map
		// shows directly; Escape in Update brings them back.
		if (GameStatic.strLastScene == "Other") {
			CameraHome.SetActive(false);
			objHome.SetActive(false);
				}
	}
	
	// Update is called once per frame
	void Update () {
		// Only the first GameStatic.level entries are set white and the rest keep their current
		// color; for example, level 3 whitens indices 0, 1 and 2.
		for (int i=0; i<level.Length; i++) {
						if (i < GameStatic.level) {
								_newColor = Color.white;
								level [i].GetComponent<SpriteRenderer> ().color = _newColor;
						}
				}
		
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began){
				origin = touch;
			}
			else if (touch.phase == TouchPhase.Moved)
				{
				float x = touch.position.x - origin.position.x;
				float y = touch.position.y - origin.position.y;
				
				distan = Mathf.Sqrt(x * x + y * y);
				bool horizontal = Mathf.Abs(x) > Mathf.Abs(y);
				
	
				Vector3 _pos = transform.position;
				if (horizontal == false)
				{
					// Each moved frame shifts y by 10 units per second against the swipe
					// direction, and only inside the range. The clamps below then keep y between
					// -11.07 and -0.09.
					if (y > 0 && _pos.y <=-0.09f)
					{
						Debug.Log ("up");
						
						_pos.y -= 10*Time.deltaTime;
					}
					else if (y < 0 && _pos.y >=-11.07f)
					{
						Debug.Log ("Down");
						
						_pos.y += 10*Time.deltaTime;
					}
				}

				if(_pos.y > -0.09f)
				{
					_pos.y = -0.09f;
				}

				if(_pos.y < -11.07f)
				{
					_pos.y = -11.07f;
					
				}
				transform.position = _pos;
			}
			else if (touch.phase == TouchPhase.Ended) {
				origin = new Touch();
			}
		}


		if (Input.GetKeyDown (KeyCode.Escape)) {

			if(GameStatic.strLastScene == "Other")
			{
				objHome.SetActive(true);
				CameraHome.SetActive(true);
				GameStatic.strLastScene = "Home";
			}
		
		}
	}


}
