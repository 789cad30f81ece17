using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shown by a mini-game's GameTargetDialog after a win: shows the level's locked tool, and the
/// pick unlocks it and goes back to the level.
/// </summary>
public class GameChoseItemDialog : BaseDialog {

	public Image imageTool;

	public override void OnShow ()
	{
		base.OnShow ();
		// Stored by the level's GameController for its locked tool.
		imageTool.sprite = GameStatic.ImageToolLock;
	}

	public void OnClickItem ()
	{
		// Read by the level's GameController, which enables the tool and stores Locktool<level> 7.
		GameStatic.LuckyBoxOk = true;
		MiniGameDelegate.SetUnlockItem (true);
		OnHide ();
		Application.LoadLevel ("GamePlay");
	}
}
