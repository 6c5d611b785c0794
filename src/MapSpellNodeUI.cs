using UnityEngine;

/// <summary>
/// A node of the world map's spell wheel: the object at a path on the wheel with its "Sigil Tex", "LV Label",
/// "Focus" mark and its gain and loss effects ("Add Effect", "Sub Effect"). It shows the sigil of its type and
/// its level, and stays upright while the wheel turns.
/// </summary>
[System.Serializable]
public class MapSpellNodeUI
{
	public NL2DBaseUIManager UIManager;
	public GameObject RootObject;
	public UITexture SigilTex;
	public UILabel LevelLabel;
	public GameObject FocusObject;
	public GameObject AddEffect;
	public GameObject SubEffect;
	/// <summary>The node's place on the wheel, the focus that marks it.</summary>
	public int Num;
	public int Type = -1;
	public int Level;

	public MapSpellNodeUI(NL2DBaseUIManager uiMgr, GameObject root, string path, int num)
	{
		UIManager = uiMgr;
		Num = num;
		RootObject = uiMgr.FindUIObject(root, path);
		SigilTex = (UITexture)uiMgr.FindUIComponent(RootObject, "Sigil Tex", "UITexture");
		LevelLabel = (UILabel)uiMgr.FindUIComponent(RootObject, "LV Label", "UILabel");
		FocusObject = uiMgr.FindUIObject(RootObject, "Focus");
		AddEffect = uiMgr.FindUIObject(RootObject, "Add Effect");
		SubEffect = uiMgr.FindUIObject(RootObject, "Sub Effect");
	}

	/// <summary>Shows the sigil of type (none below 0) and its level.</summary>
	public void SetData(int type, int level)
	{
		Type = type;
		Level = level;
		SigilData sigil = UIManager.PlayerPackData.MapInfoManager.GetSigilData(type);
		UIManager.SetCompValue(null, (sigil == null) ? null : sigil.Pic, "Texture2D", SigilTex, "UITexture", true, true);
		UIManager.SetCompValue("", (type > -1) ? "LV " + level : "", true, LevelLabel, "UILabel", true);
	}

	public void SetFocusNum(int num)
	{
		if (FocusObject != null)
			FocusObject.SetActive(num == Num);
	}

	public void Update()
	{
		if (RootObject != null)
			RootObject.transform.rotation = Quaternion.identity;
	}
}
