// Stand-in for PreviewLabs' PlayerPrefs save helper: bools kept as 0/1 in the engine's PlayerPrefs.
namespace PreviewLabs
{
	public class PlayerPrefs
	{
		public static bool GetBool (string key, bool defaultValue) { return UnityEngine.PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1; }
		public static void SetBool (string key, bool value) { UnityEngine.PlayerPrefs.SetInt(key, value ? 1 : 0); }
	}
}
