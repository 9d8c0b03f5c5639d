/// <summary>
/// Fixed messages for a rejected code and for clips of a locked weapon.
/// </summary>
public class GameStringR
{
	public static string invalidCode = "This code is invalid or has been used.";
	public static string cantBuyBullet = "Unlock this weapon before buying its clips.";
}
