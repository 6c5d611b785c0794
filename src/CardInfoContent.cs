using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// One card type of the card table that the scene sets: its id, name, stars and picture, and its HP, ATTACK and
/// DEFENSE (in that order in each array) at level 1, their gain a level and their gain a quality step.
/// </summary>
[System.Serializable]
public class CardInfoContent
{
	public int ID;
	public string Name = string.Empty;
	public int Star;
	public Texture2D Pic;
	public int[] BaseArr = new int[3];
	public int[] LevelArr = new int[3];
	public int[] QualityArr = new int[3];

	static readonly string[] TypeNames = { "HP", "ATTACK", "DEFENSE" };

	/// <summary>
	/// The stat named type ("HP", "ATTACK" or "DEFENSE") at level lv and quality: the extra tracks of that stat
	/// (entries i and i + 3 of qualityData[0]) count as quality steps too; the sum is scaled by the equipment
	/// factor, and value is added.
	/// </summary>
	public int GetTypeLevelBaseData(int lv, string type, int quality, float equip, int value, Array qualityData)
	{
		int i = System.Array.IndexOf(TypeNames, type);
		if (qualityData != null) {
			Array tracks = (Array)qualityData[0];
			quality += (int)tracks[i] + (int)tracks[i + 3];
		}
		return Mathf.FloorToInt((BaseArr[i] + LevelArr[i] * (lv - 1) + QualityArr[i] * quality) * equip) + value;
	}
}
