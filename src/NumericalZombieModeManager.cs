public class NumericalZombieModeManager
{
	/// <summary>
	/// Coins to raise the defence to this level: 500 a level, e.g. level 2 costs 1000.
	/// </summary>
	public static int needCoinsUpgrade(int level)
	{
		return 500 * level;
	}
}
