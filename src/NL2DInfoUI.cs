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
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<NL2DBaseUIManager>();
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		if (InfoLabel == null)
			InfoLabel = (UILabel)UIManager.FindUIComponent(UIObject, "Info Panel/Info Label", "UILabel");
		CheckUI(false);
	}
}
