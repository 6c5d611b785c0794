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
		// The experience cap for level lv is entry lv, one entry a level like the action cap.
		return PlayerInfoManager.LevelUpExpArr [lv];
	}

	public static int  GetPlayerLVMaxAction (int  lv)
	{
		InitManager ();
		// The action cap uses entry lv directly, as the experience lookup does.
		return PlayerInfoManager.LevelUpActionArr [lv];
	}
}
