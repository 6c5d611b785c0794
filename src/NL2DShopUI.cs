using UnityEngine;

/// <summary>
/// The mall, opened from the bottom bar.
/// </summary>
[System.Serializable]
public class NL2DShopUI : NL2DBaseUI
{
	public string UIObjectName = "Shop UI";

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
