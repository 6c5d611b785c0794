using UnityEngine;

/// <summary>
/// The level-up notice, opened by the top bar when the level rises.
/// </summary>
[System.Serializable]
public class NL2DLevelupUI : NL2DBaseUI
{
	public string UIObjectName = "Levelup UI";
	[System.NonSerialized]
	public UILabel OldLVLabel;
	[System.NonSerialized]
	public UILabel NewLVLabel;

	/// <summary>Shows the level before and the level now.</summary>
	public void SetData(int oldlv, int newlv)
	{
		InitUI();
		UIManager.SetCompValue(string.Empty, oldlv, false, OldLVLabel, "UILabel", false);
		UIManager.SetCompValue(string.Empty, newlv, false, NewLVLabel, "UILabel", false);
	}

	/// <summary>Finds the screen's top object and labels, and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		if (OldLVLabel == null)
			OldLVLabel = (UILabel)UIManager.FindUIComponent(UIObject, "Levelup Panel/Old LV Label", "UILabel");
		if (NewLVLabel == null)
			NewLVLabel = (UILabel)UIManager.FindUIComponent(UIObject, "Levelup Panel/New LV Label", "UILabel");
		CheckUI(false);
	}
}
