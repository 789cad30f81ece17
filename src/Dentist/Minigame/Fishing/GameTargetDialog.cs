namespace Dentist.Minigame.Fishing
{
    public class GameTargetDialog : BaseDialog
    {
    }
}
