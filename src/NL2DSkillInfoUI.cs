/*
 * Shows one skill from the skill pack with upgrade, unequip, protect and close controls, and sends
 * the unequip and protect requests through the player network object. SetSkillInfoData is the
 * entry point: it stores the skill array and reads the protect flag, skill ID and skill number
 * from it, which Refresh and GoProtect use later. The array holds a nested array at index 0, a
 * SkillInfoContent at index 1 and the skill number at index 2. Start must run SetObject before
 * BindEvent, which uses the buttons without null checks.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityScript;
using UnityEngine;
using CompilerGenerated;
using Array = UnityScript.Lang.Array;

[Serializable]
public class NL2DSkillInfoUI : NL2DBaseUI
{
    public NL2DSkillInfoUI()
    {
        this.UIObjectName = "Card SkillInfo UI";
        // -1 marks that no skill has been shown yet. Refresh and GoProtect pass these values on as
        // they stand.
        this.OnShowSkillID = -1;
        this.OnShowSkillNum = -1;
    }

    public override void Refresh()
    {
        // Reloads the skill by its stored ID instead of reusing the old array, so a changed
        // protect state is read afresh.
        this.SkillDataArrOnShow = this.UIManager.PlayerPackData.GetSkillPackDataFromID(this.OnShowSkillID);
        this.SetSkillInfoData(this.SkillDataArrOnShow);
    }

    /// <summary>
    /// Looks up the manager and panel and creates each widget only when its field is empty. The
    /// screen is shown during the lookups and hidden again after them.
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
        string text = "Card SkillInfo Panel/";
        this.PanelName = text;
        if (!((UnityEngine.Object)this.PanelObject != (UnityEngine.Object)null))
        {
            this.PanelObject = this.UIManager.FindUIObject(this.UIObject, text);
        }
        // The info widget is built on the Content path itself, with no trailing slash, while the
        // buttons sit under Control/.
        string text2 = text + "Content";
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.SkillShowDataInfo, null))
        {
            this.SkillShowDataInfo = new NL2DCardInfo(this.UIManager, this.UIObject, text2, 0);
        }
        string str = text + "Control/";
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.UpdateButton, null))
        {
            this.UpdateButton = new NL2DButtonUI(this.UIManager, this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str, "Update Btn"));
        }
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.DropButton, null))
        {
            this.DropButton = new NL2DButtonUI(this.UIManager, this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str, "Uninstall Btn"));
        }
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.CloseButton, null))
        {
            this.CloseButton = new NL2DButtonUI(this.UIManager, this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str, "Close Btn"));
        }
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.ProtectButton, null))
        {
            this.ProtectButton = new NL2DButtonUI(this.UIManager, this.UIObject, global::Boo.Lang.Runtime.RuntimeServices.op_Addition(str, "Protect Btn"));
        }
        this.ShowUI(false);
    }

    public override void SetSkillInfoData(Array dataArr)
    {
        this.InitUI();
        // When dataArr is null, only InitUI runs and the previous skill stays on screen.
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataArr, null))
        {
            return;
        }
        this.SkillDataArrOnShow = dataArr;
        if (this.SkillShowDataInfo != null)
        {
            this.SkillShowDataInfo.SetData(dataArr, this.UIManager, "SKILL", true);
        }
        // Element 0 of the data is an array whose element 4 is the skill ID and whose element 2 is
        // an array whose element 4 is the protect flag. Element 2 of the data is the skill number.
        object obj = this.SkillDataArrOnShow[0];
        Array array;
        if (!(obj is Array))
        {
            array = ((Array)global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(Array)));
        }
        else
        {
            array = (Array)obj;
        }
        Array array2 = array;
        object obj2 = array2[2];
        Array array3;
        if (!(obj2 is Array))
        {
            array3 = ((Array)global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj2, typeof(Array)));
        }
        else
        {
            array3 = (Array)obj2;
        }
        Array array4 = array3;
        this.SkillProtected = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(array4[4]);
        this.OnShowSkillID = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(array2[4]);
        this.OnShowSkillNum = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(this.SkillDataArrOnShow[2]);
        // The protect button's new mark is shown only when the flag is exactly 1.
        this.ProtectButton.SetShowNew(this.SkillProtected == 1);
        // CheckControl runs after the fields are stored, because ActiveControl reads the same
        // array to decide about the drop button.
        this.CheckControl();
        this.UIManager.BindBackBtn(this, new kt(this.GoBack));
    }

    /// <summary>
    /// Returns the back button to its last binding, undoing the binding SetSkillInfoData made, and
    /// then hides this screen.
    /// </summary>
    public override void GoBack(GameObject button)
    {
        this.UIManager.BindBackBtnToLast();
        this.UIManager.ShowUI("SkillInfoUI", false);
    }

    /// <summary>
    /// The update button follows active alone. The drop button is switched off first and switched
    /// back on only when a skill is shown and elements 1 and 2 of the inner array, the skill number
    /// and the skill ID are all non-negative.
    /// </summary>
    public override void ActiveControl(bool active)
    {
        if (this.UpdateButton != null)
        {
            this.UpdateButton.SetActive(active);
        }
        if (this.DropButton != null)
        {
            this.DropButton.SetActive(false);
        }
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.SkillDataArrOnShow, null))
        {
            return;
        }
        object obj = this.SkillDataArrOnShow[0];
        Array array;
        if (!(obj is Array))
        {
            array = ((Array)global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(Array)));
        }
        else
        {
            array = (Array)obj;
        }
        Array array2 = array;
        object obj2 = array2[2];
        Array array3;
        if (!(obj2 is Array))
        {
            array3 = ((Array)global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj2, typeof(Array)));
        }
        else
        {
            array3 = (Array)obj2;
        }
        Array array4 = array3;
        object obj3 = this.SkillDataArrOnShow[1];
        SkillInfoContent skillInfoContent;
        if (!(obj3 is SkillInfoContent))
        {
            skillInfoContent = ((SkillInfoContent)global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj3, typeof(SkillInfoContent)));
        }
        else
        {
            skillInfoContent = (SkillInfoContent)obj3;
        }
        SkillInfoContent skillInfoContent2 = skillInfoContent;
        int num = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(array4[1]);
        int num2 = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(array4[2]);
        int num4 = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(this.SkillDataArrOnShow[2]);
        int num5 = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(array2[4]);
        if (num2 < 0 || num < 0 || num4 < 0 || num5 < 0)
        {
            return;
        }
        if (this.DropButton != null)
        {
            this.DropButton.SetActive(active);
        }
    }

    public override void CheckControl()
    {
        NL2DSkillInfoUI nL2DSkillInfoUI = this;
        // Controls are active only when the manager allows them and the card stack count is below
        // MaxShowControlUINum. For example, with a limit of 2, one open card screen gives true and
        // two give false.
        bool active = this.UIManager.ShowControl;
        if (active)
        {
            active = (this.UIManager.GetCardStackNum() < this.UIManager.MaxShowControlUINum);
        }
        nL2DSkillInfoUI.ActiveControl(active);
    }

    public override void GoDrop(GameObject button)
    {
        this.StartCoroutine_Auto(this.DoDrop());
    }

    /// <summary>
    /// Reads the same fields as ActiveControl and stops silently if any of them is negative, so no
    /// request goes out for an incomplete entry.
    /// </summary>
    public override IEnumerator DoDrop()
    {
        if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.SkillDataArrOnShow, null))
        {
            yield break;
        }
        object obj = this.SkillDataArrOnShow[0];
        Array array;
        if (!(obj is Array))
        {
            array = ((Array)global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(Array)));
        }
        else
        {
            array = (Array)obj;
        }
        Array data = array;
        object obj2 = data[2];
        Array array2;
        if (!(obj2 is Array))
        {
            array2 = ((Array)global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj2, typeof(Array)));
        }
        else
        {
            array2 = (Array)obj2;
        }
        Array addarr = array2;
        object obj3 = this.SkillDataArrOnShow[1];
        SkillInfoContent skillInfoContent;
        if (!(obj3 is SkillInfoContent))
        {
            skillInfoContent = ((SkillInfoContent)global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj3, typeof(SkillInfoContent)));
        }
        else
        {
            skillInfoContent = (SkillInfoContent)obj3;
        }
        SkillInfoContent info = skillInfoContent;
        int pnum = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(addarr[1]);
        int pos = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(addarr[2]);
        int skillnum = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(this.SkillDataArrOnShow[2]);
        int skillid = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data[4]);
        if (pos < 0 || pnum < 0 || skillnum < 0 || skillid < 0)
        {
            yield break;
        }
        // The coroutine waits for the equip change request to finish before reading its status.
        yield return this.StartCoroutine(this.UIManager.PlayerNet.DoChangeSkillEquip(skillnum, -1, pnum, pos, -1, skillid, -1, -1));
        // A refused request shows an error and keeps the screen. Otherwise pack data is reloaded by
        // ID, since the old array still holds the equipped state.
        if (this.UIManager.PlayerNet.GetPackStat(true) != PackStatEnum.PACK_STAT_SUCCESS)
        {
            this.UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CHANGEPOSSKILL_ERROR);
            yield break;
        }
        // The skill pack list is refreshed before this screen is redrawn, so both show the
        // reloaded data.
        this.UIManager.SkillPackUI.SetData();
        this.SkillDataArrOnShow = this.UIManager.PlayerPackData.GetSkillPackDataFromID(skillid);
        this.SetSkillInfoData(this.SkillDataArrOnShow);
    }

    public override void GoUpdate(GameObject button)
    {
        if (this.UIManager.CheckAction("LevelUpSkill", 0))
        {
            // CloseAllCardUI runs before the update screen is filled, and SkillUpdateUI receives
            // the array currently shown.
            this.UIManager.CloseAllCardUI();
            this.UIManager.SkillUpdateUI.SetData(this.SkillDataArrOnShow);
            this.UIManager.ShowUI("SkillUpdateUI", true);
        }
    }

    public override void GoProtect(GameObject button)
    {
        // The type sent is 11 minus the current flag, so a flag of 0 sends 11 and a flag of 1
        // sends 10. The number and ID come from the last SetSkillInfoData call.
        int ctype = 11 - this.SkillProtected;
        this.StartCoroutine_Auto(this.DoProtect(this.OnShowSkillNum, ctype, this.OnShowSkillID));
    }

    public override IEnumerator DoProtect(int cnum, int ctype, int cid)
    {
        yield return this.StartCoroutine(this.UIManager.PlayerNet.DoCardProtect(cnum, ctype, cid));
        // On success, Refresh reloads the skill by ID, which updates SkillProtected and the button
        // mark. On failure, an error is shown and the stored values stay unchanged.
        if (this.UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
        {
            this.Refresh();
        }
        else
        {
            this.UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CARDPROTECT_ERROR);
        }
    }

    private void BindEvent()
    {
        // Every button is used without a null check, so SetObject must have created all four
        // first. Close uses the same GoBack as the back button.
        this.ProtectButton.InitButton(new kt(this.GoProtect));
        this.UpdateButton.InitButton(new kt(this.GoUpdate));
        this.DropButton.InitButton(new kt(this.GoDrop));
        this.CloseButton.InitButton(new kt(this.GoBack));
    }

    public override void ShowUI(bool active)
    {
        this.InitUI();
        this.CheckUI(active);
    }

    public override void Start()
    {
        NL2DSkillInfoUI nL2DSkillInfoUI = this;
        nL2DSkillInfoUI.SetObject();
        nL2DSkillInfoUI.BindEvent();
    }

    public string UIObjectName;

    [NonSerialized]
    public NL2DCardInfo SkillShowDataInfo;

    [NonSerialized]
    public NL2DButtonUI UpdateButton;

    [NonSerialized]
    public NL2DButtonUI DropButton;

    [NonSerialized]
    public NL2DButtonUI CloseButton;

    [NonSerialized]
    public NL2DButtonUI ProtectButton;

    /// <summary>
    /// The last array passed to SetSkillInfoData. ActiveControl, DoDrop and GoUpdate read it.
    /// </summary>
    public Array SkillDataArrOnShow;

    /// <summary>
    /// Protect flag of the shown skill. A value of 1 shows the protect mark, and the flag sets the
    /// type GoProtect sends.
    /// </summary>
    public int SkillProtected;

    public int OnShowSkillID;

    public int OnShowSkillNum;
}
