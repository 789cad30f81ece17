namespace Dentist.Minigame.FlappyBird
{
    /// <summary>
    /// What a bird item is: teeth add time, MAYBLACK kills the bird. ItemSpawner casts indices
    /// 0 to 2 to these values.
    /// </summary>
    public enum ItemType
    {
        TEETHBLUE,
        TEETHPINK,
        MAYBLACK
    }
}
