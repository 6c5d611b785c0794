/*
 * A Unity screen for raising a card's quality, with a main panel and an extra panel that holds
 * several sub-quality rows. Start calls SetObject, which finds the labels and buttons, and then
 * BindEvent, which wires their click handlers. SetData unpacks the selected card's nested arrays
 * into level, star, quality and ID fields, writes the cost and stat labels, and has each
 * QualitySubUI row recompute its own text from that shared state. Every Do button starts the
 * DoQualityUp coroutine, which waits for the network call and, on success, calls Refresh to reload
 * the card by ID and redraw both panels.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class NL2DCardQualityUI : NL2DBaseUI
{
    /// <summary>
    /// The constructor sets this name, and SetObject uses it to look up UIObject when that is still
    /// unset.
    /// </summary>
    public string UIObjectName;
    [NonSerialized]
    public GameObject CommonContent;
    [NonSerialized]
    public NL2DCardInfo CardShowDataInfo;
    [NonSerialized]
    public NL2DButtonUI CardSelectButton;
    [NonSerialized]
    public NL2DButtonUI TabButton;
    [NonSerialized]
    public NL2DButtonUI AllButton;
    [NonSerialized]
    public UILabel AddHPLabel;
    [NonSerialized]
    public UILabel AddATLabel;
    [NonSerialized]
    public UILabel AddDFLabel;
    [NonSerialized]
    public UILabel QualityLabel;
    [NonSerialized]
    public UILabel CostLabel;
    [NonSerialized]
    public NL2DButtonUI DoButton;
    /// <summary>
    /// Holds the selected card: [0] is the card data array, [1] a CardInfoContent, [2] an int
    /// copied to OnSelectCardNum. Null means no card is selected, and GetStat then reports 0.
    /// </summary>
    public Array OnSelectCardData;
    /// <summary>
    /// Comes from entry [0] of the card's quality data, or six zeros when the card has none. Each
    /// row reads entry UIID, and rows 3 and up also read entry UIID - 3.
    /// </summary>
    public Array OnSelectCardQualityParamData;
    /// <summary>
    /// Set to -1 by SetData until a card is unpacked; DoUpdate and DoExtraUpdate return at once
    /// while this or OnSelectCardNum is negative.
    /// </summary>
    public int OnSelectCardID;
    public int OnSelectCardNum;
    public int NowQuality;
    /// <summary>
    /// SetData derives this from the card level through PlayerPackData.GetCardMaxQuality.
    /// </summary>
    public int MaxQuality;
    public int NowLv;
    public int NowStar;
    [NonSerialized]
    public GameObject ExtraContent;
    [NonSerialized]
    public NL2DCardInfo ExtraCardShowDataInfo;
    [NonSerialized]
    public NL2DButtonUI ExtraCardSelectButton;
    [NonSerialized]
    public NL2DButtonUI ExtraTabButton;
    [NonSerialized]
    public NL2DButtonUI ExtraAllButton;
    [NonSerialized]
    public UILabel ExtraQualityLabel;
    [NonSerialized]
    public QualitySubUI[] ExtraSubUI;
    /// <summary>
    /// Sets the length of ExtraSubUI and how many rows SetObject builds and SetData refreshes.
    /// </summary>
    public int MaxExtraSubUINum = 6;
    
    /// <summary>
    /// One row of the extra panel, with a quality label, a cost label and a Do button; UIID is the
    /// row's index into ExtraSubUI and into the parameter array.
    /// </summary>
    [Serializable]
    public class QualitySubUI
    {
        [NonSerialized]
        public GameObject BaseObject;
        [NonSerialized]
        public NL2DCardQualityUI BaseUI;
        [NonSerialized]
        public UILabel QualityLabel;
        [NonSerialized]
        public UILabel CostLabel;
        [NonSerialized]
        public NL2DButtonUI DoButton;
        public int UIID = -1;
        
        /// <summary>
        /// Resolves the label and button paths under baseUI.UIObject by prefixing rootName. The Do
        /// button forwards this row's UIID to BaseUI.DoExtraUpdate, so every row shares one upgrade
        /// path.
        /// </summary>
        public QualitySubUI(NL2DBaseUIManager UIManager, string rootName, NL2DCardQualityUI baseUI, int uiid)
        {
            UIID = -1;
            UIID = uiid;
            BaseUI = baseUI;
            if (BaseObject == null)
                BaseObject = UIManager.FindTopObject(rootName);
            if (QualityLabel == null)
                QualityLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject, RuntimeServices.op_Addition(rootName, "Quality Label"), "UILabel");
            if (CostLabel == null)
                CostLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject, RuntimeServices.op_Addition(rootName, "Cost Label"), "UILabel");
            if (RuntimeServices.EqualityOperator(DoButton, null))
                DoButton = new NL2DButtonUI(UIManager, baseUI.UIObject, RuntimeServices.op_Addition(rootName, "Do Btn"));
            DoButton.InitButton(DoUpdate);
        }
        
        /// <summary>
        /// Rows 0 to 2 cap their quality at floor(NowLv * CardQualityExtraLevelNum). Rows 3 and up
        /// take the smaller of floor(NowLv * CardQualityHighExtraLevelNum) and floor(base /
        /// CardQualityHighExtraMainRequest), where base is the value of row UIID - 3. For example,
        /// with a base of 9 and a request value of 2, floor(4.5) = 4 caps the row at 4 even when
        /// the level allows more.
        /// </summary>
        public virtual void SetData()
        {
            // With no parameter data, both labels are cleared instead of showing numbers.
            if (RuntimeServices.EqualityOperator(BaseUI.OnSelectCardQualityParamData, null))
            {
                BaseUI.UIManager.SetCompValue(string.Empty, string.Empty, true, QualityLabel, "UILabel", true);
                BaseUI.UIManager.SetCompValue(string.Empty, string.Empty, true, CostLabel, "UILabel", true);
            }
            else
            {
                int quality = RuntimeServices.UnboxInt32(BaseUI.OnSelectCardQualityParamData[UIID]);
                int mainQuality = -1;
                int maxQuality = -1;
                int mainLimit = -1;
                int cost = 0;
                // Reads the main panel's All toggle; GoAll and ExtraGoAll keep the two toggles
                // equal, so either one gives the same value.
                bool selectAll = BaseUI.AllButton.Toggle.value;
                if (UIID < 3)
                {
                    maxQuality = Mathf.FloorToInt(BaseUI.NowLv * CardDataInfo.CardQualityExtraLevelNum);
                    mainLimit = -1;
                }
                else
                {
                    mainQuality = RuntimeServices.UnboxInt32(BaseUI.OnSelectCardQualityParamData[UIID - 3]);
                    maxQuality = Mathf.FloorToInt(BaseUI.NowLv * CardDataInfo.CardQualityHighExtraLevelNum);
                    mainLimit = Mathf.FloorToInt(1f * mainQuality / CardDataInfo.CardQualityHighExtraMainRequest);
                    if (mainLimit < maxQuality)
                        maxQuality = mainLimit;
                }
                // The base cost runs from the row's quality up to its cap. It is then scaled by
                // the normal or the high extra factor, and the int cast drops any fraction.
                cost = CardDataInfo.GetQualityCost(true, BaseUI.NowStar, quality, maxQuality, selectAll);
                if (UIID < 3)
                    cost = (int)(cost * CardDataInfo.CardQualityExtraLevelCostFactor);
                else
                    cost = (int)(cost * CardDataInfo.CardQualityHighExtraLevelCostFactor);
                // Shows "quality / cap", for example "2 / 4".
                BaseUI.UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, quality), " / "), maxQuality), true, QualityLabel, "UILabel", true);
                BaseUI.UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition(string.Empty, cost), true, CostLabel, "UILabel", true);
            }
        }
        
        public virtual void DoUpdate(GameObject button) => BaseUI.DoExtraUpdate(UIID);
    }
    
    public NL2DCardQualityUI() => UIObjectName = "Card CardQuality UI";
    
    /// <summary>
    /// Returns 0 when no card is loaded and 1 otherwise.
    /// </summary>
    public override int GetStat() => RuntimeServices.EqualityOperator(OnSelectCardData, null) ? 0 : 1;
    
    /// <summary>
    /// Reloads the card's current data by ID from the pack, then redraws with fresh = true, so the
    /// visible panel does not change.
    /// </summary>
    public override void Refresh()
    {
        OnSelectCardData = UIManager.PlayerPackData.GetCardPackDataFromID(OnSelectCardID);
        SetData(OnSelectCardData, true);
    }
    
    /// <summary>
    /// Lookups run between ShowUI(true) and ShowUI(false), so the screen ends hidden. Most fields
    /// are only looked up or created when still null.
    /// </summary>
    private void SetObject()
    {
        if (UIManager == null)
            UIManager = GameObject.Find("Data Logic Root").GetComponent<NL2DBaseUIManager>();
        if (UIObject == null)
            UIObject = UIManager.FindTopObject(UIObjectName);
        ShowUI(true);
        // All paths are relative to UIObject. Main-panel parts sit under "Content/", and
        // extra-panel parts under "Extra Content/".
        string panelPath = "Card CardQuality Panel/";
        PanelName = panelPath;
        if (PanelObject == null)
            PanelObject = UIManager.FindUIObject(UIObject, panelPath);
        string contentPath = RuntimeServices.op_Addition(panelPath, "Content/");
        CommonContent = UIManager.FindUIObject(UIObject, contentPath);
        string addInfoPath = RuntimeServices.op_Addition(contentPath, "Card Info/Add Info/");
        if (AddHPLabel == null)
            AddHPLabel = (UILabel)UIManager.FindUIComponent(UIObject, RuntimeServices.op_Addition(addInfoPath, "HP Label"), "UILabel");
        if (AddATLabel == null)
            AddATLabel = (UILabel)UIManager.FindUIComponent(UIObject, RuntimeServices.op_Addition(addInfoPath, "AT Label"), "UILabel");
        if (AddDFLabel == null)
            AddDFLabel = (UILabel)UIManager.FindUIComponent(UIObject, RuntimeServices.op_Addition(addInfoPath, "DF Label"), "UILabel");
        if (QualityLabel == null)
            QualityLabel = (UILabel)UIManager.FindUIComponent(UIObject, RuntimeServices.op_Addition(contentPath, "Quality Label"), "UILabel");
        if (CostLabel == null)
            CostLabel = (UILabel)UIManager.FindUIComponent(UIObject, RuntimeServices.op_Addition(contentPath, "Cost Label"), "UILabel");
        if (RuntimeServices.EqualityOperator(CardShowDataInfo, null))
            CardShowDataInfo = new NL2DCardInfo(UIManager, UIObject, RuntimeServices.op_Addition(contentPath, "Card Info"), 1);
        // Tapping the card view in either panel opens the card picker through SelectTargetCard.
        if (CardShowDataInfo != null)
            CardShowDataInfo.BindEvent(SelectTargetCard, null);
        if (RuntimeServices.EqualityOperator(CardSelectButton, null))
            CardSelectButton = new NL2DButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(contentPath, "Card Select Btn"));
        if (RuntimeServices.EqualityOperator(DoButton, null))
            DoButton = new NL2DButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(contentPath, "Do Btn"));
        if (RuntimeServices.EqualityOperator(AllButton, null))
            AllButton = new NL2DButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(contentPath, "All Btn"));
        if (RuntimeServices.EqualityOperator(TabButton, null))
            TabButton = new NL2DButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(contentPath, "Tab Btn"));
        // contentPath is reused here, so every lookup from this point resolves under the extra
        // panel.
        contentPath = RuntimeServices.op_Addition(panelPath, "Extra Content/");
        ExtraContent = UIManager.FindUIObject(UIObject, contentPath);
        if (RuntimeServices.EqualityOperator(ExtraCardShowDataInfo, null))
            ExtraCardShowDataInfo = new NL2DCardInfo(UIManager, UIObject, RuntimeServices.op_Addition(contentPath, "Card Info"), 1);
        if (ExtraCardShowDataInfo != null)
            ExtraCardShowDataInfo.BindEvent(SelectTargetCard, null);
        // Unlike the other fields, the row array is rebuilt on every call. The row name joins
        // "Quality 0" with the 1-based index, so index 1 gives "Quality 01/".
        ExtraSubUI = new QualitySubUI[MaxExtraSubUINum];
        int index = 1;
        for (; index <= MaxExtraSubUINum; index++)
            ExtraSubUI[index - 1] = new QualitySubUI(UIManager, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(contentPath, "Quality 0"), index), "/"), this, index - 1);
        if (ExtraQualityLabel == null)
            ExtraQualityLabel = (UILabel)UIManager.FindUIComponent(UIObject, RuntimeServices.op_Addition(contentPath, "Quality Label"), "UILabel");
        if (RuntimeServices.EqualityOperator(ExtraCardSelectButton, null))
            ExtraCardSelectButton = new NL2DButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(contentPath, "Card Select Btn"));
        if (RuntimeServices.EqualityOperator(ExtraAllButton, null))
            ExtraAllButton = new NL2DButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(contentPath, "All Btn"));
        if (RuntimeServices.EqualityOperator(ExtraTabButton, null))
            ExtraTabButton = new NL2DButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(contentPath, "Tab Btn"));
        ShowUI(false);
    }
    
    public override void SetData(Array dataArr) => SetData(dataArr, false);
    
    /// <summary>
    /// Every card field is reset to its default first, so a null dataArr leaves a blank screen with
    /// a cost of 0. Otherwise the level comes from cardData[1], the card ID from extraData[9], the
    /// quality from extraData[1], and the parameter array from extraData[10][0]. Values that are
    /// not already of the expected type are coerced through RuntimeServices.
    /// </summary>
    public override void SetData(Array dataArr, bool fresh)
    {
        InitUI();
        OnSelectCardData = dataArr;
        OnSelectCardQualityParamData = null;
        NowLv = 1;
        OnSelectCardID = -1;
        OnSelectCardNum = -1;
        NowQuality = 0;
        MaxQuality = 0;
        NowStar = 0;
        int cost = 0;
        if (OnSelectCardData != null)
        {
            object cardDataObj = OnSelectCardData[0];
            if (!(cardDataObj is Array))
                cardDataObj = RuntimeServices.Coerce(cardDataObj, typeof(Array));
            Array cardData = (Array)cardDataObj;
            object cardInfoObj = OnSelectCardData[1];
            if (!(cardInfoObj is CardInfoContent))
                cardInfoObj = RuntimeServices.Coerce(cardInfoObj, typeof(CardInfoContent));
            CardInfoContent cardInfo = (CardInfoContent)cardInfoObj;
            object extraDataObj = cardData[9];
            if (!(extraDataObj is Array))
                extraDataObj = RuntimeServices.Coerce(extraDataObj, typeof(Array));
            Array extraData = (Array)extraDataObj;
            OnSelectCardNum = RuntimeServices.UnboxInt32(OnSelectCardData[2]);
            object qualityDataObj = extraData[10];
            if (!(qualityDataObj is Array))
                qualityDataObj = RuntimeServices.Coerce(qualityDataObj, typeof(Array));
            Array qualityData = (Array)qualityDataObj;
            // A card without quality data keeps the parameter array null, and it is replaced with
            // zeros below.
            if (!RuntimeServices.EqualityOperator(qualityData, null))
            {
                object paramObj = qualityData[0];
                if (!(paramObj is Array))
                    paramObj = RuntimeServices.Coerce(paramObj, typeof(Array));
                OnSelectCardQualityParamData = (Array)paramObj;
            }
            OnSelectCardID = RuntimeServices.UnboxInt32(extraData[9]);
            NowLv = RuntimeServices.UnboxInt32(cardData[1]);
            NowStar = cardInfo.Star;
            NowQuality = RuntimeServices.UnboxInt32(extraData[1]);
            MaxQuality = UIManager.PlayerPackData.GetCardMaxQuality(NowLv);
            bool selectAll = AllButton.Toggle.value;
            // The main cost covers NowQuality up to MaxQuality, one step or many according to the
            // All toggle.
            cost = CardDataInfo.GetQualityCost(true, NowStar, NowQuality, MaxQuality, selectAll);
        }
        // Six zero entries give every row an entry to read even when the card has no quality data.
        if (RuntimeServices.EqualityOperator(OnSelectCardQualityParamData, null))
            OnSelectCardQualityParamData = new Array(new object[] {
            0,
            0,
            0,
            0,
            0,
            0
        });
        if (CardShowDataInfo != null)
            CardShowDataInfo.SetData(OnSelectCardData, UIManager, "CARD", true);
        UIManager.SetCompValue(string.Empty, cost, true, CostLabel, "UILabel", true);
        if (ExtraCardShowDataInfo != null)
            ExtraCardShowDataInfo.SetData(OnSelectCardData, UIManager, "CARD", true);
        int subIndex = 0;
        for (; subIndex < MaxExtraSubUINum; subIndex++)
            ExtraSubUI[subIndex].SetData();
        // The back button is bound again on each call, to GoBack.
        UIManager.BindBackBtn(this, GoBack);
        FreshAddData();
        // A new selection (fresh false) always returns to the main panel; Refresh passes true, so
        // the open tab stays.
        if (!fresh)
        {
            CommonContent.SetActive(true);
            ExtraContent.SetActive(false);
        }
    }
    
    /// <summary>
    /// Each gain is the stat at NowQuality + step minus the stat at NowQuality, both taken from
    /// GetTypeLevelBaseData. With All on, the step is MaxQuality - NowQuality clamped to 0..10;
    /// with All off it is 1 below the max and 0 at it. For example, now 3 and max 20 gives 10, max
    /// 5 gives 2, and at max the labels read "+0".
    /// </summary>
    public override void FreshAddData()
    {
        int addAT = 0;
        int addHP = 0;
        int addDF = 0;
        int qualityStep = 0;
        if (OnSelectCardData != null)
        {
            object cardDataObj = OnSelectCardData[0];
            if (!(cardDataObj is Array))
                cardDataObj = RuntimeServices.Coerce(cardDataObj, typeof(Array));
            Array cardData = (Array)cardDataObj;
            object cardInfoObj = OnSelectCardData[1];
            if (!(cardInfoObj is CardInfoContent))
                cardInfoObj = RuntimeServices.Coerce(cardInfoObj, typeof(CardInfoContent));
            CardInfoContent cardInfo = (CardInfoContent)cardInfoObj;
            object extraDataObj = cardData[9];
            if (!(extraDataObj is Array))
                extraDataObj = RuntimeServices.Coerce(extraDataObj, typeof(Array));
            Array extraData = (Array)extraDataObj;
            float equip = UIManager.PlayerPackData.GetCardEquip(cardData);
            int cardValue = RuntimeServices.UnboxInt32(cardData[3]);
            object qualityDataObj = extraData[10];
            if (!(qualityDataObj is Array))
                qualityDataObj = RuntimeServices.Coerce(qualityDataObj, typeof(Array));
            Array qualityData = (Array)qualityDataObj;
            if (AllButton.Toggle.value)
            {
                qualityStep = MaxQuality - NowQuality;
                if (qualityStep > 10)
                    qualityStep = 10;
                if (qualityStep < 0)
                    qualityStep = 0;
            }
            else if (MaxQuality > NowQuality)
                qualityStep = 1;
            int hpNow = cardInfo.GetTypeLevelBaseData(NowLv, "HP", NowQuality, equip, cardValue, qualityData);
            int hpNext = cardInfo.GetTypeLevelBaseData(NowLv, "HP", NowQuality + qualityStep, equip, cardValue, qualityData);
            int atNow = cardInfo.GetTypeLevelBaseData(NowLv, "ATTACK", NowQuality, equip, cardValue, qualityData);
            int atNext = cardInfo.GetTypeLevelBaseData(NowLv, "ATTACK", NowQuality + qualityStep, equip, cardValue, qualityData);
            int dfNow = cardInfo.GetTypeLevelBaseData(NowLv, "DEFENSE", NowQuality, equip, cardValue, qualityData);
            int dfNext = cardInfo.GetTypeLevelBaseData(NowLv, "DEFENSE", NowQuality + qualityStep, equip, cardValue, qualityData);
            addHP = hpNext - hpNow;
            addAT = atNext - atNow;
            addDF = dfNext - dfNow;
        }
        UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition("+", addHP), true, AddHPLabel, "UILabel", true);
        UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition("+", addAT), true, AddATLabel, "UILabel", true);
        UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition("+", addDF), true, AddDFLabel, "UILabel", true);
        // Both panels' quality labels get the same text: the localized prefix, the current
        // quality, " / " and the max.
        int quality = NowQuality;
        UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_CARDQUALITY_NAME_QUALITY, quality), " / "), MaxQuality), true, QualityLabel, "UILabel", true);
        UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_CARDQUALITY_NAME_QUALITY, quality), " / "), MaxQuality), true, ExtraQualityLabel, "UILabel", true);
    }
    
    /// <summary>
    /// Hides this screen and opens the card pack in a target-pick mode with SetData as the
    /// callback, so a picked card comes back through SetData(dataArr) with fresh = false.
    /// </summary>
    public override void SelectTargetCard(GameObject button)
    {
        UIManager.ShowUI("CardQualityUI", false);
        UIManager.CardPackUI.SetModeData("CardQualityUI", true, "COMMONTARGET", -1, -1, -1, -1, SetData);
        UIManager.ShowUI("CardPackUI", true);
    }
    
    /// <summary>
    /// Sends type 10 when All is on and 0 otherwise, with subid -1; row buttons go through
    /// DoExtraUpdate and pass their UIID instead.
    /// </summary>
    public override void DoUpdate(GameObject button)
    {
        if (OnSelectCardNum < 0 || OnSelectCardID < 0)
            return;
        int upType = 0;
        if (AllButton.Toggle.value)
            upType = 10;
        StartCoroutine(DoQualityUp(upType, OnSelectCardNum, OnSelectCardID, -1));
    }
    
    public override void DoExtraUpdate(int uiid)
    {
        if (OnSelectCardNum < 0 || OnSelectCardID < 0)
            return;
        int upType = 0;
        if (AllButton.Toggle.value)
            upType = 10;
        StartCoroutine(DoQualityUp(upType, OnSelectCardNum, OnSelectCardID, uiid));
    }
    
    /// <summary>
    /// Waits for PlayerNet.DoCardQualityUp to finish before reading the pack status. On success it
    /// reloads the card and updates the top bar's player data; otherwise it shows the quality error
    /// text.
    /// </summary>
    public override IEnumerator DoQualityUp(int type, int cardnum, int cardid, int subid)
    {
        yield return StartCoroutine(UIManager.PlayerNet.DoCardQualityUp(type, cardnum, cardid, subid));
        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
        {
            Refresh();
            UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
        }
        else
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CARDQUALITY_ERROR);
    }
    
    /// <summary>
    /// Refreshes PositionUI's data before showing it, after hiding this screen.
    /// </summary>
    public override void GoBack(GameObject button)
    {
        UIManager.ShowUI("CardQualityUI", false);
        UIManager.PositionUI.SetData();
        UIManager.ShowUI("PositionUI", true);
    }
    
    /// <summary>
    /// Copies the main toggle to the extra panel's toggle, then Refresh recomputes costs and gains
    /// for the new mode.
    /// </summary>
    public override void GoAll(GameObject button)
    {
        ExtraAllButton.Toggle.value = AllButton.Toggle.value;
        Refresh();
    }
    
    /// <summary>
    /// Mirror of GoAll: the extra panel's toggle value is copied to the main toggle before the
    /// refresh.
    /// </summary>
    public override void ExtraGoAll(GameObject button)
    {
        AllButton.Toggle.value = ExtraAllButton.Toggle.value;
        Refresh();
    }
    
    /// <summary>
    /// Both tab buttons use this handler, which shows one panel and hides the other based on which
    /// one is active now.
    /// </summary>
    public override void GoTab(GameObject button)
    {
        if (CommonContent.activeSelf)
        {
            CommonContent.SetActive(false);
            ExtraContent.SetActive(true);
        }
        else
        {
            CommonContent.SetActive(true);
            ExtraContent.SetActive(false);
        }
    }
    
    /// <summary>
    /// Needs the buttons that SetObject creates, so it must run after it. The row Do buttons are
    /// bound in the QualitySubUI constructor instead.
    /// </summary>
    private void BindEvent()
    {
        CardSelectButton.InitButton(SelectTargetCard);
        DoButton.InitButton(DoUpdate);
        AllButton.InitButton(GoAll);
        TabButton.InitButton(GoTab);
        ExtraCardSelectButton.InitButton(SelectTargetCard);
        ExtraAllButton.InitButton(ExtraGoAll);
        ExtraTabButton.InitButton(GoTab);
    }
    
    /// <summary>
    /// While this screen is active, UIManager.ShowControl is set to false, and it is set back to
    /// true when the screen is hidden.
    /// </summary>
    public override void ShowUI(bool active)
    {
        InitUI();
        CheckUI(active);
        UIManager.ShowControl = !active;
    }
    
    /// <summary>
    /// SetObject runs first because BindEvent calls methods on the buttons that SetObject creates.
    /// </summary>
    public override void Start()
    {
        SetObject();
        BindEvent();
    }
    
}
