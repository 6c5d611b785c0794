using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// A card or skill panel at a path under a screen: its "Name Label", "LV Label" and "Pic Tex", and for a card
/// shown in full its "HP Label", "AT Label" and "DF Label". It shows a pack entry [data, info content, number].
/// </summary>
[System.Serializable]
public class NL2DCardInfo
{
	public GameObject BaseObject;
	public UILabel NameLabel;
	public UILabel LVLabel;
	public UITexture PicTexture;
	public UILabel HPLabel;
	public UILabel ATLabel;
	public UILabel DFLabel;
	public NL2DButtonUI CardButton;
	/// <summary>The level shows as its number alone instead of "LV n".</summary>
	public bool ShowSingleLV;

	/// <summary>type is the panel's layout in the scene; the widgets are found by name in every layout.</summary>
	public NL2DCardInfo(NL2DBaseUIManager UIManager, GameObject root, string path, int type)
	{
		BaseObject = UIManager.FindUIObject(root, path);
		NameLabel = (UILabel)UIManager.FindUIComponent(BaseObject, "Name Label", "UILabel");
		LVLabel = (UILabel)UIManager.FindUIComponent(BaseObject, "LV Label", "UILabel");
		PicTexture = (UITexture)UIManager.FindUIComponent(BaseObject, "Pic Tex", "UITexture");
		HPLabel = (UILabel)UIManager.FindUIComponent(BaseObject, "HP Label", "UILabel");
		ATLabel = (UILabel)UIManager.FindUIComponent(BaseObject, "AT Label", "UILabel");
		DFLabel = (UILabel)UIManager.FindUIComponent(BaseObject, "DF Label", "UILabel");
		CardButton = new NL2DButtonUI(UIManager, BaseObject, string.Empty);
	}

	/// <summary>A click on the card calls func; the card serves ui.</summary>
	public void BindEvent(NL2DButtonUI.ButtonFunc func, NL2DBaseUI ui)
	{
		CardButton.NowUI = ui;
		CardButton.InitButton(func, true);
	}

	/// <summary>Shows the entry as a "CARD" or a "SKILL"; showall adds a card's stats. A null entry clears the panel.</summary>
	public void SetData(Array dataArr, NL2DBaseUIManager UIManager, string type, bool showall)
	{
		InitData(UIManager);
		if (dataArr == null)
			return;
		Array data = (Array)dataArr[0];
		int lv = (int)data[1];
		if (type == "CARD") {
			CardInfoContent info = (CardInfoContent)dataArr[1];
			UIManager.SetCompValue(string.Empty, info.Name, false, NameLabel, "UILabel", false);
			UIManager.SetCompValue(null, info.Pic, false, PicTexture, "UITexture", false);
			if (showall) {
				Array extra = (Array)data[9];
				float equip = UIManager.PlayerPackData.GetCardEquip(data);
				int value = (int)data[3];
				Array qualityData = (Array)extra[10];
				UIManager.SetCompValue(string.Empty, info.GetTypeLevelBaseData(lv, "HP", (int)extra[1], equip, value, qualityData), false, HPLabel, "UILabel", false);
				UIManager.SetCompValue(string.Empty, info.GetTypeLevelBaseData(lv, "ATTACK", (int)extra[1], equip, value, qualityData), false, ATLabel, "UILabel", false);
				UIManager.SetCompValue(string.Empty, info.GetTypeLevelBaseData(lv, "DEFENSE", (int)extra[1], equip, value, qualityData), false, DFLabel, "UILabel", false);
			}
		}
		else
			UIManager.SetCompValue(string.Empty, ((SkillInfoContent)dataArr[1]).Name, false, NameLabel, "UILabel", false);
		UIManager.SetCompValue(string.Empty, ShowSingleLV ? lv.ToString() : "LV " + lv, false, LVLabel, "UILabel", false);
	}

	/// <summary>Clears the panel.</summary>
	public void InitData(NL2DBaseUIManager UIManager)
	{
		foreach (UILabel label in new UILabel[] { NameLabel, LVLabel, HPLabel, ATLabel, DFLabel })
			UIManager.SetCompValue(string.Empty, string.Empty, false, label, "UILabel", false);
		UIManager.SetCompValue(null, null, false, PicTexture, "UITexture", false);
	}
}
