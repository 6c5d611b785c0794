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

	/// <summary>Takes the packs and the map records from a reply [record, cards, skills, [leadership, common, max, stat], save, records] and fills the battle slots.</summary>
	public void SetPackData(Array dataArr)
	{
		MapRecordArr = (Array)dataArr[5];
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
				BattleCardPackArr[pos] = GetCardPackData(i);
		}
	}

	/// <summary>Card number num as [data, info content, number].</summary>
	public Array GetCardPackData(int num)
	{
		Array data = (Array)CardPackArr[num];
		return new Array(data, GetCardInfo((int)data[(int)CardDataEnum.CARD_DATA_TYPE_ID]), num);
	}

	/// <summary>The card whose id is id, as [data, info content, number]; null when the pack has none.</summary>
	public Array GetCardPackDataFromID(int id)
	{
		for (int i = 0; i < CardPackArr.length; i++) {
			Array data = (Array)CardPackArr[i];
			if ((int)((Array)data[(int)CardDataEnum.CARD_DATA_ADD_ARR])[(int)CardAddDataEnum.CARD_ADD_DATA_ID] == id)
				return GetCardPackData(i);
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

	/// <summary>The map and sigil tables.</summary>
	public StoryMapSet MapInfoManager;
	/// <summary>The player's map records as the server sends them: [map id, stars, ...] a map.</summary>
	[System.NonSerialized]
	public Array MapRecordArr;
	/// <summary>The map backgrounds by map id; the node objects' pictures by picture id.</summary>
	public Texture2D[] MapPicArr = new Texture2D[0];
	public Texture2D[] MapObjPicArr = new Texture2D[0];
	/// <summary>The nodes' monster pictures, MapBossPicTypeNum forms a picture id: the one of form t at id * num + t.</summary>
	public Texture2D[] MapBossPicArr = new Texture2D[0];
	public int MapBossPicTypeNum;

	/// <summary>The map of that id; null for an unknown id.</summary>
	public MapInfoContent GetMapInfo(int id)
	{
		foreach (MapInfoContent map in MapInfoManager.MapInfoArr)
			if (map != null && map.ID == id)
				return map;
		return null;
	}

	/// <summary>The player's record of that map; null when the map has none.</summary>
	public Array GetRecordData(int mapid)
	{
		if (MapRecordArr == null)
			return null;
		foreach (object record in MapRecordArr)
			if (record is Array && (int)((Array)record)[0] == mapid)
				return (Array)record;
		return null;
	}

	static Texture2D PicAt(Texture2D[] arr, int id)
	{
		return (id >= 0 && id < arr.Length) ? arr[id] : null;
	}

	/// <summary>
	/// The picture of form type of the monster at node nodeid of map mapid. usestatic tells whether the game takes it
	/// from its loaded pictures or loads it on demand; both are the one table that the scene sets here.
	/// </summary>
	public Texture2D GetMapBossPicID(int mapid, int nodeid, int type, bool usestatic)
	{
		MapInfoContent map = GetMapInfo(mapid);
		if (map == null || nodeid < 0 || nodeid >= map.NodeContentArr.Length)
			return null;
		return PicAt(MapBossPicArr, map.NodeContentArr[nodeid].PicID * MapBossPicTypeNum + type);
	}

	public Texture2D GetMapObjPicFromPicID(int picid)
	{
		return PicAt(MapObjPicArr, picid);
	}

	public Texture2D GetMapPic(int mapid)
	{
		return PicAt(MapPicArr, mapid);
	}

	/// <summary>True when the team's leadership is within the player's own, or within the most with bonuses (usemax).</summary>
	public bool CheckLeadrship(bool usemax)
	{
		return Leadership <= (usemax ? MaxLeadership : CommonLeadership);
	}
}
