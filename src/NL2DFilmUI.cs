using UnityEngine;

/// <summary>
/// The film screen: plays a map's title film (node -1) or a node's film, or its other cut (alt); every caller
/// gives null as the handler to go back to.
/// </summary>
[System.Serializable]
public class NL2DFilmUI : NL2DBaseUI
{
	public string UIObjectName = "Film UI";
	[System.NonSerialized]
	public int MapID = -1;
	[System.NonSerialized]
	public int NodeID = -1;
	[System.NonSerialized]
	public bool Alt;

	public void ShowFilm(int mapid, int nodeid, bool alt, kt backfunc)
	{
		MapID = mapid;
		NodeID = nodeid;
		Alt = alt;
		ShowUI(true);
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
