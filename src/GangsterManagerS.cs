/// <summary>
/// The level picked for the next match; -1 until one is picked.
/// </summary>
public class GangsterManagerS {
	public static int curSelectLevel = -1;
}
