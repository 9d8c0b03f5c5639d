using UnityEngine;

/// <summary>
/// The player's progress. Each setter saves its value in PlayerPrefs; blood and killCount live only
/// for the session.
/// </summary>
public class PlayerR
{
	public int blood;
	public int coins;
	public int curSelectedGun;
	public bool data;
	public int deflevel;
	public int killCount;
	public string pid;
	public string playerName;
	public int head;

	public PlayerR()
	{
		// A new player starts with 1000 coins, the first weapon and defence level 1.
		coins = PlayerPrefs.GetInt("coins", 1000);
		curSelectedGun = PlayerPrefs.GetInt("curSelectedGun", 0);
		deflevel = PlayerPrefs.GetInt("deflevel", 1);
		data = PlayerPrefs.GetInt("data", 0) == 1;
		pid = PlayerPrefs.GetString("pid", "");
		playerName = PlayerPrefs.GetString("playerName", "");
		head = PlayerPrefs.GetInt("head", 0);
	}

	public void setCoins(int coins)
	{
		this.coins = coins;
		PlayerPrefs.SetInt("coins", coins);
		// Every coins label on screen follows: the menu scene's (shared with the store) and the play scene's.
		if (CommonUI.commonUIScript) CommonUI.commonUIScript.UpdateCommon();
		if (PlayUI.playUIScript) PlayUI.playUIScript.updatePlayData();
	}

	public void setDefLevel(int deflevel)
	{
		this.deflevel = deflevel;
		PlayerPrefs.SetInt("deflevel", deflevel);
	}

	public void setPid(string pid)
	{
		this.pid = pid;
		PlayerPrefs.SetString("pid", pid);
	}

	public void setName(string name)
	{
		playerName = name;
		PlayerPrefs.SetString("playerName", name);
	}

	public void setHead(int head)
	{
		this.head = head;
		PlayerPrefs.SetInt("head", head);
	}

	public void setData(bool data)
	{
		this.data = data;
		PlayerPrefs.SetInt("data", data ? 1 : 0);
	}
}
