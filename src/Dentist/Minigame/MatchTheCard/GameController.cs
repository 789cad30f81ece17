/*
 * Runs one round of the card-matching minigame as a scene singleton. Start subscribes this class's
 * own handlers to the card events and calls GameReady, which starts the countdown. Each frame,
 * Update checks the countdown's IsGameStart to switch from READY to PLAYING and spawn cards. It
 * also watches GameOver.IsGameOver to open either the score dialog or the target dialog. Cards
 * report openings through SetCardOpenEvent. Each pair is compared: matches count toward eight, and
 * mismatches flip both cards back and cost score. Pause and resume only change gameState, and
 * Update turns that into Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Dentist.Minigame.MatchTheCard
{
	public class GameController : MonoBehaviour
	{
		/// <summary>
		/// The first instance to wake claims the slot; later instances leave it unchanged.
		/// </summary>
		public static GameController Instance = null;

		public delegate void CardOpenDelegate (Card aCard, CardType aType);
		public CardOpenDelegate onCardOpen;

		public delegate void ClickCardDelegate ();
		public ClickCardDelegate onClickCard;

		public int clickCardCount;

		public TimerStart timerStart;
		public ScoreCounter scoreCounter;

		public GameState gameState;

		/// <summary>
		/// Makes sure gameOver.SetGameOver is triggered only on the first Update that sees
		/// GAMEOVER.
		/// </summary>
		private bool _callGameOverOneTime = false;
		private bool _isPauseGame = false;

		/// <summary>
		/// Holds the cards opened since the last comparison; HandleCardOpen empties it whenever it
		/// reaches two.
		/// </summary>
		private List<Card> _doubleCard;
		private int _numberCardMatch = 0;

		//Dialog
		public GameOverDialog gameOverDialog;
		public GamePauseDialog gamePauseDialog;
		public GameTargetDialog gameTargetDialog;
		public GameChoseItemDialog gameChoseItemDialog;

		//GameOver
		public GameOver gameOver;

		//key value to save score
		public string keyScore = "matchthecard_score";
		public string keyHightScore = "matchthecard_hightscore";

		private void Awake ()
		{
			if (Instance == null) {
				Instance = this;
			}

			// ScoreCounter writes its starting score under keyScore in its Start, which runs after
			// every Awake, so the key is assigned in time.
			if (scoreCounter != null) {
				scoreCounter.keyScore = keyScore;
				scoreCounter.keyHightScore = keyHightScore;
			}

			if (gameOverDialog != null) {
				gameOverDialog.keyScore = keyScore;
				gameOverDialog.keyHightScore = keyHightScore;
			}

			_doubleCard = new List<Card> ();
		}

		// Use this for initialization
		void Start ()
		{
			onCardOpen += HandleCardOpen;
			onClickCard += HandleClickCard;

			GameReady ();
		}

		// Update is called once per frame
		void Update ()
		{
			if (timerStart != null) {
				// The countdown has finished.
				if (gameState == GameState.READY && (timerStart.IsGameStart)) {
					GameStart ();
				}
			}

			if(gameOver != null){	
				if(gameState == GameState.GAMEOVER && !_callGameOverOneTime){
					_callGameOverOneTime = true;
					gameOver.SetGameOver();
				}

				// IsGameOver turns true when the game-over animation stops; clearing it right away
				// makes the dialog open only once.
				if(gameOver.IsGameOver){
					gameOver.IsGameOver = false;

					// UIController sets NexLevel from the unlock_tool preference; when it is
					// false, a target score applies and the target dialog decides win or loss.
					if(GameStatic.NexLevel){
						if(gameOverDialog != null){
							gameOverDialog.OnShow();
						}
					}else{
						if(gameTargetDialog != null){
							gameTargetDialog.OnShow();
						}
					}

				}
			}

			// A timeScale of 0 also stalls the WaitForSeconds coroutines below. RESUME lasts only
			// one frame before it becomes PLAYING again.
			if(_isPauseGame){
				if(gameState == GameState.PAUSE){
					Time.timeScale = 0f;
				}
			}else{
				if(gameState == GameState.RESUME){
					Time.timeScale = 1f;
					gameState = GameState.PLAYING;
				}
			}
			
		}

		public void GameReady(){
			Time.timeScale = 1f;
			gameState = GameState.READY;

			timerStart.gameObject.SetActive (true);
			timerStart.SetGameReady ();
		}

		public void GameStart(){
			gameState = GameState.PLAYING;
			// Clearing the flag stops Update from calling GameStart again on later frames.
			timerStart.IsGameStart = false;
			CardSpawnController.Instance.SpawnCard ();
		}

		public void GameOver(){
			gameState = GameState.GAMEOVER;
			
			// Reads this round's score, saved by ScoreCounter at the start and on each miss.
			scoreCounter.SetHightScore (PlayerPrefs.GetInt (keyScore));
		}

		//Button Pause
		public void GamePause(){
			if(gameState == GameState.PLAYING){
				gameState = GameState.PAUSE;
				_isPauseGame = true;
			}
		}

		//Resume
		public void GameResume(){
			if(gameState == GameState.PAUSE){
				gameState = GameState.RESUME;
				_isPauseGame = false;
			}
		}
		//============================= Set delegate event ====================================//
		public void SetCardOpenEvent (Card aCard, CardType aType)
		{
			if (onCardOpen != null) {
				onCardOpen (aCard, aType);
			}
		}

		public void SetClickCardEvent ()
		{
			if (onClickCard != null) {
				onClickCard ();
			}
		}

		private void HandleClickCard ()
		{
			clickCardCount++;
		}

		/// <summary>
		/// Example: opening A gives [A]; opening B gives [A, B], which is compared and then cleared
		/// at once, before the 0.5 s coroutines finish, so a third opening starts a new pair.
		/// </summary>
		private void HandleCardOpen (Card aCard, CardType aType)
		{	
			_doubleCard.Add (aCard);
			if (_doubleCard.Count == 2) {

				Card tem_Card1 = _doubleCard [0];
				Card tem_Card2 = _doubleCard [1];

				if (tem_Card1.type == tem_Card2.type) {
					StartCoroutine (MatchTwoCard ());
				} else {
					StartCoroutine (NotMatchTwoCard (tem_Card1, tem_Card2));
				}

				_doubleCard.Clear ();
			}
		}

		/// <summary>
		/// The round ends on the eighth matched pair; clickCardCount is reset for the next pair.
		/// </summary>
		IEnumerator MatchTwoCard ()
		{
			yield return new WaitForSeconds (0.5f);
			clickCardCount = 0;
			_numberCardMatch++ ;

			//Debug is game complete
			if(_numberCardMatch == 8)
			{
				GameOver();
			}

		}

		/// <summary>
		/// The first wait lets the second card be seen before both flip back; each miss then costs
		/// 2 points through ScoreCounter.
		/// </summary>
		IEnumerator NotMatchTwoCard (Card tem1, Card tem2)
		{
			yield return new WaitForSeconds (0.5f);
			tem1.PlayAniamtionOff ();
			tem2.PlayAniamtionOff ();
			yield return new WaitForSeconds (0.5f);
			clickCardCount = 0;

			//Score decrement
			scoreCounter.DecrementScore();
		}

		/// <summary>
		/// Between events this is 0 or 1, because a pair is cleared as soon as it is complete.
		/// </summary>
		public int DoubleCardCount {
			get { return _doubleCard.Count;}
		}

	}
}
