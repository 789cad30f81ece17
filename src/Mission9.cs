/*
 * When Tool enters, it is swapped for its animated Tool_2nd. A later mouse press starts that
 * skeleton animation. Once it has run for more than half a second, the tool's mission entry is
 * counted down, a star is shown, Tool is reactivated and this object is destroyed.
 */
using UnityEngine;

public class Mission9 : MonoBehaviour {


	public Transform Tool;
	public Transform Tool_2nd;
	bool _trig;
	float _time;
	public GameObject doneStar;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (_trig) {


			if(Input.GetMouseButtonDown(0))
			{
				Tool_2nd.GetComponent<SkeletonAnimation>().timeScale = 1;
				
			}
			// Time builds up only while timeScale is 1, which the click above sets.
			if(Tool_2nd.GetComponent<SkeletonAnimation>().timeScale == 1)
			{
				_time += Time.deltaTime;
				
			}
			if(_time > 0.5f)
			{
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
			_trig =true;
		}
	}
}
