/*
 * Finishes one target when the configured tool enters it. The body is handed to physics and its
 * collider is switched off so it cannot trigger again. The tool's mission entry is then counted
 * down, a star is shown, and the object is destroyed after 3.5 seconds.
 */
using UnityEngine;

public class Mission3 : MonoBehaviour {

	public GameObject doneStar;

	public GameObject tool;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter2D(Collider2D colli)
	{
		if (colli.name == tool.name) {
			GetComponent<Rigidbody2D>().isKinematic = false;
			GetComponent<Collider2D>().enabled = false;
			for(int i =0;i<=5;i++)
			{
				if(GameStatic.nhiemvu[i].missionName == tool.name)
				{
					GameStatic.nhiemvu[i].number--;
					GameStatic.DeletedObject.Add (new DeletedList (gameObject.name, 1));
		 
					if(GameStatic.nhiemvu[i].number <= 0)
					{
						GameStatic.Done_mission = true;
					}
					
					break;
				}
			}


			
			doneStar.GetComponent<DoneStar>().TimeLife = 0f;
			doneStar.SetActive (true);
			doneStar.transform.position = this.transform.position;
			
			
			Destroy(this.gameObject,3.5f);
		}
	}


}
