using UnityEngine;

/// <summary>
/// The tower, opened from the bottom bar.
/// </summary>
[System.Serializable]
public class NL2DTDMainUI : NL2DBaseUI
{
	public string UIObjectName = "TD Main UI";

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
