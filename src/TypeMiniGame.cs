/// <summary>
/// The six mini-games, valued in the order of TutorialMinigame's tutorial images; stored under
/// PlayerPrefs "tutorialGame".
/// </summary>
public enum TypeMiniGame {
	FISHGAME = 0,
	FLYINGBIRD = 1,
	SORTTOOL = 2,
	HITIT = 3,
	MATCHTHECARD = 4,
	JUMPNOW = 5
}
