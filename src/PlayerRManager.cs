/// <summary>
/// Holds the one player of the game, loaded from PlayerPrefs on first use.
/// </summary>
public class PlayerRManager
{
	public static PlayerR player = new PlayerR();
}
