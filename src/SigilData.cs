using UnityEngine;

/// <summary>
/// A sigil of the map tables: its id, its picture and the picture of its type (shown for ids of 100 or more).
/// </summary>
[System.Serializable]
public class SigilData
{
	public int ID;
	public Texture2D Pic;
	public Texture2D TypePic;
}
