using UnityEngine;

public class level6 : MonoBehaviour {



	public GameObject tatoo;
	Color _newwColor = Color.blue;
	
	// Use this for initialization
	void Start () {

		// Only a reload of the same level, not a move to the next one, restores the earlier
		// colouring.
		if (!GameStatic.NexLevel) {
				
				Debug.Log ("Load 1/........");
				if (GameStatic.ListLevel6Tatoo.Count > 0) {
						Debug.Log ("Load 2/........");
						foreach (DeletedList entry in GameStatic.ListLevel6Tatoo) {
								Debug.Log (entry.NameObject);
								// Find returns null when no object has the stored name, and that
								// name is skipped.
								GameObject tooth = GameObject.Find (entry.NameObject);
								if (tooth != null && tooth.name.StartsWith ("tooth")) {
										// Each recorded tooth gets a new tatoo copy at its
										// position.
										Instantiate (this.tatoo, tooth.transform.position, Quaternion.identity);
								}
						}
				}

				if (GameStatic.ListLevel6Color.Count > 0) {

						foreach (DeletedList entry in GameStatic.ListLevel6Color) {
								Debug.Log (entry.NameObject);
								GameObject tooth = GameObject.Find (entry.NameObject);
								// This restores the blue that Mission14 applies.
								if (tooth != null && tooth.name.StartsWith ("tooth")) {
										tooth.GetComponent<SpriteRenderer> ().color = _newwColor;
								}
						}
				}

		}
	
}
	
	// Update is called once per frame
	void Update () {
	
	}
}
