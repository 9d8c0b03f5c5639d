using UnityEngine;

/// <summary>
/// One weapon of the store. Ownership and clips are saved under keys ending in the weapon's index.
/// </summary>
public class WeaponR
{
	public int index;
	public string name;
	public string spriteName;
	public int attackPower;
	public float FRATES;//seconds between shots
	public float RELOAD;//seconds
	public int clips;
	public int bulletsPerClip;
	public int price;
	public int clipPrice;
	public int PurchaseId;//-1: sold for coins; otherwise the billing product id
	public string PurchasePrice;
	public bool active;//owned
	public float shootingInterval;

	public WeaponR(int index, string name, string spriteName, int attackPower, float FRATES, float RELOAD,
		int clips, int bulletsPerClip, int price, int clipPrice, int PurchaseId, string PurchasePrice)
	{
		this.index = index;
		this.name = name;
		this.spriteName = spriteName;
		this.attackPower = attackPower;
		this.FRATES = FRATES;
		this.RELOAD = RELOAD;
		this.bulletsPerClip = bulletsPerClip;
		this.price = price;
		this.clipPrice = clipPrice;
		this.PurchaseId = PurchaseId;
		this.PurchasePrice = PurchasePrice;
		// Weapon 0 is owned from the start.
		active = PlayerPrefs.GetInt("weaponActive" + index, index == 0 ? 1 : 0) == 1;
		// The clips argument is only the default; a saved count wins.
		this.clips = PlayerPrefs.GetInt("weaponClips" + index, clips);
	}

	/// <summary>
	/// Saves ownership at once; equipping needs GameR.weaponManager to exist.
	/// </summary>
	public void setActive(bool active, bool IsEquip)
	{
		this.active = active;
		PlayerPrefs.SetInt("weaponActive" + index, active ? 1 : 0);
		if (IsEquip)
			GameR.weaponManager.EquipeGun(index);
	}

	public void setClips(int clips)
	{
		this.clips = clips;
		PlayerPrefs.SetInt("weaponClips" + index, clips);
	}

	public int getClipPrice()
	{
		return clipPrice;
	}

	/// <summary>
	/// Unlike ownership and clips, this is not saved.
	/// </summary>
	public void SetShootingInterval(float shootingInterval)
	{
		this.shootingInterval = shootingInterval;
	}
}
