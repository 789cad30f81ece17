namespace Dentist.Minigame.Fishing
{
    public class GamePauseDialog : BaseDialog
    {
    }
}
