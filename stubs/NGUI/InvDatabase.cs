// Replaces NGUI's InvDatabase (inventory example): item lists, searched by id.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake () { list.Add(this); }

	void OnDestroy () { list.Remove(this); }

	/// <summary>
	/// Matches the whole id against each item's id16 in every database, unlike NGUI, which splits
	/// it into database and item ids.
	/// </summary>
	public static InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id16 == id) return item;
		return null;
	}
}
