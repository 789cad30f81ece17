/*
 * Carries one public flag, isIntanceCharacter, and has no behavior.
 */
using UnityEngine;

public class Tooth : MonoBehaviour {



	public bool isIntanceCharacter;




}
