/*
 * Works as a coloring tool: each tooth it touches turns blue. Each tooth it leaves counts down
 * this object's mission entry and is added to ListLevel6Color, so level6 can recolor it on reload.
 * Holding the mouse on it shows the particle object and clears GameController.canWin until
 * release.
 */
using UnityEngine;

public class Mission14 : MonoBehaviour {

	public GameObject Partical;

	Color _newwColor = Color.blue;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D colli)
	{
		if (colli.name.StartsWith ("tooth")) {
			colli.GetComponent<SpriteRenderer> ().color = _newwColor;
		}

	}


	void OnTriggerExit2D(Collider2D colli)
	{
		if (colli.name.StartsWith ("tooth")) {
			foreach (DataManager _data in GameStatic.nhiemvu) {
				if (_data.missionName == transform.name) {
					_data.number--;
					GameStatic.ListLevel6Color.Add (new DeletedList(colli.name,1));
					if (_data.number <= 0) {
						GameStatic.Done_mission = true;
					}

					break;
				}
			}
		}
	}

	void OnMouseDown()
	{ 
		GameController.canWin = false;
		Partical.SetActive (true);
	}

	void OnMouseUp()
	{ 
		GameController.canWin = true;
		Partical.SetActive (false);
	}
	
}
