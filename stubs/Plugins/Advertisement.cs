// Stand-in for the video ad service (not the real one): a video is ready unless the setting PIGMENTS_ADS is "none";
// Show prints that a video ran and tells the caller it was watched to the end.
using System;
using UnityEngine;

public enum ShowResult { Failed, Skipped, Finished }

public static class Advertisement
{
	public static bool IsReady()
	{
		return Environment.GetEnvironmentVariable("PIGMENTS_ADS") != "none";
	}

	public static void Show(Action<ShowResult> resultCallback)
	{
		Debug.Log("Advertisement: a video ran to the end");
		resultCallback(ShowResult.Finished);
	}
}
