/*
 * Deals a 4x4 memory board. Awake builds a 16-entry deck that holds each of the first eight card
 * prefabs twice. SpawnCard draws entries at random without replacement and places them in rows of
 * four, 2.1 units across and 2.9 down from transOrigin. It records each instance in
 * listCardControl, and drawing empties the deck.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Dentist.Minigame.MatchTheCard {
	public class CardSpawnController : MonoBehaviour {


		public Sprite[] spriteCard;
		public GameObject[]  cardPrefabs;

		public Transform transOrigin;
		public Transform cardParent;

		[SerializeField]
		private List<GameObject> _listCard;
		public List<GameObject> listCardControl;

		// ====== singleton ====== //
		public static CardSpawnController Instance = null;

		void Awake()
		{
			if (Instance == null) {
				Instance = this;
			}
			_listCard = new List<GameObject> ();

			int number = 0;
			for (int i = 0; i < 16; i++) {
				_listCard.Add(cardPrefabs[number]);
				number++;
				if (i == 7) {
					number = 0;
				}
			}
		}

		void Start ()
		{
		
		}
		
		
		public void SpawnCard()
		{
			int tempRow = 0;
			int tempColum = 0;

			for (int i = 1; i <= 16; i++) {
				// random
				int indexRandom = Random.Range(0, _listCard.Count);
	
				GameObject card = Instantiate(_listCard[indexRandom]) as GameObject;
				// Setting the prefab's name removes Unity's (Clone) suffix, which keeps the name
				// Card.CardFlipOnChange matches on.
				card.name = _listCard[indexRandom].name;
				card.transform.SetParent(cardParent, false);
			
				card.transform.localPosition = new Vector3 (transOrigin.localPosition.x + 2.1f *tempColum, transOrigin.localPosition.y - 2.9f *tempRow, 
				                                            transOrigin.localPosition.z);
				tempColum++;
				if (i % 4 == 0) {
					tempRow++;
					tempColum = 0;
				}
				listCardControl.Add(card);
				_listCard.RemoveAt(indexRandom);
				
			}

		}

	}
}
