using System.Collections;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Chooses the card for a battle slot.
/// </summary>
[System.Serializable]
public class NL2DPositionSelectUI : NL2DBaseUI
{
	public string UIObjectName = "Card PositionSelect UI";
	[System.NonSerialized]
	public NL2DCardInfo[] CardShowList;
	/// <summary>The battle slot (1..6) that the chosen card goes into.</summary>
	[System.NonSerialized]
	public int OnSelectPos;

	/// <summary>Lists the player's cards for slot pos.</summary>
	public void SetData(int pos)
	{
		InitUI();
		OnSelectPos = pos;
		CardShowList = ShowCardPack(CardShowList, "Card PositionSelect Panel/Content/", OnCard);
	}

	/// <summary>Puts the card into the slot.</summary>
	public void OnCard(GameObject button)
	{
		Array dataArr = GetShownCardPackData(button);
		Array addData = (Array)((Array)dataArr[0])[(int)CardDataEnum.CARD_DATA_ADD_ARR];
		StartCoroutine(DoChangePosCard(OnSelectPos, (int)dataArr[2], (int)addData[(int)CardAddDataEnum.CARD_ADD_DATA_ID]));
	}

	/// <summary>On success, back to the Position screen with its slots shown again; else the error.</summary>
	IEnumerator DoChangePosCard(int pos, int cardnum, int cardid)
	{
		yield return StartCoroutine(UIManager.PlayerNet.DoChangePosCard(pos, cardnum, cardid));
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS) {
			ShowUI(false);
			UIManager.PositionUI.SetData();
			UIManager.ShowUI("PositionUI", true);
		}
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CHANGEPOSCARD_ERROR);
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
