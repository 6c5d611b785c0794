/*
 * Drives the card position screen: it shows the player's leadership totals, fight power and six
 * battle slots, and sends button presses on to other card screens through the shared UI manager.
 * Start runs SetObject to look up labels and build the button and slot wrappers, then BindEvent to
 * attach handlers, so both must finish before SetData or any handler is used. SetData reads
 * BattleCardPackArr slots 1 to 6 and feeds each one to its button and info widget, and OnPosButton
 * maps a pressed button back to the same slot index. BackUI and BackFunc carry an optional return
 * target from SetData to GoBack.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityScript;
using UnityEngine;
using CompilerGenerated;
using Array = UnityScript.Lang.Array;

[Serializable]
public class NL2DPositionUI : NL2DBaseUI
{
    public NL2DPositionUI()
    {
        // SetObject passes this name to FindTopObject, so it must match the scene object or the
        // screen cannot be found.
        this.UIObjectName = "Card Position UI";
    }

    public override void SetData()
    {
        // Passing change as false refreshes the screen but leaves BackUI and BackFunc as they
        // were.
        this.SetData(false, null, null);
    }

    public override void SetData(bool change, NL2DBaseUI backui, kt backfunc)
    {
        // InitUI runs first. If the pack array is missing, the method returns before touching
        // labels, slots or BackUI, so the screen keeps what it showed before.
        this.InitUI();
        Array array = this.UIManager.PlayerPackData.BattleCardPackArr;
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(array, null))
        {
            return;
        }
        // The back target is replaced only when change is true. Both values are stored together,
        // and GoBack uses them only if both are non-null.
        if (change)
        {
            this.BackUI = backui;
            this.BackFunc = backfunc;
        }
        // Builds the leadership text as Leadership/CommonLeadership and adds MaxLeadership in
        // brackets only when it is larger than the common value. For example, 30, 40 and 50 give
        // "30/40 (50)", while a max of 40 gives "30/40".
        object obj = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(this.UIManager.PlayerPackData.Leadership, "/"), this.UIManager.PlayerPackData.CommonLeadership);
        if (this.UIManager.PlayerPackData.MaxLeadership > this.UIManager.PlayerPackData.CommonLeadership)
        {
            obj = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(obj, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(" (", this.UIManager.PlayerPackData.MaxLeadership), ")"));
        }
        this.UIManager.SetCompValue(string.Empty, obj, true, this.LeadershipLabel, "UILabel", true);
        // Integer division, then clamping: values of 99 or more show as 100 and values of 1 or
        // less show as 0. For example, 9950 becomes 99 and then 100, 180 becomes 1 and then 0, and
        // 4230 becomes 42, shown as "42%".
        int num = this.UIManager.PlayerPackData.LeadershipStat / 100;
        if (num >= 99)
        {
            num = 100;
        }
        if (num <= 1)
        {
            num = 0;
        }
        object value = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(num, "%");
        this.UIManager.SetCompValue(string.Empty, value, true, this.LeadershipStatLabel, "UILabel", true);
        object value2 = this.UIManager.PlayerNet.PersonDataArr[20];
        // The fight power entry is unboxed to an int before it is written to the label.
        this.UIManager.SetCompValue(string.Empty, global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(value2), true, this.FightPowerLabel, "UILabel", true);
        // Pack slots are read at indices 1 to 6 while the widget lists are 0-based, hence i - 1.
        // Index 0 of the pack array is never read here.
        for (int i = 1; i <= 6; i++)
        {
            // Each slot entry is coerced to an Array when it is not one already, and its element 1
            // is taken as the slot's card content.
            object obj2 = array[i];
            Array array2;
            if (!(obj2 is Array))
            {
                array2 = ((Array)global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj2, typeof(Array)));
            }
            else
            {
                array2 = (Array)obj2;
            }
            CardInfoContent cardInfoContent = null;
            // The slot button receives -1 when the slot has no array or no card content, and
            // otherwise receives the card's ID.
            int value3 = -1;
            if (array2 != null)
            {
                object obj3 = array2[1];
                CardInfoContent cardInfoContent2;
                if (!(obj3 is CardInfoContent))
                {
                    cardInfoContent2 = ((CardInfoContent)global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj3, typeof(CardInfoContent)));
                }
                else
                {
                    cardInfoContent2 = (CardInfoContent)obj3;
                }
                cardInfoContent = cardInfoContent2;
            }
            if (cardInfoContent != null)
            {
                value3 = cardInfoContent.ID;
            }
            this.UIManager.SetCompValue(-1, value3, 1, this.CardPosButtonList[i - 1], "CardInfoButtonTexture", true);
            // Info widgets are filled from the slot array when there is one and reset through
            // InitData when the slot is empty, so a cleared slot does not keep the previous card's
            // data.
            if (this.CardPosInfoList[i - 1] != null)
            {
                if (!global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(array2, null))
                {
                    this.CardPosInfoList[i - 1].SetData(array2, this.UIManager, "CARD", false);
                }
                else
                {
                    this.CardPosInfoList[i - 1].InitData(this.UIManager);
                }
            }
        }
        // Back is bound to this screen's own GoBack, which later restores either the stored
        // binding or the last one.
        this.UIManager.BindBackBtn(this, new kt(this.GoBack));
        // The position button is visible only while UsePositionInfoShowMode is set, the same flag
        // OnPosButton checks.
        this.PositionButton.SetShow(this.UIManager.UsePositionInfoShowMode);
    }

    /// <summary>
    /// Resolves the manager and scene objects and creates each wrapper only when its field is still
    /// empty, so repeated calls keep the existing buttons. The screen is shown while the lookups
    /// run and hidden again at the end.
    /// </summary>
    private void SetObject()
    {
        if (!((UnityEngine.Object)this.UIManager != (UnityEngine.Object)null))
        {
            this.UIManager = UnityEngine.GameObject.Find("Data Logic Root").GetComponent<NL2DBaseUIManager>();
        }
        if (!((UnityEngine.Object)this.UIObject != (UnityEngine.Object)null))
        {
            this.UIObject = this.UIManager.FindTopObject(this.UIObjectName);
        }
        this.ShowUI(true);
        string text = "Card Position Panel/";
        this.PanelName = text;
        if (!((UnityEngine.Object)this.PanelObject != (UnityEngine.Object)null))
        {
            this.PanelObject = this.UIManager.FindUIObject(this.UIObject, text);
        }
        string str = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(text, "Content/");
        if (!((UnityEngine.Object)this.LeadershipLabel != (UnityEngine.Object)null))
        {
            this.LeadershipLabel = (UILabel)this.UIManager.FindUIComponent(this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str, "Leadership Label"), "UILabel");
        }
        if (!((UnityEngine.Object)this.LeadershipStatLabel != (UnityEngine.Object)null))
        {
            this.LeadershipStatLabel = (UILabel)this.UIManager.FindUIComponent(this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str, "LeadershipStat Label"), "UILabel");
        }
        if (!((UnityEngine.Object)this.FightPowerLabel != (UnityEngine.Object)null))
        {
            this.FightPowerLabel = (UILabel)this.UIManager.FindUIComponent(this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str, "Leaderfight Label"), "UILabel");
        }
        // The button list is rebuilt when it is missing or shorter than six. The info list is
        // always replaced, so every call creates six new NL2DCardInfo objects.
        if (global::Boo.Lang.Runtime.RuntimeServices.op_Equality(this.CardPosButtonList, null) || this.CardPosButtonList.Length < 6)
        {
            this.CardPosButtonList = new NL2DButtonUI[6];
        }
        this.CardPosInfoList = new NL2DCardInfo[6];
        for (int i = 1; i <= 6; i++)
        {
            // Slot paths end in "CardPos Btn 0" followed by the 1-based index, such as "CardPos
            // Btn 03" for i = 3. OnPosButton relies on this naming to recover the index.
            string obj = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str, "CardPos Btn 0"), i);
            if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.CardPosButtonList[i - 1], null))
            {
                this.CardPosButtonList[i - 1] = new NL2DButtonUI(this.UIManager, this.UIObject, obj);
            }
            // A slot's button and info widget share the same path, and ShowSingleLV is set on each
            // new info widget.
            this.CardPosInfoList[i - 1] = new NL2DCardInfo(this.UIManager, this.UIObject, obj, 0);
            this.CardPosInfoList[i - 1].ShowSingleLV = true;
        }
        // Navigation buttons sit under the Control/ sub-path. Each one is built once and reused on
        // later calls.
        string str2 = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(text, "Control/");
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.CardPackButton, null))
        {
            this.CardPackButton = new NL2DButtonUI(this.UIManager, this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str2, "CardPack Btn"));
        }
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.SkillPackButton, null))
        {
            this.SkillPackButton = new NL2DButtonUI(this.UIManager, this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str2, "SkillPack Btn"));
        }
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.EnhanceButton, null))
        {
            this.EnhanceButton = new NL2DButtonUI(this.UIManager, this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str2, "Enhance Btn"));
        }
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.CardUpdateButton, null))
        {
            this.CardUpdateButton = new NL2DButtonUI(this.UIManager, this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str2, "CardUpdate Btn"));
        }
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.SkillUpdateButton, null))
        {
            this.SkillUpdateButton = new NL2DButtonUI(this.UIManager, this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str2, "SkillUpdate Btn"));
        }
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.RebornButton, null))
        {
            this.RebornButton = new NL2DButtonUI(this.UIManager, this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str2, "Reborn Btn"));
        }
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.PositionButton, null))
        {
            this.PositionButton = new NL2DButtonUI(this.UIManager, this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str2, "Position Btn"));
        }
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.CardSkillButton, null))
        {
            this.CardSkillButton = new NL2DButtonUI(this.UIManager, this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str2, "CardSkill Btn"));
        }
        this.ShowUI(false);
    }

    public override void OnPosButton(GameObject button)
    {
        string name = button.gameObject.name;
        // Characters from position 12 onward are parsed, so a button named "CardPos Btn 04" yields
        // "04" and then 4, the same index SetData used for that slot in BattleCardPackArr.
        int num = UnityBuiltins.parseInt(name.Substring(12));
        // CheckAction gates the whole press. When it refuses, nothing opens.
        if (this.UIManager.CheckAction("ChangePosCard", num))
        {
            Array array = this.UIManager.PlayerPackData.BattleCardPackArr;
            // An occupied slot opens the card info screen only in info-show mode. An empty slot, a
            // missing pack array or the mode being off all lead instead to hiding this screen and
            // opening the position selector for that slot.
            if (!global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(array, null) && !global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(array[num], null) && this.UIManager.UsePositionInfoShowMode)
            {
                NL2DCardInfoUI cardInfoUI = this.UIManager.CardInfoUI;
                object obj = array[num];
                Array array2;
                if (!(obj is Array))
                {
                    array2 = ((Array)global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(Array)));
                }
                else
                {
                    array2 = (Array)obj;
                }
                cardInfoUI.SetPosCardInfoData(array2);
                this.UIManager.ShowUI("CardInfoUI", true);
            }
            else
            {
                this.UIManager.ShowUI("PositionUI", false);
                this.UIManager.PositionSelectUI.SetData(num);
                this.UIManager.ShowUI("PositionSelectUI", true);
            }
        }
    }

    public override void OnPositionButton(GameObject button)
    {
        this.UIManager.ShowUI("PositionUI", false);
        // Opens the selector with the fixed value 2 rather than a slot index parsed from a button
        // name.
        this.UIManager.PositionSelectUI.SetData(2);
        this.UIManager.ShowUI("PositionSelectUI", true);
    }

    public override void GoCardSkill(GameObject button)
    {
        // Each navigation handler hides this screen, loads the target screen's data and then shows
        // it, so the target is filled before it appears. Card skill, skill update, enhance and
        // reborn are gated by CheckAction first; card pack, skill pack and card update are not.
        if (this.UIManager.CheckAction("SkillUpCard", 0))
        {
            this.UIManager.ShowUI("PositionUI", false);
            this.UIManager.CardSkillUI.SetData(null, null);
            this.UIManager.ShowUI("CardSkillUI", true);
        }
    }

    public override void GoCardPack(GameObject button)
    {
        this.UIManager.ShowUI("PositionUI", false);
        this.UIManager.CardPackUI.SetData();
        this.UIManager.ShowUI("CardPackUI", true);
    }

    public override void GoSkillPack(GameObject button)
    {
        this.UIManager.ShowUI("PositionUI", false);
        this.UIManager.SkillPackUI.SetData();
        this.UIManager.ShowUI("SkillPackUI", true);
    }

    public override void GoCardUpdate(GameObject button)
    {
        this.UIManager.ShowUI("PositionUI", false);
        this.UIManager.CardUpdateUI.SetData(null);
        this.UIManager.ShowUI("CardUpdateUI", true);
    }

    public override void GoSkillUpdate(GameObject button)
    {
        if (this.UIManager.CheckAction("LevelUpSkill", 0))
        {
            this.UIManager.ShowUI("PositionUI", false);
            this.UIManager.SkillUpdateUI.SetData(null);
            this.UIManager.ShowUI("SkillUpdateUI", true);
        }
    }

    public override void GoEnhance(GameObject button)
    {
        if (this.UIManager.CheckAction("QualityUpCard", 0))
        {
            this.UIManager.ShowUI("PositionUI", false);
            this.UIManager.CardQualityUI.SetData(null);
            this.UIManager.ShowUI("CardQualityUI", true);
        }
    }

    public override void GoReborn(GameObject button)
    {
        if (this.UIManager.CheckAction("RebornCard", 0))
        {
            this.UIManager.ShowUI("PositionUI", false);
            this.UIManager.CardRebornUI.SetData(null);
            this.UIManager.ShowUI("CardRebornUI", true);
        }
    }

    public override void GoBack(GameObject button)
    {
        // The stored target is used only when both halves are set; otherwise the back button
        // returns to the last binding. CloseAllCardUI runs in either case.
        if (this.BackFunc != null && this.BackUI != null)
        {
            this.UIManager.BindBackBtn(this.BackUI, this.BackFunc);
        }
        else
        {
            this.UIManager.BindBackBtnToLast();
        }
        this.UIManager.CloseAllCardUI();
    }

    /// <summary>
    /// Handlers are attached only to wrappers that exist, so a partial SetObject is tolerated. All
    /// slot buttons share OnPosButton and are told apart by their names.
    /// </summary>
    private void BindEvent()
    {
        if (this.CardPosButtonList != null && this.CardPosButtonList.Length >= 6)
        {
            for (int i = 1; i <= 6; i++)
            {
                if (this.CardPosButtonList[i - 1] != null)
                {
                    this.CardPosButtonList[i - 1].InitButton(new kt(this.OnPosButton));
                }
            }
        }
        if (this.CardPackButton != null)
        {
            this.CardPackButton.InitButton(new kt(this.GoCardPack));
        }
        if (this.SkillPackButton != null)
        {
            this.SkillPackButton.InitButton(new kt(this.GoSkillPack));
        }
        if (this.CardUpdateButton != null)
        {
            this.CardUpdateButton.InitButton(new kt(this.GoCardUpdate));
        }
        if (this.SkillUpdateButton != null)
        {
            this.SkillUpdateButton.InitButton(new kt(this.GoSkillUpdate));
        }
        if (this.EnhanceButton != null)
        {
            this.EnhanceButton.InitButton(new kt(this.GoEnhance));
        }
        if (this.RebornButton != null)
        {
            this.RebornButton.InitButton(new kt(this.GoReborn));
        }
        if (this.PositionButton != null)
        {
            this.PositionButton.InitButton(new kt(this.OnPositionButton));
        }
        if (this.CardSkillButton != null)
        {
            this.CardSkillButton.InitButton(new kt(this.GoCardSkill));
        }
    }

    public override void ShowUI(bool active)
    {
        // InitUI runs before every visibility change. SetObject calls this with true before its
        // lookups and with false after them.
        this.InitUI();
        this.CheckUI(active);
    }

    public override void Start()
    {
        NL2DPositionUI nL2DPositionUI = this;
        // SetObject must come first, because BindEvent binds only the wrappers it created.
        nL2DPositionUI.SetObject();
        nL2DPositionUI.BindEvent();
    }

    /// <summary>
    /// Serialized scene object name for this screen, set in the constructor and read by SetObject.
    /// </summary>
    public string UIObjectName;

    [NonSerialized]
    public NL2DButtonUI[] CardPosButtonList;

    [NonSerialized]
    public NL2DCardInfo[] CardPosInfoList;

    [NonSerialized]
    public NL2DButtonUI CardPackButton;

    [NonSerialized]
    public NL2DButtonUI SkillPackButton;

    [NonSerialized]
    public NL2DButtonUI EnhanceButton;

    [NonSerialized]
    public NL2DButtonUI CardUpdateButton;

    [NonSerialized]
    public NL2DButtonUI SkillUpdateButton;

    [NonSerialized]
    public NL2DButtonUI RebornButton;

    [NonSerialized]
    public NL2DButtonUI CardSkillButton;

    [NonSerialized]
    public UILabel LeadershipLabel;

    [NonSerialized]
    public UILabel LeadershipStatLabel;

    [NonSerialized]
    public UILabel FightPowerLabel;

    [NonSerialized]
    public NL2DButtonUI PositionButton;

    [NonSerialized]
    public NL2DBaseUI BackUI;

    [NonSerialized]
    public kt BackFunc;
}
