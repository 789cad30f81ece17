using UnityEngine;

/// <summary>
/// Shown by a mini-game's GameTargetDialog after a win.
/// </summary>
public class GameChoseItemDialog : BaseDialog {
}
