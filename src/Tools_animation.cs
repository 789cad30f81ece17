using UnityEngine;

public class Tools_animation : MonoBehaviour {

	public GameObject knight;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The knight's Animator runs only while the mouse is held down.
	/// </summary>
	void OnMouseDown()
	{
		knight.GetComponent<Animator> ().enabled = true;
	}

	void OnMouseUp()
	{
		knight.GetComponent<Animator> ().enabled = false;
	}
}
