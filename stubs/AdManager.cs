/*
 * Stand-in for the ad service. Videos are always available, and each one it is asked to show is
 * reported watched.
 */
using System;

public static class AdManager
{
	public static bool HasSamplingVideo()
	{
		return true;
	}

	public static void ShowVideo(Action<bool> onDone)
	{
		UnityEngine.Debug.Log("Ad video shown");
		onDone(true);
	}
}
