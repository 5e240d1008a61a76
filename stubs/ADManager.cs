// Stand-in for the ad service (ADManager): it shows no ads; each call prints one line
// "ad: <Method> <arguments>" and does nothing else.
using System;
using System.Linq;

public static class ADManager
{
	static void Log (string method, params object[] args)
	{
		Console.WriteLine (string.Join (" ", new object[] { "ad:", method }.Concat (args)));
	}

	public static void ShowBanner (int position)
	{
		Log ("ShowBanner", position);
	}

	public static void ShowInterstitial ()
	{
		Log ("ShowInterstitial");
	}

	public static void ShowNativeBanner_Large (int width, int height, int position, string name)
	{
		Log ("ShowNativeBanner_Large", width, height, position, name);
	}

	public static void ShowNativeBanner_Large2 (int width, int height, int position, string name)
	{
		Log ("ShowNativeBanner_Large2", width, height, position, name);
	}

	public static void HideNativeBanner (string name)
	{
		Log ("HideNativeBanner", name);
	}

	public static void Paused ()
	{
		Log ("Paused");
	}

	public static void BackPress ()
	{
		Log ("BackPress");
	}
}
