using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The player's packs as the server sends them, and the type tables that the scene sets, on "data".
/// </summary>
[System.Serializable]
public class PackData : MonoBehaviour
{
	/// <summary>The card and skill tables that the scene sets.</summary>
	public CardInfoContent[] CardInfoArr = new CardInfoContent[0];
	public SkillInfoContent[] SkillInfoArr = new SkillInfoContent[0];
	/// <summary>The packs as the server sends them, cards laid out as CardDataEnum and skills as SkillDataEnum; an entry's number is its index.</summary>
	[System.NonSerialized]
	public Array CardPackArr;
	[System.NonSerialized]
	public Array SkillPackArr;
	/// <summary>The six battle slots: entry i (1..6) is the card in slot i as [data, info content, number], or null.</summary>
	[System.NonSerialized]
	public Array BattleCardPackArr;
	/// <summary>The team's leadership, the player's common and maximum leadership, and the leadership stat in hundredths of a percent.</summary>
	[System.NonSerialized]
	public int Leadership;
	[System.NonSerialized]
	public int CommonLeadership;
	[System.NonSerialized]
	public int MaxLeadership;
	[System.NonSerialized]
	public int LeadershipStat;

	/// <summary>Takes the packs from a reply [record, cards, skills, [leadership, common, max, stat]] and fills the battle slots.</summary>
	public void SetPackData(Array dataArr)
	{
		CardPackArr = (Array)dataArr[1];
		SkillPackArr = (Array)dataArr[2];
		Array leadership = (Array)dataArr[3];
		Leadership = (int)leadership[0];
		CommonLeadership = (int)leadership[1];
		MaxLeadership = (int)leadership[2];
		LeadershipStat = (int)leadership[3];
		BattleCardPackArr = new Array();
		BattleCardPackArr.length = 7;
		for (int i = 0; i < CardPackArr.length; i++) {
			Array data = (Array)CardPackArr[i];
			int pos = (int)data[(int)CardDataEnum.CARD_DATA_POS];
			if (pos >= 1 && pos <= 6)
				BattleCardPackArr[pos] = new Array(data, GetCardInfo((int)data[(int)CardDataEnum.CARD_DATA_TYPE_ID]), i);
		}
	}

	/// <summary>The card whose id is id, as [data, info content, number]; null when the pack has none.</summary>
	public Array GetCardPackDataFromID(int id)
	{
		for (int i = 0; i < CardPackArr.length; i++) {
			Array data = (Array)CardPackArr[i];
			if ((int)((Array)data[(int)CardDataEnum.CARD_DATA_ADD_ARR])[(int)CardAddDataEnum.CARD_ADD_DATA_ID] == id)
				return new Array(data, GetCardInfo((int)data[(int)CardDataEnum.CARD_DATA_TYPE_ID]), i);
		}
		return null;
	}

	/// <summary>The skill whose id is id, as [data, info content, number]; null when the pack has none.</summary>
	public Array GetSkillPackDataFromID(int id)
	{
		for (int i = 0; i < SkillPackArr.length; i++) {
			Array data = (Array)SkillPackArr[i];
			if ((int)data[(int)SkillDataEnum.SKILL_DATA_ID] == id)
				return new Array(data, GetSkillInfo((int)data[(int)SkillDataEnum.SKILL_DATA_TYPE_ID]), i);
		}
		return null;
	}

	public CardInfoContent GetCardInfo(int typeid)
	{
		foreach (CardInfoContent info in CardInfoArr)
			if (info.ID == typeid)
				return info;
		return null;
	}

	public SkillInfoContent GetSkillInfo(int typeid)
	{
		foreach (SkillInfoContent info in SkillInfoArr)
			if (info.ID == typeid)
				return info;
		return null;
	}

	/// <summary>The highest quality of a card at level lv.</summary>
	public int GetCardMaxQuality(int lv)
	{
		return Mathf.FloorToInt(lv * CardDataInfo.CardQualityLevelNum);
	}

	/// <summary>The factor that a card's equipment gives its stats: each entry of its equip array is a bonus in percent.</summary>
	public float GetCardEquip(Array cardData)
	{
		float equip = 1;
		foreach (object bonus in (Array)cardData[(int)CardDataEnum.CARD_DATA_EQUIP_ARR])
			equip += (int)bonus / 100f;
		return equip;
	}
}
