/*
 * Forwards an unlock result to the registered static listener, doing nothing when none is set.
 */
using UnityEngine;

public class MiniGameDelegate{
	public static UnlockItemDelegate unlockItemDelegate;
	public static void SetUnlockItem(bool isUnlock){
		if(unlockItemDelegate != null)
			unlockItemDelegate(isUnlock);
	}
}
