using UnityEngine;

/// <summary>
/// The world overview, opened from the bottom bar.
/// </summary>
[System.Serializable]
public class NL2DWorldGlobalUI : NL2DBaseUI
{
	public string UIObjectName = "World Global UI";

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
