using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The player's packs as the server sends them, and the type tables that the scene sets, on "data".
/// </summary>
[System.Serializable]
public class PackData : MonoBehaviour
{
	/// <summary>The team's slots 1..6 (an entry an array, or null for an empty slot), as the card screens keep it.</summary>
	[System.NonSerialized]
	public Array BattleCardPackArr;
	/// <summary>The leadership that the team takes, the player's own, and the most with bonuses.</summary>
	[System.NonSerialized]
	public int Leadership;
	[System.NonSerialized]
	public int CommonLeadership;
	[System.NonSerialized]
	public int MaxLeadership;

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
