using UnityEngine;

public class ToolsBug : MonoBehaviour {

	public GameObject Tools;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// The linked tool object exists only while the mouse button is held.
	/// </summary>
	void OnMouseDown()
	{
		Tools.SetActive (true);



	}
	
	void OnMouseUp()
	{
		Tools.SetActive (false);
	}


}
