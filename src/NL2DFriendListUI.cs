using UnityEngine;

/// <summary>
/// The friend list, opened from the bottom bar.
/// </summary>
[System.Serializable]
public class NL2DFriendListUI : NL2DBaseUI
{
	public string UIObjectName = "Friend List UI";

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
