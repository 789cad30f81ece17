namespace Dentist.Minigame.SortTools
{
	/// <summary>
	/// The four kinds of tool, valued 0 to 3 in the order of the home-item and tool-item prefabs.
	/// </summary>
	public enum TypeItem
	{
		BRUSH = 0,
		MIRROR = 1,
		PLIERS = 2,
		DRILL = 3
	}
}
