namespace Dentist.Minigame.MatchTheCard
{
	/// <summary>
	/// One value per pair of cards, card1 to card8.
	/// </summary>
	public enum CardType
	{
		CARD1,
		CARD2,
		CARD3,
		CARD4,
		CARD5,
		CARD6,
		CARD7,
		CARD8
	}
}
