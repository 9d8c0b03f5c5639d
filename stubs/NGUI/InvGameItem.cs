// Replaces NGUI's InvGameItem (inventory example): one item of a kind, with level and quality.
public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

	public InvBaseItem baseItem;
	public int itemLevel;
	public Quality quality;

	public InvGameItem (int id, InvBaseItem baseItem)
	{
		this.baseItem = baseItem;
	}
}
