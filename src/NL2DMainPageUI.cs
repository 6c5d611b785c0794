using UnityEngine;

/// <summary>
/// The home page, opened from the bottom bar.
/// </summary>
[System.Serializable]
public class NL2DMainPageUI : NL2DBaseUI
{
	public string UIObjectName = "Main Page UI";

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
