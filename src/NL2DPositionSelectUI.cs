using UnityEngine;

/// <summary>
/// Chooses the card for a battle slot.
/// </summary>
[System.Serializable]
public class NL2DPositionSelectUI : NL2DBaseUI
{
	public string UIObjectName = "Card PositionSelect UI";

	public void SetData(int pos)
	{
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
