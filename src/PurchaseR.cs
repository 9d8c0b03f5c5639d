/// <summary>
/// Grants coin packs, bought in the coin shop (item1..item6) or redeemed by exchange code.
/// </summary>
public class PurchaseR
{
	private string[] ids = { "1", "2", "3", "4", "5", "6" };
	private int[] packs = { 1000, 2500, 6000, 13000, 30000, 70000 };

	public void PayItem(string goodId)
	{
		// An unknown id grants nothing.
		int i = System.Array.IndexOf(ids, goodId);
		if (i >= 0)
			PlayerRManager.player.setCoins(PlayerRManager.player.coins + packs[i]);
	}
}
