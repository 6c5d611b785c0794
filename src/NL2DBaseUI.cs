using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The base of every NL2D screen: its manager, its top object and panel. Each screen overrides what it does of
/// the virtual methods below; the base does nothing for those.
/// </summary>
[System.Serializable]
public class NL2DBaseUI : MonoBehaviour
{
	[System.NonSerialized]
	public NL2DBaseUIManager UIManager;
	[System.NonSerialized]
	public GameObject UIObject;
	[System.NonSerialized]
	public string PanelName = string.Empty;
	[System.NonSerialized]
	public GameObject PanelObject;
	[System.NonSerialized]
	public bool Inited;
	[System.NonSerialized]
	private bool InitStarted;

	/// <summary>
	/// Makes sure the screen's Start has run, once: a screen whose top object is found has run it. Start's own
	/// ShowUI(true) comes back here while the first run is under way and goes no further.
	/// </summary>
	public void InitUI()
	{
		if (UIObject != null || InitStarted)
			return;
		InitStarted = true;
		Start();
	}

	/// <summary>Shows or hides the screen's top object at once.</summary>
	public void CheckUI(bool active)
	{
		if (UIObject != null)
			UIObject.SetActive(active);
	}

	/// <summary>The routine form: shows or hides before its first yield.</summary>
	public IEnumerator CheckUI(bool active, bool wait)
	{
		CheckUI(active);
		yield break;
	}

