using System;
using System.Reflection;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// The screens' manager on "Data Logic Root": finds the UI objects and holds the screens and shared parts.
/// The screens and parts are set in the scene; a screen is shown or hidden by the name of its field.
/// </summary>
[System.Serializable]
public class NL2DBaseUIManager : MonoBehaviour
{
	public Camera UICamera;
	public AudioListener UIListener;

	public PackNet PlayerNet;
	public PackData PlayerPackData;
	public AudioManager Sound;
	public Guide GuideUI;
	public NL2DTopUI TopUI;
	public NL2DDownUI DownUI;
	public NL2DPositionUI PositionUI;
	public NL2DPositionSelectUI PositionSelectUI;
	public NL2DCardInfoUI CardInfoUI;
	public NL2DCardPackUI CardPackUI;
	public NL2DCardQualityUI CardQualityUI;
	public NL2DCardSkillUI CardSkillUI;
	public NL2DCardUpdateUI CardUpdateUI;
	public NL2DCardRebornUI CardRebornUI;
	public NL2DSkillPackUI SkillPackUI;
	public NL2DSkillInfoUI SkillInfoUI;
	public NL2DSkillUpdateUI SkillUpdateUI;
	public NL2DMainPageUI MainPageUI;
	public NL2DWorldGlobalUI WorldGlobalUI;
	public NL2DCardBookUI CardBookUI;
	public NL2DFriendListUI FriendListUI;
	public NL2DTDMainUI TDMainUI;
	public NL2DShopUI ShopUI;
	public NL2DArenaUI ArenaUI;
	public NL2DLevelupUI LevelupUI;
	public NL2DVIPUI VIPUI;
	public NL2DInfoUI InfoUI;

	// The world map's screens, the battle that it starts, and where its node pictures come from.
	public NL2DWorldAreaUI WorldAreaUI;
	public NL2DWorldMapUI WorldMapUI;
	public NL2DRewardUI RewardUI;
	public NL2DWaitingUI WaitingUI;
	public NL2DFilmUI FilmUI;
	[NonSerialized]
	public int OnBattleMapID;
	[NonSerialized]
	public int OnBattleNodeID;
	[NonSerialized]
	public int OnBattleMapType;
	/// <summary>Node pictures by picture id from PackData (true), or from the map screen's own list (false).</summary>
	public bool UseDynamicMapObj;

	/// <summary>The effect shown on a widget whose value changed, and the screen effects by number.</summary>
	public GameObject ChangeEffectObject;
	public GameObject[] EffectObjectArr;
	/// <summary>The login scene, where Relogon goes back to.</summary>
	public string LogonLevelName = string.Empty;
	/// <summary>Whether card screens may show their controls; a panel over them turns it off.</summary>
	public bool ShowControl = true;
	/// <summary>A filled battle slot opens the card's info instead of the selection; card screens show their controls only below this many card screens open.</summary>
	public bool UsePositionInfoShowMode;
	public int MaxShowControlUINum;

	/// <summary>The screens that CloseAllCardUI and CloseAllMainUI hide, by field name; the bottom bar goes with the card screens.</summary>
	static readonly string[] CardUINames = { "PositionUI", "PositionSelectUI", "CardInfoUI", "CardPackUI", "CardQualityUI", "CardSkillUI",
		"CardUpdateUI", "CardRebornUI", "CardBookUI", "SkillPackUI", "SkillInfoUI", "SkillUpdateUI", "DownUI" };
	static readonly string[] MainUINames = { "MainPageUI", "WorldGlobalUI", "WorldAreaUI", "WorldMapUI", "FriendListUI", "TDMainUI", "ShopUI", "ArenaUI" };

	[NonSerialized]
	public NL2DBaseUI LastBackUI;
	[NonSerialized]
	public kt LastBackFunc;

	public GameObject FindTopObject(string name)
	{
		return FindUIObject(null, name);
	}

	/// <summary>The object at path under root, or from the top of the scene when root is null; a trailing "/" is allowed.</summary>
	public GameObject FindUIObject(GameObject root, string path)
	{
		path = path.TrimEnd('/');
		if (root == null)
			return GameObject.Find(path);
		Transform t = root.transform.Find(path);
		return (t == null) ? null : t.gameObject;
	}

	public Component FindUIComponent(GameObject root, string path, string type)
	{
		GameObject obj = FindUIObject(root, path);
		return (obj == null) ? null : obj.GetComponent(type);
	}

