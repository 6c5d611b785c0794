using UnityEngine;

/// <summary>
/// Levels up a card.
/// </summary>
[System.Serializable]
public class NL2DCardUpdateUI : NL2DBaseUI
{
	public string UIObjectName = "Card CardUpdate UI";

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
