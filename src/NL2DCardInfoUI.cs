using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// A card's details, opened from a battle slot.
/// </summary>
[System.Serializable]
public class NL2DCardInfoUI : NL2DBaseUI
{
	public string UIObjectName = "Card CardInfo UI";

	public void SetPosCardInfoData(Array dataArr)
	{
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
