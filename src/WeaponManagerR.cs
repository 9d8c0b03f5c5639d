using UnityEngine;

/// <summary>
/// The nine weapons of the store and the equipped one. Weapons 2, 3 and 5 are sold for money (the
/// gift offers sell them); the rest for coins.
/// </summary>
public class WeaponManagerR
{
	public GameObject[] prefabs;
	private WeaponR[] weapons;

	public WeaponManagerR()
	{
		weapons = new WeaponR[] {
			//          index, name, sprite, attack, frates, reload, clips, bullets/clip, price, clip price, purchase id, $
			new WeaponR(0, "Pistol", "wp_pistol", 40, 0.3f, 1.5f, 10, 12, 0, 20, -1, ""),
			new WeaponR(1, "Pump Shotgun", "wp_shotgun", 120, 0.9f, 3f, 5, 8, 2000, 40, -1, ""),
			new WeaponR(2, "Assault Rifle", "wp_rifle", 60, 0.1f, 2f, 5, 30, 0, 50, 0, "1.99"),
			new WeaponR(3, "Sniper Rifle", "wp_sniper", 250, 1.2f, 2.5f, 5, 5, 0, 60, 1, "2.99"),
			new WeaponR(4, "SMG", "wp_smg", 35, 0.07f, 1.8f, 6, 40, 5000, 40, -1, ""),
			new WeaponR(5, "Machine Gun", "wp_mg", 70, 0.067f, 3.5f, 4, 60, 0, 80, 2, "4.99"),
			new WeaponR(6, "Battle Rifle", "wp_battle", 90, 0.15f, 2.2f, 5, 20, 8000, 50, -1, ""),
			new WeaponR(7, "Heavy Sniper", "wp_heavy", 300, 1.5f, 3f, 4, 5, 12000, 80, -1, ""),
			new WeaponR(8, "Grenade", "wp_grenade", 200, 1f, 1f, 5, 1, 3000, 100, -1, ""),
		};
	}

	public WeaponR GetWeapon(int i)
	{
		return weapons[i];
	}

	public WeaponR GetCurSelectWeapon()
	{
		return weapons[PlayerRManager.player.curSelectedGun];
	}

	public void EquipeGun(int i)
	{
		PlayerRManager.player.curSelectedGun = i;
		PlayerPrefs.SetInt("curSelectedGun", i);
	}

	public bool CheckCurGunEquiped(int i)
	{
		return PlayerRManager.player.curSelectedGun == i;
	}

	public void SetWeaponsPref(GameObject[] prefabs)
	{
		this.prefabs = prefabs;
	}
}
