/*
 * Shows the game-over overlay and reports when its animation has ended. SetGameOver turns on the
 * backdrop and panel and plays the animation, and a coroutine checks each frame until it stops. It
 * then sets IsGameOver, which the card GameController reads and clears before opening a dialog.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {

	public GameObject gameOver;
	public Animation _animOver;
	public GameObject blackBG;

	private bool _isGameOver;

	void Awake () {
		_isGameOver = false;
	}

	public void SetGameOver(){
		if(blackBG != null){
			blackBG.SetActive(true);
		}

		if(gameOver != null){
			gameOver.SetActive(true);
		}

		if(_animOver != null){
			_animOver.Play();
			StartCoroutine(WaitForAnimationEnd(_animOver));
		}
	}

	//Wait animation finish
	IEnumerator WaitForAnimationEnd(Animation animation){
		// Yields once before the first check, so the flag is set one frame or more after Play.
		do{
			yield return null;
		}while(animation.isPlaying);

		_isGameOver = true;
	}

	public bool IsGameOver{
		get{ return _isGameOver;}	set{_isGameOver = value;}
	}

	/// <summary>
	/// Clears the flag too, so a hidden overlay does not report game over.
	/// </summary>
	public void HideGameOverElement(){
		_isGameOver = false;

		if(blackBG != null){
			blackBG.SetActive(false);
		}

		if(gameOver != null){
			gameOver.SetActive(false);
		}
	}
}
