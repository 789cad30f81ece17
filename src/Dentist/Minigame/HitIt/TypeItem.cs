namespace Dentist.Minigame.HitIt
{
    /// <summary>
    /// What pops out of a hole: RANGXICH (200, two clicks), the plain teeth RANGSAU (100) and
    /// RANGVANG (40), BOM (-5 seconds) and DONGHO (+5 seconds).
    /// </summary>
    public enum TypeItem
    {
        RANGXICH,
        RANGSAU,
        RANGVANG,
        BOM,
        DONGHO
    }
}
