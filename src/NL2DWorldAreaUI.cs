using UnityEngine;

/// <summary>
/// The area screen, where the world map goes back to: it shows an area's maps of a type.
/// </summary>
[System.Serializable]
public class NL2DWorldAreaUI : NL2DBaseUI
{
	public string UIObjectName = "World Area UI";
	[System.NonSerialized]
	public int AreaID;
	[System.NonSerialized]
	public int TypeID;

	public void SetData(int areaid, int typeid)
	{
		AreaID = areaid;
		TypeID = typeid;
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
