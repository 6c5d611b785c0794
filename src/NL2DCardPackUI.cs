using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The card pack: lists the player's cards, or in a mode lets the player choose one for another screen.
/// </summary>
[System.Serializable]
public class NL2DCardPackUI : NL2DBaseUI
{
	public string UIObjectName = "Card CardPack UI";
	[System.NonSerialized]
	public NL2DCardInfo[] CardShowList;
	/// <summary>The choosing mode ("" for none), the screen that opened it, whether the pack goes back to that screen, and where the chosen card goes.</summary>
	[System.NonSerialized]
	public string Mode = string.Empty;
	[System.NonSerialized]
	public string BackUIName = string.Empty;
	[System.NonSerialized]
	public bool UseBack;
	[System.NonSerialized]
	public SelectFunc OnSelectFunc;

	/// <summary>A chosen card, as [data, info content, number].</summary>
	public delegate void SelectFunc(Array dataArr);

	/// <summary>Lists the player's cards.</summary>
	public override void SetData()
	{
		SetModeData(string.Empty, false, string.Empty, -1, -1, -1, -1, null);
	}

	/// <summary>Opens in a choosing mode for the screen backui: the chosen card goes to func.</summary>
	public void SetModeData(string backui, bool useback, string mode, int param1, int param2, int param3, int param4, SelectFunc func)
	{
		InitUI();
		BackUIName = backui;
		UseBack = useback;
		Mode = mode;
		OnSelectFunc = func;
		CardShowList = ShowCardPack(CardShowList, "Card CardPack Panel/Content/", OnCard);
	}

	/// <summary>In a mode, hands the card to the opener's function, closes the pack and, with UseBack, shows the opener again.</summary>
	public void OnCard(GameObject button)
	{
		if (Mode == string.Empty)
			return;
		OnSelectFunc(GetShownCardPackData(button));
		ShowUI(false);
		if (UseBack)
			UIManager.ShowUI(BackUIName, true);
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
