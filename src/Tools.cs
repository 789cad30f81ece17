using UnityEngine;

public class Tools : MonoBehaviour {


	public GameObject fog;
	public GameObject niffi;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay2D(Collider2D colli)
	{
		// Fog shows only while the matching object overlaps and is active.
		if (colli.name == niffi.name) {
			
			if(niffi.activeInHierarchy)
			{
				fog.SetActive(true);
			}

		}
	}

	/// <summary>
	/// Releasing the tool always hides the fog.
	/// </summary>
	void OnMouseUp()
	{
		fog.SetActive(false);
	}
}
