using UnityEngine;

/// <summary>
/// Resets a card.
/// </summary>
[System.Serializable]
public class NL2DCardRebornUI : NL2DBaseUI
{
	public string UIObjectName = "Card CardReborn UI";

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
