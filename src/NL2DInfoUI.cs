using UnityEngine;

/// <summary>
/// The message box: shows a text.
/// </summary>
[System.Serializable]
public class NL2DInfoUI : NL2DBaseUI
{
	public string UIObjectName = "Info UI";
	[System.NonSerialized]
	public UILabel InfoLabel;

	public void ShowInfo(string info)
	{
		InitUI();
		UIManager.SetCompValue(string.Empty, info, false, InfoLabel, "UILabel", false);
		ShowUI(true);
	}

	/// <summary>Finds the screen's top object and label, and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		if (InfoLabel == null)
			InfoLabel = (UILabel)UIManager.FindUIComponent(UIObject, "Info Panel/Info Label", "UILabel");
		CheckUI(false);
	}
}
