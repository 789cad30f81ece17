/// <summary>
/// Callback type that receives a single isUnlock flag and returns nothing.
/// </summary>
public delegate void UnlockItemDelegate(bool isUnlock);
