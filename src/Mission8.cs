using UnityEngine;

public class Mission8 : MonoBehaviour {

	public Transform Tool;
	public Transform Tool2ndPosition;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D colli)
	{
		if (Tool.name == colli.name ) {
			// The dragged tool is hidden and its second-stage version is shown in its place.
			colli.gameObject.SetActive(false);
			Tool2ndPosition.gameObject.SetActive(true);

		}
	}
}
