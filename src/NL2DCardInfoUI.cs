using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// A card's details, opened from a battle slot.
/// </summary>
[System.Serializable]
public class NL2DCardInfoUI : NL2DBaseUI
{
	public string UIObjectName = "Card CardInfo UI";
	[System.NonSerialized]
	public NL2DCardInfo CardShowDataInfo;

	/// <summary>Shows the slot's card [data, info content, number] in full.</summary>
	public void SetPosCardInfoData(Array dataArr)
	{
		InitUI();
		CardShowDataInfo.SetData(dataArr, UIManager, "CARD", true);
	}

	/// <summary>Finds the screen's top object and card panel, and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		if (CardShowDataInfo == null)
			CardShowDataInfo = new NL2DCardInfo(UIManager, UIObject, "Card CardInfo Panel/Content/Card Info", 1);
		CheckUI(false);
	}
}
