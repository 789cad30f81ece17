/*
 * Lets a pliers tool place teeth into blank slots. Holding the tool shows the Tooth preview. A
 * blank slot it rests on is shown at half alpha, and its sprite is copied onto Tooth. Releasing
 * the mouse over that slot makes it opaque, renames it and counts down this tool's mission entry.
 */
using UnityEngine;
using System.Collections;

public class ToolsPliers : MonoBehaviour {
	
	
	public GameObject Tooth;
	GameObject _tooth2;
	
	bool _trig;
	RaycastHit2D _hit;
	Color _newColor = Color.white;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		if (Input.GetMouseButtonUp (0) && _tooth2!=null) {
						
						if (_trig) {
								_newColor.a = 1;
								_tooth2.gameObject.GetComponent<SpriteRenderer> ().color = _newColor;
				// Renaming to "tooth" drops the "blank" prefix, so OnTriggerStay2D no longer
				// reselects this slot.
				_tooth2.name = "tooth";
				
				
				foreach (DataManager _data in GameStatic.nhiemvu) {
					if(_data.missionName == transform.gameObject.name)
					{
						_data.number--;
					
						if(_data.number <= 0)
						{
							GameStatic.Done_mission = true;
						}
						break;
			
					}
					
				}
			
			
						} else {
								_tooth2.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
						}
				}
	}
	
	void OnTriggerStay2D(Collider2D colli)
	{
		if (colli.gameObject.name.StartsWith ("blank")) {
						colli.gameObject.GetComponent<SpriteRenderer> ().enabled = true;
						Tooth.GetComponent<SpriteRenderer> ().sprite = colli.gameObject.GetComponent<SpriteRenderer> ().sprite;
						_newColor.a = 0.5f;
						colli.gameObject.GetComponent<SpriteRenderer> ().color = _newColor;
						_trig = true;
						_tooth2 = colli.gameObject;
				}
	}
	
	void OnTriggerExit2D(Collider2D colli)
	{
		// Any exit clears the selection, including exits from colliders that are not blank slots.
		_trig = false;
		if (colli.gameObject.name.StartsWith ("blank")) {
						_newColor.a = 0;
						if (_tooth2 != null) {
								_tooth2.gameObject.GetComponent<SpriteRenderer> ().color = _newColor;
								
						}
				}
		_tooth2 = null;
	}
	IEnumerator setTouch()
	{
		yield return new WaitForSeconds (1f);
		GameController.isTouch = true;
	}
	
	
	
	void OnMouseDown()
	{
		Tooth.SetActive (true);
		
		
		
	}
	
	void OnMouseUp()
	{
		Tooth.SetActive (false);
	}
}
