/*
 * Per-group data: candidate x positions and its spawn-order index.
 */
using UnityEngine;

public class GroupPosition : MonoBehaviour {

	public float[] positionX;
	public  int groupIndex;

}