	/// <summary>
	/// Sets a widget's value: a label's text, a slider's value, a texture's image. When check is true and the
	/// old value differs from the new one, the change effect plays on the widget (if showeffect).
	/// </summary>
	public void SetCompValue(object oldValue, object newValue, object check, object comp, string type, bool showeffect)
	{
		if (type == "CardInfoButtonTexture") {
			// A card button shows the picture of the card type whose id is newValue; -1 shows none.
			CardInfoContent info = PlayerPackData.GetCardInfo((int)newValue);
			GameObject button = ((NL2DButtonUI)comp).ButtonObject;
			comp = (button == null) ? null : button.GetComponent<UITexture>();
			newValue = (info == null) ? null : info.Pic;
			type = "UITexture";
		}
		Component widget = comp as Component;
		if (widget == null)
			return;
		if (type == "UILabel")
			((UILabel)widget).text = (newValue == null) ? string.Empty : (string)RuntimeServices.Coerce(newValue, typeof(string));
		else if (type == "UISlider")
			((UIProgressBar)widget).value = Convert.ToSingle(newValue);
		else if (type == "UITexture")
			((UITexture)widget).mainTexture = newValue as Texture;
		if (showeffect && RuntimeServices.EqualityOperator(check, true) && !RuntimeServices.EqualityOperator(oldValue, newValue) && ChangeEffectObject != null) {
			GameObject effect = (GameObject)Instantiate(ChangeEffectObject);
			effect.transform.parent = widget.transform;
		}
	}

	/// <summary>As above; with hidenull, the widget is shown only while it has a value.</summary>
	public void SetCompValue(object oldValue, object newValue, object check, object comp, string type, bool showeffect, bool hidenull)
	{
		SetCompValue(oldValue, newValue, check, comp, type, showeffect);
		if (hidenull && comp is Component)
			((Component)comp).gameObject.SetActive(newValue != null);
	}

	/// <summary>Sets the texture to the picture of form type of the monster at a map's node (see PackData.GetMapBossPicID).</summary>
	public void SetUIFromMapBossPicID(UITexture tex, int mapid, int nodeid, int type, bool usestatic)
	{
		SetCompValue(null, PlayerPackData.GetMapBossPicID(mapid, nodeid, type, usestatic), "Texture2D", tex, "UITexture", true);
	}

	/// <summary>True when the team has no card in slots 1..6 to fight with; showinfo tells the player so.</summary>
	public bool CheckBattleEmpty(bool showinfo)
	{
		UnityScript.Lang.Array team = PlayerPackData.BattleCardPackArr;
		for (int i = 1; team != null && i <= 6 && i < team.length; i++)
			if (team[i] is UnityScript.Lang.Array)
				return false;
		if (showinfo)
			InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_BATTLEEMPTY);
		return true;
	}

	NL2DBaseUI GetUI(string name)
	{
		FieldInfo field = GetType().GetField(name);
		return (field == null) ? null : field.GetValue(this) as NL2DBaseUI;
	}

	/// <summary>Shows or hides the screen held in the field of that name.</summary>
	public void ShowUI(string name, bool active)
	{
		NL2DBaseUI ui = GetUI(name);
		if (ui != null)
			ui.ShowUI(active);
	}

	public void CloseAllCardUI()
	{
		foreach (string name in CardUINames)
			ShowUI(name, false);
	}

	/// <summary>How many card screens are open.</summary>
	public int GetCardStackNum()
	{
		int num = 0;
		foreach (string name in CardUINames) {
			NL2DBaseUI ui = GetUI(name);
			if (ui != null && ui.UIObject != null && ui.UIObject.activeSelf)
				num++;
		}
		return num;
	}

	public void CloseAllMainUI()
	{
		foreach (string name in MainUINames)
			ShowUI(name, false);
	}

	/// <summary>Gives the top bar's back button to a screen and its handler; the one it served before is kept for BindBackBtnToLast.</summary>
	public void BindBackBtn(NL2DBaseUI ui, kt func)
	{
		TopUI.InitUI();
		NL2DButtonUI button = TopUI.BackButton;
		if (button.NowUI != ui) {
			LastBackUI = button.NowUI;
			LastBackFunc = button.NowFunc;
		}
		button.NowUI = ui;
		button.InitButton(func);
	}

	/// <summary>Gives the back button back to the screen it served before.</summary>
	public void BindBackBtnToLast()
	{
		TopUI.InitUI();
		TopUI.BackButton.NowUI = LastBackUI;
		TopUI.BackButton.InitButton(LastBackFunc);
	}

	/// <summary>True when the player may act now: not while a request is pending.</summary>
	public bool CheckAction(string action, int param)
	{
		return PlayerNet == null || !PlayerNet.OnRequest;
	}

	/// <summary>Plays screen effect id.</summary>
	public void ShowEffect(int id)
	{
		if (EffectObjectArr == null || id < 0 || id >= EffectObjectArr.Length || EffectObjectArr[id] == null)
			return;
		GameObject effect = (GameObject)Instantiate(EffectObjectArr[id]);
		effect.transform.parent = transform;
	}

	/// <summary>Back to the login scene.</summary>
	public void Relogon()
	{
		Application.LoadLevelAsync(LogonLevelName);
	}
}
