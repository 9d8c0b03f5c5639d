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

	public void setCount(int count, bool refresh = true)
	{
		this.count = count;
		PlayerPrefs.SetInt(key, count);
		if (refresh)
		{
			if (Store.storeScript) Store.storeScript.UpdateStore();
		}
	}
}
