/*
 * Keeps the store's consumables as PropR objects, along with the chosen grenade, glove and armor.
 * The three choices load from PlayerPrefs when the manager is built, and each setter writes the
 * field and its key together, so the next run starts from the last choice. The getters index fixed
 * three-element arrays, so only 0 to 2 are valid.
 */
using UnityEngine;

/// <summary>
/// The store's props: three kinds each of grenade, glove and armor, the decoy and the medical kit.
/// </summary>
public class PropManagerR
{
	public int curSelectedGrenade = PlayerPrefs.GetInt("curSelectedGrenade", 0);
	public int curSelectedGlove = PlayerPrefs.GetInt("curSelectedGlove", 0);
	public int curSelectedArmor = PlayerPrefs.GetInt("curSelectedArmor", 0);
	public GameObject decoyPref;

	/// <summary>
	/// Each PropR reads its saved count when these arrays are built, so counts load from
	/// PlayerPrefs once per manager, and GameR builds its manager only once.
	/// </summary>
	private PropR[] grenades = { new PropR("grenade0", 100), new PropR("grenade1", 200), new PropR("grenade2", 300) };
	private PropR[] gloves = { new PropR("glove0", 80), new PropR("glove1", 160), new PropR("glove2", 240) };
	private PropR[] armors = { new PropR("armor0", 150), new PropR("armor1", 300), new PropR("armor2", 450) };
	private PropR decoy = new PropR("decoy", 100);
	private PropR medical = new PropR("medical", 50);

	public PropR getGrenade(int i) { return grenades[i]; }
	public PropR getGlove(int i) { return gloves[i]; }
	public PropR getArmor(int i) { return armors[i]; }
	public PropR getDecoy() { return decoy; }
	public PropR getMedical() { return medical; }

	public void setCurSelectedGrenade(int i)
	{
		curSelectedGrenade = i;
		PlayerPrefs.SetInt("curSelectedGrenade", i);
	}

	public void setCurSelectedGlove(int i)
	{
		curSelectedGlove = i;
		PlayerPrefs.SetInt("curSelectedGlove", i);
	}

	public void setCurSelectedArmor(int i)
	{
		curSelectedArmor = i;
		PlayerPrefs.SetInt("curSelectedArmor", i);
	}

	public void SetDecoyPref(GameObject decoyPref)
	{
		this.decoyPref = decoyPref;
	}
}
