/*
 * Burns away a target while the tool overlaps it. Entering shows the fire animation and starts the
 * fade, and leaving pauses both. When alpha reaches zero, the tool's mission entry is counted
 * down, a star is shown and the object is destroyed.
 */
using UnityEngine;

public class Mission5 : MonoBehaviour {

	public GameObject tool;
	bool trig;
	Color _newColor ;
	public GameObject doneStar;

	public GameObject anim_fire;

	float tranparent = 1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		_newColor = Color.white;
		_newColor.a = tranparent;
		if (trig) {
			// At 0.01 per frame a full fade from 1 needs about 100 frames of contact. These frames
			// may be spread over several touches, because tranparent is never reset.
			tranparent -=0.01f;

		}

		GetComponent<SpriteRenderer>().material.color = _newColor;
		
		
		if (tranparent <=0f) {
			foreach (DataManager data in GameStatic.nhiemvu) {
				
				if (data.missionName == tool.name) {
					
					data.number--;
					GameStatic.DeletedObject.Add (new DeletedList (gameObject.name, 1));
				
					if (data.number <= 0) {
						GameStatic.Done_mission = true;
					}
					
					
					break;
				}
				
				
			}

			anim_fire.SetActive (false);
			doneStar.GetComponent<DoneStar> ().TimeLife = 0f;
			doneStar.SetActive (true);
			doneStar.transform.position = this.transform.position;


			
			Destroy (this.gameObject);
				}

	
	}

	void OnTriggerEnter2D(Collider2D colli)
	{
		if (colli.name == tool.name) {

			anim_fire.transform.position = this.transform.position;
			anim_fire.SetActive(true);
			trig = true;
		}
	}
	void OnTriggerExit2D(Collider2D colli)
	{
		if (colli.name == tool.name) {
			trig = false;
			anim_fire.SetActive(false);
		}
	}
}
