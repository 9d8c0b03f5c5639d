using UnityEngine;

/// <summary>
/// Attaching this script to a game object makes it equip a random item when clicked.
/// This script is used for debugging purposes.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		var items = InvDatabase.list[0].items;
		// Guards the items[itemID] lookup below against an empty list.
		if (items.Count == 0) return;

		const int qualityCount = 12;

		// The index into the first database's list doubles as the item ID, from 0 to Count minus
		// one.
		int itemID = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[itemID];

		// Create a new item
		InvGameItem item = new InvGameItem(itemID, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		equipment.Equip(item);
	}
}
