// Stand-in for the ad service: logs each ad and reports it watched.
using System;
using System.Collections;
using UnityEngine;

public class AdTool
{
	public enum AdShowType { VideoAd01, VideoAd02, VideoAd05, TableScreenAd01, TableScreenAd05 }

	public static void ShowAdAndVideo (AdShowType type, Action onWatched = null, Action onFailed = null)
	{
		Debug.Log("ad: " + type + " watched");
		if (onWatched != null) onWatched();
	}

	public static IEnumerator ShowAdAndVideoDelay (AdShowType type, float seconds, Action onWatched, Action onFailed)
	{
		float end = Time.time + seconds;
		while (Time.time < end) yield return null;
		ShowAdAndVideo(type, onWatched, onFailed);
	}
}
