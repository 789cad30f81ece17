/// <summary>
/// The fishing hook's states: DIDONG swings the line.
/// </summary>
public enum TypeAction {
	DIDONG
}