	/// <summary>Finds the manager on "Data Logic Root" and the screen's top object of that name, where not set.</summary>
	public void FindObjects(string uiObjectName)
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<NL2DBaseUIManager>();
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(uiObjectName);
	}

	/// <summary>
	/// Shows every card of the player's pack, as [data, info content, number], on a panel of its own: the object
	/// "Card" at path under the screen's top object is the template, copied once as "Card n" for card number n
	/// (panels past the pack's end are hidden). A click on a card calls func. Gives the panels, for the next call.
	/// </summary>
	public NL2DCardInfo[] ShowCardPack(NL2DCardInfo[] list, string path, kt func)
	{
		Array pack = UIManager.PlayerPackData.CardPackArr;
		GameObject template = UIManager.FindUIObject(UIObject, path + "Card");
		List<NL2DCardInfo> shown = new List<NL2DCardInfo>(list ?? new NL2DCardInfo[0]);
		for (int i = shown.Count; i < pack.length; i++) {
			GameObject obj = (GameObject)Instantiate(template);
			obj.name = "Card " + i;
			obj.transform.parent = template.transform.parent;
			shown.Add(new NL2DCardInfo(UIManager, obj, string.Empty, 0));
			shown[i].BindEvent(func, this);
		}
		for (int i = 0; i < shown.Count; i++) {
			shown[i].BaseObject.SetActive(i < pack.length);
			if (i < pack.length)
				shown[i].SetData(UIManager.PlayerPackData.GetCardPackData(i), UIManager, "CARD", false);
		}
		return shown.ToArray();
	}

	/// <summary>The pack entry of a card panel that ShowCardPack laid, from its name "Card n".</summary>
	public Array GetShownCardPackData(GameObject button)
	{
		return UIManager.PlayerPackData.GetCardPackData(UnityBuiltins.parseInt(button.name.Substring(5)));
	}

	public virtual void Start() { }
	public virtual void Update() { }

	/// <summary>Shows or hides the screen, its objects found first.</summary>
	public virtual void ShowUI(bool active)
	{
		InitUI();
		CheckUI(active);
	}

	public virtual void SetData() { }
	public virtual void SetData(Array dataArr) { }
	public virtual void SetData(Array dataArr, bool fresh) { }
	public virtual void SetData(bool change, NL2DBaseUI backui, kt backfunc) { }
	public virtual void SetPlayerData(Array dataArr) { }
	public virtual void SetSkillInfoData(Array dataArr) { }
	public virtual void SetFade(bool fade) { }
	public virtual void SetPageActive(bool page1, bool page2) { }
	public virtual bool SetBackPosition(bool dset, Vector3 pos) { return false; }
	public virtual void ShowSet() { }
	public virtual void Refresh() { }
	public virtual bool FreshData() { return false; }
	public virtual void FreshAddData() { }
	public virtual int GetStat() { return 0; }
	public virtual void ActiveControl(bool active) { }
	public virtual void CheckControl() { }
	public virtual void BattleEndBack() { }
	public virtual void ChangeMusic() { }
	public virtual void ChangeEffect() { }
	public virtual void ChangeVoice() { }
	public virtual void DoExtraUpdate(int uiid) { }
	public virtual void ActiveStory(int mid, int sid, int param) { }

	public virtual IEnumerator ToCheckCDKey(string cdkey) { yield break; }
	public virtual IEnumerator DoDrop() { yield break; }
	public virtual IEnumerator DoProtect(int cnum, int ctype, int cid) { yield break; }
	public virtual IEnumerator DoQualityUp(int type, int cardnum, int cardid, int subid) { yield break; }
	public virtual IEnumerator DoActiveStory(int mid, int sid, int param) { yield break; }
	public virtual IEnumerator DoReset() { yield break; }
	public virtual IEnumerator DoSweep() { yield break; }
	public virtual IEnumerator SetQueueSigil(int id, Array tArr, int effectid) { yield break; }
	public virtual IEnumerator ShowSigilEffect() { yield break; }

	public virtual void OnMusicDrag(GameObject obj, Vector2 delta) { }
	public virtual void OnEffectDrag(GameObject obj, Vector2 delta) { }
	public virtual void OnVoiceDrag(GameObject obj, Vector2 delta) { }

	// Button handlers.
	public virtual void OnExit(GameObject button) { }
	public virtual void OnCancel(GameObject button) { }
	public virtual void OnMusic(GameObject button) { }
	public virtual void OnEffect(GameObject button) { }
	public virtual void OnVoice(GameObject button) { }
	public virtual void OnFilm(GameObject button) { }
	public virtual void OnRologon(GameObject button) { }
	public virtual void OnCDKey(GameObject button) { }
	public virtual void OnClose(GameObject button) { }
	public virtual void OnPosButton(GameObject button) { }
	public virtual void OnPositionButton(GameObject button) { }
	public virtual void GoBack(GameObject button) { }
	public virtual void GoMore(GameObject button) { }
	public virtual void GoMainPage(GameObject button) { }
	public virtual void GoWorld(GameObject button) { }
	public virtual void GoCardPack(GameObject button) { }
	public virtual void GoBook(GameObject button) { }
	public virtual void GoFriend(GameObject button) { }
	public virtual void GoTower(GameObject button) { }
	public virtual void GoMall(GameObject button) { }
	public virtual void GoSystem(GameObject button) { }
	public virtual void GoRefreshData(GameObject button) { }
	public virtual void GoCardSkill(GameObject button) { }
	public virtual void GoCardUpdate(GameObject button) { }
	public virtual void GoSkillPack(GameObject button) { }
	public virtual void GoSkillUpdate(GameObject button) { }
	public virtual void GoEnhance(GameObject button) { }
	public virtual void GoReborn(GameObject button) { }
	public virtual void GoUpdate(GameObject button) { }
	public virtual void GoDrop(GameObject button) { }
	public virtual void GoProtect(GameObject button) { }
	public virtual void GoAll(GameObject button) { }
	public virtual void ExtraGoAll(GameObject button) { }
	public virtual void GoTab(GameObject button) { }
	public virtual void DoUpdate(GameObject button) { }
	public virtual void SelectTargetCard(GameObject button) { }
	public virtual void GoArea(GameObject button) { }
	public virtual void GoFight(GameObject button) { }
	public virtual void GoSweep(GameObject button) { }
	public virtual void GoSkipFight(GameObject button) { }
	public virtual void GoDelSigil(GameObject button) { }
	public virtual void GoTitleFilm(GameObject button) { }
	public virtual void GoTestFilm(GameObject button) { }
	public virtual void Reset(GameObject button) { }
	public virtual void Empty(GameObject button) { }
	public virtual void OpenPosition(GameObject button) { }
	public virtual void MapSpellUp(GameObject button) { }
	public virtual void MapSpellDown(GameObject button) { }
	public virtual void UpFormulaRoot(GameObject button) { }
}
