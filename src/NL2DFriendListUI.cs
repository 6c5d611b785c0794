using UnityEngine;

/// <summary>
/// The friend list, opened from the bottom bar.
/// </summary>
[System.Serializable]
public class NL2DFriendListUI : NL2DBaseUI
{
	public string UIObjectName = "Friend List UI";

	public override void SetData()
	{
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<NL2DBaseUIManager>();
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		CheckUI(false);
	}
}
