/*
 * Tests of the example's inventory, drag-and-drop and spin scripts. xUnit builds a new instance
 * for each test, so the constructor's Play.Start gives every test a fresh scene. Equipment is
 * looked up anew on each use because a restart replaces the scene's objects.
 */
using UnityEngine;
using Xunit;

public class NguiExampleTests
{
	public NguiExampleTests() { Play.Start(); }

	static InvEquipment Equipment { get { return Play.Find("Equipment").GetComponent<InvEquipment>(); } }

	[Fact]
	public void EquipItemsEquipsTheGivenIdsAtStartAndRemovesItself()
	{
		InvGameItem first = Equipment.GetItem(InvBaseItem.Slot.Weapon), third = Equipment.GetItem(InvBaseItem.Slot.Body);
		Assert.Equal("Item0", first.baseItem.name);
		Assert.Equal("Item2", third.baseItem.name);
		Assert.InRange(third.itemLevel, 1, 30);
		Assert.InRange((int)third.quality, 0, 11);
		// An item ID of 9 has no match, and this is only logged; the other IDs are still equipped.
		Assert.Contains("Can't resolve the item ID of 9", Play.log.ToString());
		Assert.Null(Play.Find("Equipment").GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipRandomItemEquipsAnItemOfTheFirstDatabaseAndNothingWhenItIsEmpty()
	{
		var slots = new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Shoulders };
		var before = System.Array.ConvertAll(slots, Equipment.GetItem);
		Play.Do("click RandomItem");
		// The index before[(int)s - 1] relies on Weapon through Shoulders having the values 1 to
		// 4. Exactly one of the four slots must change.
		Assert.Single(slots, s => Equipment.GetItem(s) != before[(int)s - 1]);
		InvDatabase.list[0].items.Clear();
		// With the first database emptied, a second random click must leave the Boots item as it
		// is.
		Equipment.Equip(new InvGameItem(0, new InvBaseItem { slot = InvBaseItem.Slot.Boots }));
		Play.Do("click RandomItem");
		Assert.Equal(InvBaseItem.Slot.Boots, Equipment.GetItem(InvBaseItem.Slot.Boots).baseItem.slot);
	}

	[Fact]
	public void DroppingOnTheSurfacePlacesACloneTurnedToTheNormal()
	{
		// The hover gives the hit point (1,2,3) and the normal (1,0,0). The placed clone's
		// position and its up axis are checked against them.
		Play.Do("hover Surface 1 2 3 1 0 0", "send DragItem OnDragStart", "send DragItem OnDragEnd");
		Transform placed = Play.Find("Surface").transform.FindChild("Placed");
		Assert.Equal(new Vector3(1, 2, 3), placed.position);
		Assert.Equal(1f, (placed.rotation * Vector3.up).x, 3);
		Assert.False(Play.Find("DragItem"));
	}

	[Fact]
	public void DroppingElsewherePutsTheItemBack()
	{
		Play.Do("send DragItem OnDragStart", "send DragItem OnDrag 30 10", "hover none", "send DragItem OnDragEnd");
		Assert.Equal(Vector3.zero, Play.Find("DragItem").transform.localPosition);
		Assert.Null(Play.Find("Surface").transform.FindChild("Placed"));
	}

	[Fact]
	public void DraggingSpinsTheObjectHalfADegreeAPixelAndCancelsTheClick()
	{
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.Always;
		Play.Do("send Spinner OnDrag 20 0");
		// A 20-pixel drag at half a degree per pixel turns the object by 10°, and eulerAngles
		// reports -10 as 350.
		Assert.Equal(350f, Play.Find("Spinner").transform.eulerAngles.y, 1);
		Assert.Equal(UICamera.ClickNotification.None, UICamera.currentTouch.clickNotification);
	}
}
