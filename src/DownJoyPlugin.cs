using UnityEngine;

/// <summary>
/// The project's wrapper of the DownJoy sign-in: the platform's activity (UnityPlayer's currentActivity) signs the
/// player in for the server; CheckStat gives "0" while it waits, "-1" when cancelled, else the login data.
/// </summary>
public class DownJoyPlugin
{
	static DownJoyPlugin inst;

	public static DownJoyPlugin GetInstance(int serverid)
	{
		if (inst == null)
			inst = new DownJoyPlugin();
		return inst;
	}

	AndroidJavaObject Activity()
	{
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		return player.GetStatic<AndroidJavaObject>("currentActivity");
	}

	public void Login()
	{
		Activity().Call<string>("Login");
	}

	public string CheckStat()
	{
		return Activity().Call<string>("CheckStat");
	}
}
