using UnityEngine;

public class ModeManagerR
{
	/// <summary>
	/// Best level reached in mode i, 1 when the mode was never played. A match saves it.
	/// </summary>
	public int getSniperModeLevel(int i)
	{
		return PlayerPrefs.GetInt("modeLevel" + i, 1);
	}
}
