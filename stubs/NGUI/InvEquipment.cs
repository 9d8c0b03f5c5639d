// Replaces NGUI's InvEquipment (inventory example): one item per slot.
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[8];

	// Returns the item that was in the slot.
	public InvGameItem Equip (InvGameItem item)
	{
		int s = (int)item.baseItem.slot;
		InvGameItem prev = mItems[s];
		mItems[s] = item;
		return prev;
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot) { return mItems[(int)slot]; }
}
