/*
 * Top status bar that shows the player's action points, experience, gold, money, level, display
 * name and VIP level, and refreshes player data when the head picture is tapped. Start finds the
 * controls under "Top Panel/", binds the back and head buttons, then sets Inited. SetPlayerData
 * compares each new data array with the one shown last, so SetCompValue can move every control
 * from the old value to the new one, and it raises the level-up window when the level rises.
 * SetFade and SetBackPosition let other screens hide the bar's content or move its back button.
 */
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class NL2DTopUI : NL2DBaseUI {
	public string UIObjectName = "Top UI";
	[System.NonSerialized]
	public GameObject ContentObject;
	[System.NonSerialized]
	public GameObject BackObject;
	[System.NonSerialized]
	public UILabel ActionLabel;
	[System.NonSerialized]
	public UISlider ActionSlider;
	[System.NonSerialized]
	public NL2DButtonUI BackButton;
	[System.NonSerialized]
	public UILabel ExpLabel;
	[System.NonSerialized]
	public UISlider ExpSlider;
	[System.NonSerialized]
	public UILabel GoldLabel;
	[System.NonSerialized]
	public UITexture HeadTex;
	[System.NonSerialized]
	public UILabel LVLabel;
	[System.NonSerialized]
	public UILabel MoneyLabel;
	[System.NonSerialized]
	public UILabel NameLabel;
	[System.NonSerialized]
	public UILabel VipLabel;
	[System.NonSerialized]
	public NL2DButtonUI FreshDataButton;
	/// <summary>
	/// Array from the last SetPlayerData call. It supplies the old side of every transition and is
	/// replaced at the end of each call.
	/// </summary>
	public Array PlayerDataArrOnShow;
	/// <summary>
	/// Last value passed to SetFade.
	/// </summary>
	public bool TopFade;
	/// <summary>
	/// Back button position captured in SetObject so that SetBackPosition can restore it.
	/// </summary>
	public Vector3 BackButtonPosition;
	/// <summary>
	/// Action maximum for the current level, refreshed on each SetPlayerData call.
	/// </summary>
	[System.NonSerialized]
	public int ActMax;
	/// <summary>
	/// Unlike the other fields, FreshDataButton is built on every call. It wraps the "Head Tex"
	/// texture, so the head picture acts as the refresh button.
	/// </summary>
	private void SetObject(){
		if((UIManager == null)){
			UIManager = (GameObject.Find("Data Logic Root").GetComponent((typeof(NL2DBaseUIManager))) as NL2DBaseUIManager);
		}
		if((UIObject == null)){
			UIObject = UIManager.FindTopObject(UIObjectName);
		}
		ShowUI(true);
		PanelName = "Top Panel/";
		if((PanelObject == null)){
			PanelObject = UIManager.FindUIObject(UIObject, PanelName);
		}
		if((BackObject == null)){
			BackObject = UIManager.FindUIObject(UIObject, (PanelName + "Background"));
		}
		string curPath = (PanelName + "Control/");
		if((BackButton == null)){
			BackButton = new NL2DButtonUI(UIManager, UIObject, (curPath + "Back Btn"));
		}
		if((BackButton != null)){
			BackButtonPosition = BackButton.Button.gameObject.transform.localPosition;
		}
		string curCtrlPath = ((PanelName + "Content") + "/");
		if((ContentObject == null)){
			ContentObject = UIManager.FindUIObject(UIObject, curCtrlPath);
		}
		if((ActionLabel == null)){
			ActionLabel = (UIManager.FindUIComponent(UIObject, (curCtrlPath + "Action Label"), "UILabel") as UILabel);
		}
		if((ActionSlider == null)){
			ActionSlider = (UIManager.FindUIComponent(UIObject, (curCtrlPath + "Action Slider"), "UISlider") as UISlider);
		}
		if((ExpLabel == null)){
			ExpLabel = (UIManager.FindUIComponent(UIObject, (curCtrlPath + "Exp Label"), "UILabel") as UILabel);
		}
		if((ExpSlider == null)){
			ExpSlider = (UIManager.FindUIComponent(UIObject, (curCtrlPath + "Exp Slider"), "UISlider") as UISlider);
		}
		if((GoldLabel == null)){
			GoldLabel = (UIManager.FindUIComponent(UIObject, (curCtrlPath + "Gold Label"), "UILabel") as UILabel);
		}
		if((HeadTex == null)){
			HeadTex = (UIManager.FindUIComponent(UIObject, (curCtrlPath + "Head Tex"), "UITexture") as UITexture);
		}
		if((LVLabel == null)){
			LVLabel = (UIManager.FindUIComponent(UIObject, (curCtrlPath + "LV Label"), "UILabel") as UILabel);
		}
		if((MoneyLabel == null)){
			MoneyLabel = (UIManager.FindUIComponent(UIObject, (curCtrlPath + "Money Label"), "UILabel") as UILabel);
		}
		if((NameLabel == null)){
			NameLabel = (UIManager.FindUIComponent(UIObject, (curCtrlPath + "Name Label"), "UILabel") as UILabel);
		}
		if((VipLabel == null)){
			VipLabel = (UIManager.FindUIComponent(UIObject, (curCtrlPath + "Vip Label"), "UILabel") as UILabel);
		}
		FreshDataButton = new NL2DButtonUI(UIManager, UIObject, (curCtrlPath + "Head Tex"));
		ShowUI(false);
	}
	public override void SetFade(bool fade){
		// True hides both the content and the background, and false shows them again. Either
		// object is skipped when it is missing.
		if(ContentObject){
			ContentObject.SetActive(!fade);
		}
		if(BackObject){
			BackObject.SetActive(!fade);
		}
		TopFade = fade;
	}
	/// <summary>
	/// Indices read: 0 name, 4 level, 5 experience, 7 VIP level, 8 action points, 9 money, 10 gold,
	/// 24 display name. A null array still runs InitUI but changes nothing.
	/// </summary>
	public override void SetPlayerData(Array dataArr){
		InitUI();
		if((dataArr == null)){
			return;
		}
		if(UIManager.VIPUI){
			UIManager.VIPUI.Fresh();
		}
		bool showeffect = false;
		Array tmpData = PlayerDataArrOnShow;
		// Only the first call has no previous array: then the "old" values are the new ones.
		if(tmpData == null)PlayerDataArrOnShow = dataArr;
		showeffect = true;
		int tmpOldLV = RuntimeServices.UnboxInt32(PlayerDataArrOnShow[4]);
		int tmpNewLV = RuntimeServices.UnboxInt32(dataArr[4]);
		int tmpTestLV = tmpNewLV;
		// tmpTestLV is the previously shown level, or the new level on the first call, which keeps
		// the level-up window from appearing on that call.
		if((tmpData != null)){
			tmpTestLV = RuntimeServices.UnboxInt32(tmpData[4]);
		}
		// The window needs both levels above 1 and a rise: going from 3 to 5 shows it with (3, 5),
		// while going from 1 to 2 does not.
		if(((tmpNewLV > 1) && ((tmpTestLV > 1) && (tmpNewLV > tmpTestLV)))){
			UIManager.LevelupUI.SetData(tmpTestLV, tmpNewLV);
			UIManager.LevelupUI.ShowUI(true);
		}
		int tmpOldActMax = PlayerNetData.GetPlayerLVMaxAction(tmpOldLV);
		int tmpActMax = PlayerNetData.GetPlayerLVMaxAction(tmpNewLV);
		int tmpOldAct = RuntimeServices.UnboxInt32(PlayerDataArrOnShow[8]);
		int tmpCurAct = RuntimeServices.UnboxInt32(dataArr[8]);
		// Old and new rates each use their own level maximum, so 30 of 60 moving to 30 of 80
		// animates the slider from 0.5 to 0.375.
		float tmpOldActRate = (((float)((float)(tmpOldAct) * 1)) / ((float)(tmpOldActMax)));
		float tmpCurActRate = (((float)((float)(tmpCurAct) * 1)) / ((float)(tmpActMax)));
		ActMax = tmpActMax;
		UIManager.SetCompValue((((((string.Empty + tmpOldAct) + " / ")) + tmpOldActMax)), (((((string.Empty + tmpCurAct) + " / ")) + tmpActMax)), true, ActionLabel, "UILabel", showeffect);
		UIManager.SetCompValue(tmpOldActRate, tmpCurActRate, true, ActionSlider, "UISlider", showeffect);
		// Experience is shown relative to the threshold of the level below the new level, with
		// that level clamped at 0. Both old and new values subtract this same base.
		int tmpMinLV = (tmpNewLV - 1);
		if((tmpMinLV < 0)){
			tmpMinLV = 0;
		}
		int tmpMinLVExp = PlayerNetData.GetPlayerLVMaxExp(tmpMinLV);
		int tmpOldLVExp = PlayerNetData.GetPlayerLVMaxExp(tmpOldLV);
		int tmpNewLVExp = PlayerNetData.GetPlayerLVMaxExp(tmpNewLV);
		int tmpOldExp = RuntimeServices.UnboxInt32(PlayerDataArrOnShow[5]);
		int tmpCurExp = RuntimeServices.UnboxInt32(dataArr[5]);
		tmpOldLVExp = (tmpOldLVExp - tmpMinLVExp);
		tmpNewLVExp = (tmpNewLVExp - tmpMinLVExp);
		tmpOldExp = (tmpOldExp - tmpMinLVExp);
		tmpCurExp = (tmpCurExp - tmpMinLVExp);
		// Example: if GetPlayerLVMaxExp returned 1000 for level 4 and 1500 for level 5, a level 5
		// player with 1200 experience shows "200 / 500" and a rate of 0.4.
		float tmpOldExpRate = (((float)((float)(tmpOldExp) * 1)) / ((float)(tmpOldLVExp)));
		float tmpCurExpRate = (((float)((float)(tmpCurExp) * 1)) / ((float)(tmpNewLVExp)));
		UIManager.SetCompValue((((((string.Empty + tmpOldExp) + " / ")) + tmpOldLVExp)), (((((string.Empty + tmpCurExp) + " / ")) + tmpNewLVExp)), true, ExpLabel, "UILabel", showeffect);
		UIManager.SetCompValue(tmpOldExpRate, tmpCurExpRate, true, ExpSlider, "UISlider", showeffect);
		object nameObj = dataArr[0];
		if(!(nameObj is string)){
			nameObj = RuntimeServices.Coerce(nameObj, (typeof(string)));
		}
		string name = ((string)(nameObj));
		object actNameObj = dataArr[24];
		if(!(actNameObj is string)){
			actNameObj = RuntimeServices.Coerce(actNameObj, (typeof(string)));
		}
		string actname = ((string)(actNameObj));
		// Falls back to the name at index 0 when index 24 gives no string.
		if((actname == null)){
			actname = name;
		}
		UIManager.SetCompValue(PlayerDataArrOnShow[10], dataArr[10], true, GoldLabel, "UILabel", showeffect);
		UIManager.SetCompValue(tmpOldLV, tmpNewLV, true, LVLabel, "UILabel", showeffect);
		UIManager.SetCompValue(PlayerDataArrOnShow[9], dataArr[9], true, MoneyLabel, "UILabel", showeffect);
		UIManager.SetCompValue(string.Empty, actname, false, NameLabel, "UILabel", showeffect);
		int tmpVipLV = RuntimeServices.UnboxInt32(dataArr[7]);
		// The VIP label always starts its transition from -1 rather than from the previously shown
		// VIP level.
		UIManager.SetCompValue(-(1), tmpVipLV, true, VipLabel, "UILabel", showeffect);
		// Stored last so that the next call compares against this array.
		PlayerDataArrOnShow = dataArr;
	}
	public override bool SetBackPosition(bool dset, Vector3 pos){
		// Returns false until Start has set Inited, or when there is no back button. When dset is
		// true the captured position is restored; otherwise the button moves to pos.
		if(((BackButton == null) || (!(Inited)))){
			return false;
		}
		if(dset){
			BackButton.Button.gameObject.transform.localPosition = BackButtonPosition;
		}
		else{
			BackButton.Button.gameObject.transform.localPosition = pos;
		}
		return true;
	}
	public override void GoRefreshData(GameObject button){
		// Refreshes by sending a new logon request with the username and password held on core.
		// ShowEffect(0) is called right after the coroutine starts, without waiting for it.
		string username = core.Username;
		string password = core.Password;
		StartCoroutine_Auto(UIManager.PlayerNet.DoRequestLogon(username, password));
		UIManager.ShowEffect(0);
	}
	public override void GoBack(GameObject button){
	}
	private void BindEvent(){
		BackButton.InitButton(GoBack);
		FreshDataButton.InitButton(GoRefreshData);
	}
	public override void ShowUI(bool active){
		// InitUI runs first, then visibility is handed to the CheckUI coroutine. SetObject's show
		// and hide calls also go through this path.
		InitUI();
		StartCoroutine_Auto(CheckUI(active, false));
	}
	public override void Start(){
		// BindEvent needs the buttons that SetObject creates. Inited is set only after both, so
		// SetBackPosition refuses earlier calls.
		SetObject();
		BindEvent();
		Inited = true;
	}
}
