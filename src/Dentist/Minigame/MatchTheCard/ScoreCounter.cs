/*
 * Tracks the round score, which starts at 60 and loses 2 per miss, and mirrors it into a label and
 * into PlayerPrefs under keyScore. SetHightScore keeps the larger of the stored best and the given
 * score.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dentist.Minigame.MatchTheCard {
	public class ScoreCounter : MonoBehaviour {
		
		public Text scoreText;
		private int _score = 60;

		public string keyScore = string.Empty;
		public string keyHightScore = string.Empty;

		void Awake ()
		{
			scoreText.text = _score.ToString ();
		}

		void Start ()
		{
			PlayerPrefs.SetInt (keyScore, _score);
		}
		
		public void DecrementScore(){
			_score -= 2;
			// Example: going from 0 to -2 skips the save, so the stored score stays 0 and the
			// game-over display is triggered instead.
			if(_score >= 0){
				scoreText.text = _score.ToString ();
				PlayerPrefs.SetInt (keyScore, _score);	
			}else{
				GameObject.Find ("GameOverController").transform.GetComponent<GameOver> ().SetGameOver ();
			}
		}

		public void SetHightScore (int aScore)
		{
			int temHightScore = PlayerPrefs.GetInt (keyHightScore);
			// A tie rewrites the same value.
			if (temHightScore <= aScore) {
				PlayerPrefs.SetInt (keyHightScore, aScore);
			}
		}
	}


}
