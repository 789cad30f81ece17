/*
 * Runs a tool-then-shake step. When Tool enters, it is swapped for Tool_2nd and a shake prompt
 * appears. On the first frame with positive vertical input or sideways acceleration beyond 0.8,
 * the white tooth is shown, the tool12 sound may play, the mission entry is counted down and this
 * object is removed.
 */
using UnityEngine;

public class Mission6 : MonoBehaviour {


	public Transform Tool;
	public Transform Tool_2nd;
	public GameObject White_Tooth;
	bool trig;
	public GameObject ShakePhone;
	public GameObject doneStar;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (trig) {
			
			// Either a positive vertical axis or a strong tilt or shake on the device x axis
			// passes this check; for example, acceleration.x of -0.9 qualifies.
			if((Input.GetAxis("Vertical") > 0)||(Input.acceleration.x > 0.8f || Input.acceleration.x < -0.8f) )
			{
				
				ShakePhone.gameObject.SetActive(false);
				White_Tooth.SetActive(true);


				GameController _gameControl = GameObject.Find ("GameController").transform.GetComponent<GameController> ();
				if(GameController.isTool12)
				{
					
					for(int i =0;i<_gameControl.Sound.Length;i++)
					
					{
						
						
						if(_gameControl.Sound[i]!=null &&  _gameControl.Sound[i].name == "tool12")
							
						{
							Debug.Log("Sound 12");
							GameObject.Find("Sound manager").transform.GetComponent<AudioSource>().PlayOneShot(_gameControl.Sound[i]);
							break;
							
						}
						
					}
				}


				foreach (DataManager data in GameStatic.nhiemvu) {
					
					if (data.missionName == Tool.name) {
						
						data.number--;
						GameStatic.DeletedObject.Add (new DeletedList (gameObject.name, 1));

						if (data.number <= 0) {
							GameStatic.Done_mission = true;
						}

						doneStar.GetComponent<DoneStar> ().TimeLife = 0f;
						doneStar.SetActive (true);
						doneStar.transform.position = this.transform.position;
						Tool.gameObject.SetActive (true);
				
						
						Destroy (this.gameObject);
						// Destroy only takes effect after the current frame, so the white tooth's
						// collider is still enabled by this line.
						White_Tooth.transform.GetComponent<PolygonCollider2D>().enabled = true;
						break;
					}
					
					
				}
				
			}
			
		}
	}
	
	void OnTriggerEnter2D(Collider2D colli)
	{
		if (Tool.name == colli.name) {
			Tool.gameObject.SetActive(false);
			Tool_2nd.gameObject.SetActive(true);
			ShakePhone.gameObject.SetActive(true);
			trig =true;
		}
	}
}
