/// <summary>
/// The fishing hook's states: DIDONG swings the line, THA drops the hook along it, KEO pulls it
/// back up.
/// </summary>
public enum TypeAction {
	DIDONG,
	THA,
	KEO
}
