using UnityEngine;

/// <summary>
/// A node's mark on the world map's bar: the object at a path, with its "Pass" mark for a node passed.
/// </summary>
[System.Serializable]
public class MapNodeStatUI
{
	public GameObject RootObject;
	public GameObject PassObject;

	public MapNodeStatUI(NL2DBaseUIManager uiMgr, GameObject root, string path)
	{
		RootObject = uiMgr.FindUIObject(root, path);
		PassObject = uiMgr.FindUIObject(RootObject, "Pass");
	}

	public void SetShow(bool show)
	{
		if (RootObject != null)
			RootObject.SetActive(show);
	}

	public void SetStatNormal(bool pass)
	{
		if (PassObject != null)
			PassObject.SetActive(pass);
	}
}
