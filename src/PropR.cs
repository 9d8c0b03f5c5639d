using UnityEngine;

/// <summary>
/// A consumable of the store; its count is saved under its key.
/// </summary>
public class PropR
{
	public int count;
	public int price;
	public string key;

	public PropR(string key, int price)
	{
		this.key = key;
		this.price = price;
		count = PlayerPrefs.GetInt(key, 0);
	}

	public int getCount()
	{
		return count;
	}

	/// <summary>Saves the count and refreshes the store's labels, so the kits label follows every change; the
	/// flag, which ShopUI's bundles pass as false, changes nothing.</summary>
	public void setCount(int count, bool refresh = true)
	{
		this.count = count;
		PlayerPrefs.SetInt(key, count);
		if (Store.storeScript) Store.storeScript.UpdateStore();
	}
}
