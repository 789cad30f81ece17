/*
 * A clickable memory card. A click counts only while fewer than two cards are being compared and
 * this card is not already open. It registers with GameController, plays the flip-on animation and
 * swaps to the face sprite chosen by the object's name, then reports itself through onCardOpen
 * when the animation ends. PlayAniamtionOff turns the card face-down and clears its open flag
 * after that animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace Dentist.Minigame.MatchTheCard {

	public class Card : MonoBehaviour, IPointerClickHandler {

		public SpriteRenderer spRender;

		public CardType type;

		private Animation _anim;

		/// <summary>
		/// Set as soon as either flip starts, which blocks clicks during both animations; only a
		/// finished flip-off clears it.
		/// </summary>
		private bool _cardOpen;

		void Awake ()
		{
			spRender = gameObject.GetComponent<SpriteRenderer> ();
			_anim = gameObject.gameObject.GetComponent<Animation> ();
		}

		void Start ()
		{
			spRender.sprite = CardSpawnController.Instance.spriteCard[0];
		}

		public void CardFlipOnChange()
		{
			string cardName = gameObject.name;

			// The face sprite is chosen by exact object name, mapping card1 to card8 onto
			// spriteCard 1 to 8; any other name keeps the current sprite.
			switch (cardName) {
			case "card1":
				spRender.sprite = CardSpawnController.Instance.spriteCard[1];
				break;
			case "card2":
				spRender.sprite = CardSpawnController.Instance.spriteCard[2];
				break;
			case "card3":
				spRender.sprite = CardSpawnController.Instance.spriteCard[3];
				break;
			case "card4":
				spRender.sprite = CardSpawnController.Instance.spriteCard[4];
				break;
			case "card5":
				spRender.sprite = CardSpawnController.Instance.spriteCard[5];
				break;
			case "card6":
				spRender.sprite = CardSpawnController.Instance.spriteCard[6];
				break;
			case "card7":
				spRender.sprite = CardSpawnController.Instance.spriteCard[7];
				break;
			case "card8":
				spRender.sprite = CardSpawnController.Instance.spriteCard[8];
				break;
			}
		}

		public void CardFlipOffChange()
		{
			spRender.sprite = CardSpawnController.Instance.spriteCard[0];
		}

		private IEnumerator WaitForAnimationEnd(Animation animation, int id)
		{
			_cardOpen = true;
			do {
				yield return null;
			} while (animation.isPlaying);

			if (id == 0) {
				GameController.Instance.onCardOpen.Invoke (this, type);
			} else {
				_cardOpen = false;
			}

		}

		public void OnPointerClick (PointerEventData eventData)
		{
			if(GameController.Instance.clickCardCount == 2)
			{// view 2 card when open 2 card.
				return;
			}
			if (_cardOpen) {// is open card.
				return;
			}
	
			GameController.Instance.SetClickCardEvent ();
			_anim.Play ("CardFlip_On");
			CardFlipOnChange ();
			StartCoroutine(WaitForAnimationEnd(_anim, 0));

            AudioMinigame.Instance.PlayAudioCardFlip();
		}

		public bool CardOpen
		{
			get{
				return _cardOpen;
			}
		}

		public void PlayAniamtionOff()
		{
			_anim.Play ("CardFlip_Off");
			CardFlipOffChange ();
			StartCoroutine(WaitForAnimationEnd(_anim, 1));
		}

	}
}
