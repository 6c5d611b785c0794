using UnityEngine;

/// <summary>
/// The level-up notice, opened by the top bar when the level rises.
/// </summary>
[System.Serializable]
public class NL2DLevelupUI : NL2DBaseUI
{
	public string UIObjectName = "Levelup UI";

	public void SetData(int oldlv, int newlv)
	{
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
