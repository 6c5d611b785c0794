using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The card pack: lists the player's cards, or in a mode lets the player choose one for another screen.
/// </summary>
[System.Serializable]
public class NL2DCardPackUI : NL2DBaseUI
{
	public string UIObjectName = "Card CardPack UI";

	/// <summary>A chosen card, as [data, info content, number].</summary>
	public delegate void SelectFunc(Array dataArr);

	/// <summary>Opens in a choosing mode for the screen backui: the chosen card goes to func.</summary>
	public void SetModeData(string backui, bool useback, string mode, int param1, int param2, int param3, int param4, SelectFunc func)
	{
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
