/*
 * Runs a four-step start countdown. SetGameReady shows the first of four timeCounter objects and
 * plays its animation. Each time an animation stops, WaitForAnimationEnd raises _count and
 * NextAnim shows the next object and starts another wait. After the fourth animation the last
 * object is hidden and IsGameStart becomes true; GameController polls it and sets it back to
 * false.
 */
using UnityEngine;
using System.Collections;

public class TimerStart : MonoBehaviour {

	public GameObject[] timeCounter;
	public Animation[] anim;

	private int _count;

	private bool _isGameStart;
	// Use this for initialization
	void Awake () {
	
	}

	/// <summary>
	/// Both arrays need at least four entries.
	/// </summary>
	public void SetGameReady(){
		_isGameStart = false;
		//Show time 3
		_count = 0;
		timeCounter[0].SetActive (true);
		timeCounter[1].SetActive (false);
		timeCounter[2].SetActive (false);
		timeCounter[3].SetActive (false);

		//Play Aniamtion 3
		anim [0].Play ();
		// Coroutines start only on an active object; GameController.GameReady activates this
		// object before calling.
		if(gameObject.activeInHierarchy){
			StartCoroutine (WaitForAnimationEnd (anim [0]));
		}
	}

	//Wait animation finish
	IEnumerator WaitForAnimationEnd(Animation animation){
		do{
			yield return null;
		}while(animation.isPlaying);
		
		_count++;
		//Next anim
		NextAnim();	

		// NextAnim has no case 4, so after the fourth animation the chain stops here.
		if(_count == 4){
			timeCounter[3].SetActive(false);
			_isGameStart = true;
			yield break;
		}
	}

	private void NextAnim(){
		switch (_count) {
		case 1:
			timeCounter[0].SetActive(false);
			timeCounter[1].SetActive(true);
			timeCounter[2].SetActive(false);
			timeCounter[3].SetActive(false);
			anim[1].Play ();
			StartCoroutine (WaitForAnimationEnd (anim [1]));
			break;
		case 2:
			timeCounter[0].SetActive(false);
			timeCounter[1].SetActive(false);
			timeCounter[2].SetActive(true);
			timeCounter[3].SetActive(false);
			anim[2].Play ();
			StartCoroutine (WaitForAnimationEnd (anim [2]));
			break;
		case 3:
			timeCounter[0].SetActive(false);
			timeCounter[1].SetActive(false);
			timeCounter[2].SetActive(false);
			timeCounter[3].SetActive(true);
			anim[3].Play();
			StartCoroutine (WaitForAnimationEnd (anim [3]));
			break;
		}
	}

	//isReady get and set
	public bool IsGameStart{
		get{ return _isGameStart;}	set{_isGameStart = value;}
	}
}
