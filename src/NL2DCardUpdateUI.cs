using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Levels up a card.
/// </summary>
[System.Serializable]
public class NL2DCardUpdateUI : NL2DBaseUI
{
	public string UIObjectName = "Card CardUpdate UI";

	public override void SetData(Array dataArr)
	{
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
