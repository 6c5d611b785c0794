using UnityEngine;

/// <summary>
/// Static members share one lookup across all instances. The "Info" object is found once and
/// cached.
/// </summary>
[System.Serializable]
public class PlayerNetData : MonoBehaviour
{
	[System.NonSerialized]
	public static GameObject InfoObject;
	[System.NonSerialized]
	public static PlayerDataInfo PlayerInfoManager;
	public PlayerNetData ()
	{
	}

	public static void  InitManager ()
	{
		if ((InfoObject == null))
			InfoObject = GameObject.Find ("Info");
		if ((PlayerInfoManager == null)) {
			PlayerInfoManager = ((PlayerDataInfo)(InfoObject.GetComponent < PlayerDataInfo > ()));
			PlayerInfoManager.StartInfo ();
		}
	}

	public static int  GetPlayerLVMaxExp (int  lv)
	{
		InitManager ();
		// The experience cap for level lv is read from entry lv + 1, so the array needs at least
		// lv + 2 entries.
		return PlayerInfoManager.LevelUpExpArr [lv + 1];
	}

	public static int  GetPlayerLVMaxAction (int  lv)
	{
		InitManager ();
		// The action cap uses entry lv directly, one index lower than the experience lookup.
		return PlayerInfoManager.LevelUpActionArr [lv];
	}
}
