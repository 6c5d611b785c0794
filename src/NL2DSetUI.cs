/*
 * Settings window that ties three volume sliders, a film toggle, a relogon button, a close button
 * and a code-redemption input to the shared UI manager. Start runs SetObject to find the controls
 * under "Set UI Panel/" and hook their events. ShowSet then fills the controls from stored
 * settings and shows the window. Slider and toggle changes are written to GuideUI and saved at
 * once, and a redemption code goes through PlayerNet in a coroutine with the outcome reported
 * through InfoUI.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class NL2DSetUI : NL2DBaseUI {
	public string UIObjectName = "Set UI";
	[System.NonSerialized]
	public GameObject ContentObject;
	[System.NonSerialized]
	public UISlider MusicSlider;
	[System.NonSerialized]
	public UISlider EffectSlider;
	[System.NonSerialized]
	public UISlider VoiceSlider;
	[System.NonSerialized]
	public NL2DButtonUI FilmButton;
	[System.NonSerialized]
	public NL2DButtonUI CloseButton;
	[System.NonSerialized]
	public NL2DButtonUI RelogonButton;
	[System.NonSerialized]
	public UILabel InputCDKeyLabel;
	[System.NonSerialized]
	public NL2DButtonUI CDKeyButton;
	/// <summary>
	/// Each lookup is skipped once its field is set, but the event handlers are reassigned on every
	/// call. The window is made active while controls are found and is left hidden at the end.
	/// </summary>
	private void SetObject(){
		if((UIManager == null)){
			UIManager = (GameObject.Find("Data Logic Root").GetComponent((typeof(NL2DBaseUIManager))) as NL2DBaseUIManager);
		}
		if((UIObject == null)){
			UIObject = UIManager.FindUIObject(UIObject, UIObjectName);
		}
		ShowUI(true);
		PanelName = "Set UI Panel/";
		if((PanelObject == null)){
			PanelObject = UIManager.FindUIObject(UIObject, PanelName);
		}
		string curCtrlPath = ((PanelName + "Content") + "/");
		if((MusicSlider == null)){
			MusicSlider = (UIManager.FindUIComponent(UIObject, (curCtrlPath + "Music Slider"), "UISlider") as UISlider);
		}
		// Click and drag both route to the same Change method, so tapping the track and dragging
		// the thumb update the volume the same way.
		UIEventListener.Get(MusicSlider.gameObject).onClick = OnMusic;
		UIEventListener.Get(MusicSlider.gameObject).onDrag = OnMusicDrag;
		if((EffectSlider == null)){
			EffectSlider = (UIManager.FindUIComponent(UIObject, (curCtrlPath + "Effect Slider"), "UISlider") as UISlider);
		}
		UIEventListener.Get(EffectSlider.gameObject).onClick = OnEffect;
		UIEventListener.Get(EffectSlider.gameObject).onDrag = OnEffectDrag;
		if((VoiceSlider == null)){
			VoiceSlider = (UIManager.FindUIComponent(UIObject, (curCtrlPath + "Voice Slider"), "UISlider") as UISlider);
		}
		UIEventListener.Get(VoiceSlider.gameObject).onClick = OnVoice;
		UIEventListener.Get(VoiceSlider.gameObject).onDrag = OnVoiceDrag;
		if((FilmButton == null)){
			FilmButton = new NL2DButtonUI(UIManager, UIObject, (curCtrlPath + "Film Btn"));
		}
		FilmButton.InitButton(OnFilm);
		if((RelogonButton == null)){
			RelogonButton = new NL2DButtonUI(UIManager, UIObject, (curCtrlPath + "Do Btn"));
		}
		RelogonButton.InitButton(OnRologon);
		if((CloseButton == null)){
			CloseButton = new NL2DButtonUI(UIManager, UIObject, (PanelName + "Control/Close Btn"));
		}
		CloseButton.InitButton(OnClose);
		if((InputCDKeyLabel == null)){
			InputCDKeyLabel = (UIManager.FindUIComponent(UIObject, ((PanelName + "Input Back Tex") + "/Input Key Label"), "UILabel") as UILabel);
		}
		if((CDKeyButton == null)){
			CDKeyButton = new NL2DButtonUI(UIManager, UIObject, ((PanelName + "Input Back Tex") + "/Okey Btn"));
		}
		CDKeyButton.InitButton(OnCDKey);
		ShowUI(false);
	}
	public override void ShowSet(){
		InitUI();
		SetData();
		ShowUI(true);
	}
	/// <summary>
	/// Copies the manager's stored volumes into the sliders and turns the film toggle on when
	/// SetAlwaysShowFilm is positive. It relies on SetObject having already filled the slider and
	/// button fields.
	/// </summary>
	public override void SetData(){
		UIManager.SetCompValue(0, UIManager.Sound.MusicVolume, true, MusicSlider, "UISlider", true);
		UIManager.SetCompValue(0, UIManager.Sound.EffectVolume, true, EffectSlider, "UISlider", true);
		UIManager.SetCompValue(0, UIManager.Sound.VoiceVolume, true, VoiceSlider, "UISlider", true);
		FilmButton.Toggle.value = ((UIManager.GuideUI.SetAlwaysShowFilm > 0)? true : false);
	}
	public override void ChangeMusic(){
		// The slider is read inverted and truncated: a value of 0 gives 10, a value of 1 gives 0,
		// and 0.25 gives 0.75 × 10 = 7.5, stored as 7.
		UIManager.GuideUI.SetMusicVolume = (int)(((1 - ((UIProgressBar)MusicSlider).value)) * 10);
		// Every change both applies and saves the whole settings set, so each drag event also
		// triggers a save.
		UIManager.GuideUI.ApplyAllSet();
		UIManager.GuideUI.SaveAllSet();
	}
	public override void OnMusicDrag(GameObject obj, Vector2 delta){
		ChangeMusic();
	}
	public override void OnMusic(GameObject button){
		ChangeMusic();
	}
	public override void ChangeEffect(){
		// Uses the same inverted 0–10 mapping as ChangeMusic, for the effect volume.
		UIManager.GuideUI.SetEffectVolume = (int)(((1 - ((UIProgressBar)EffectSlider).value)) * 10);
		UIManager.GuideUI.ApplyAllSet();
		UIManager.GuideUI.SaveAllSet();
	}
	public override void OnEffectDrag(GameObject obj, Vector2 delta){
		ChangeEffect();
	}
	public override void OnEffect(GameObject button){
		ChangeEffect();
	}
	public override void OnRologon(GameObject button){
		UIManager.Relogon();
	}
	public override void OnCDKey(GameObject button){
		string sCDKey = InputCDKeyLabel.text;
		print(("cdkey : " + sCDKey));
		StartCoroutine_Auto(ToCheckCDKey(sCDKey));
	}
	public override IEnumerator ToCheckCDKey(string cdkey){
		yield return StartCoroutine(UIManager.PlayerNet.DoCheckCDKey(cdkey));
		// A failed request and a server result below zero both show the same error text. Only a
		// successful pack whose first returned value is zero or more shows the success text.
		if((UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)){
			Array sdataArr = UIManager.PlayerNet.LastDataArr;
			int sres = RuntimeServices.UnboxInt32(sdataArr[0]);
			if((sres >= 0)){
				UIManager.InfoUI.ShowInfo("成功领取礼包");
			}
			else{
				UIManager.InfoUI.ShowInfo("兑换码错误或已经被领取");
			}
		}
		else{
			UIManager.InfoUI.ShowInfo("兑换码错误或已经被领取");
		}
	}
	public override void ChangeVoice(){
		// Uses the same inverted 0–10 mapping, for the voice volume.
		UIManager.GuideUI.SetVoiceVolume = (int)(((1 - ((UIProgressBar)VoiceSlider).value)) * 10);
		UIManager.GuideUI.ApplyAllSet();
		UIManager.GuideUI.SaveAllSet();
	}
	public override void OnVoiceDrag(GameObject obj, Vector2 delta){
		ChangeVoice();
	}
	public override void OnVoice(GameObject button){
		ChangeVoice();
	}
	public override void OnFilm(GameObject button){
		// Stores 1 when the toggle reads on and 0 otherwise. Unlike the volume handlers, this
		// saves without calling ApplyAllSet.
		UIManager.GuideUI.SetAlwaysShowFilm = ((!FilmButton.Toggle.value)? 0 : 1);
		UIManager.GuideUI.SaveAllSet();
	}
	public override void OnClose(GameObject button){
		ShowUI(false);
	}
	public override void ShowUI(bool active){
		UIObject.SetActive(active);
	}
	/// <summary>
	/// Controls are bound here, so ShowSet and the handlers depend on Start having run.
	/// </summary>
	public override void Start(){
		SetObject();
	}
}
