// Replaces NGUI's InvBaseItem (inventory example): an item kind.
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }

	public int id16;
	public string name;
	public Slot slot;
	public int minItemLevel;
	public int maxItemLevel;
}
