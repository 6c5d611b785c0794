using UnityEngine;

/// <summary>
/// The card book, opened from the bottom bar on a page and type.
/// </summary>
[System.Serializable]
public class NL2DCardBookUI : NL2DBaseUI
{
	public string UIObjectName = "Card Book UI";

	public void SetData(int page, int type)
	{
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
