/*
 * Moves scenery forward: any trigger collider named BG that touches this object moves 59.01 units
 * up.
 */
using UnityEngine;

public class ScrollControl : MonoBehaviour {

	private float _deltaMoveY = 59.01f;


	public void OnTriggerEnter2D(Collider2D other)
	{
		if (other.name == "BG") {
			Vector3 tempPosition = other.transform.position;
			tempPosition.y += _deltaMoveY;
			other.transform.position = tempPosition;
		}
	}
	

}
