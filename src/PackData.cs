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
}
