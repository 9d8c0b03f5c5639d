// Stand-in for the Android device bridge: logs what the device was asked to do.
using UnityEngine;

public class U3dCallAndroid
{
	// Device data sent at login: this machine's name.
	public static string deviceData = System.Environment.MachineName;

	public static void rateGame () { Debug.Log("device: rate the game"); }
	public static void OpenExitDialog () { Debug.Log("device: exit dialog"); }
	public static void OpenDownload (string package) { Debug.Log("device: download " + package); }
	public static void ShareOther () { Debug.Log("device: share"); }
	public static void showQuests (string kills) { Debug.Log("device: quests, kills " + kills); }
	public static void ShowAchievementsRequested (int level) { Debug.Log("device: achievements, level " + level); }
	public static void ShowLeaderboardsRequested (int level, int board) { Debug.Log("device: leaderboard " + board + ", level " + level); }
}
