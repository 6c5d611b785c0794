/*
 * Downloads, caches and indexes Unity asset bundles, after first checking a version manifest on
 * the update server. PrepareAsset runs the whole sequence as a coroutine. GetVersion parses
 * version.txt into per-bundle version numbers. RequestAsset downloads each bundle flagged in
 * ResSet and records it in AssetDict and in a per-type name list. PrepareObject instantiates a few
 * root objects, which ShowObj then switches on. GetAsset and GetTypeAsset look up loaded objects,
 * GetStat and GetProcess report progress from AssetStat, stat and the current request, and Unload
 * undoes the loading so PrepareAsset can run again.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using LitJson;
[System.Serializable]
public class ResManager : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Cached component found by GetRes; it stays null until the first GetRes call.
    /// </summary>
    [NonSerialized]
    public static ResManager Inst;
    /// <summary>
    /// Last caller passed to GetRes; the parameterless GetRes passes it back in, so it keeps
    /// whatever the most recent caller set.
    /// </summary>
    [NonSerialized]
    public static UnityEngine.MonoBehaviour OnUse;
    /// <summary>
    /// Loaded bundles keyed by the short name given to RequestAsset; Unload clears it.
    /// </summary>
    public Dictionary<string, UnityEngine.AssetBundle> AssetDict;
    /// <summary>
    /// Per-bundle version numbers read from version.txt, rebuilt on every GetVersion; RequestAsset
    /// uses them in place of its default version.
    /// </summary>
    public Dictionary<string, int> AssetVersionDict;
    /// <summary>
    /// Each list below holds bundle names in load order, and GetTypeAsset searches them in that
    /// order.
    /// </summary>
    private UnityScript.Lang.Array LogicAssetNames;//资源列表
    private UnityScript.Lang.Array CardAssetNames;//资源列表
    private UnityScript.Lang.Array SkillAssetNames;//资源列表
    private UnityScript.Lang.Array EffectAssetNames;//资源列表
    private UnityScript.Lang.Array MangaAssetNames;//资源列表
    private UnityScript.Lang.Array AudioAssetNames;//资源列表
    private UnityScript.Lang.Array EffectAudioAssetNames;//资源列表
    private UnityScript.Lang.Array UIAssetNames;//资源列表
    private UnityScript.Lang.Array OTAssetNames;//资源列表
    /// <summary>
    /// When true, Start does not launch PrepareAsset, so some other caller has to start it.
    /// </summary>
    public bool LoadToInit;
    /// <summary>
    /// Local version; GetVersion sets ToUpdate only when the manifest's ver row is strictly greater
    /// than this.
    /// </summary>
    public int VersionID;
    public string VersionURL;
    [NonSerialized]
    public int NewVersionID;
    public bool ToUpdate;
    /// <summary>
    /// Server base address; version.txt and, with VersionType appended, every bundle URL are built
    /// from it.
    /// </summary>
    public string WWWURL;
    public string VersionType;
    /// <summary>
    /// Load state: -1 not started or failed (PrepareAsset may run), 0 in progress, 1 all bundles
    /// and objects ready.
    /// </summary>
    public int AssetStat;
    /// <summary>
    /// Status text shown by GetStat while AssetStat is below 1.
    /// </summary>
    public string stat;
    public bool UseAsset;
    public bool LoadLogicMode;
    public bool AssetLoaded;
    [NonSerialized]
    public bool ShowStat;
    /// <summary>
    /// Objects created by PrepareObject, kept so ShowObj can toggle them together.
    /// </summary>
    public UnityScript.Lang.Array ShowObjArr;
    /// <summary>
    /// GetVersion progress: 0 requesting, 1 response received, 2 parsing rows, 3 done; negative
    /// values are error codes that PrepareAsset shows in stat.
    /// </summary>
    public int VersionStat;
    public string NewsURL;
    public string NewsStr;
    public string NoticeWebURL;
    /// <summary>
    /// Download in flight, read by GetStat and GetProcess for progress; RequestAsset nulls it only
    /// after a successful download.
    /// </summary>
    public UnityEngine.WWW NowReqWWW;
    /// <summary>
    /// Per-bundle flags; PrepareAsset, PrepareObject and Unload all read the same flags, so a
    /// bundle is loaded, instantiated and unloaded under one switch.
    /// </summary>
    public ResUseSet ResSet;
    public ResManager()
    {
        AssetDict = new Dictionary<string, UnityEngine.AssetBundle>();
        AssetVersionDict = new Dictionary<string, int>();
        LogicAssetNames = new UnityScript.Lang.Array();
        CardAssetNames = new UnityScript.Lang.Array();
        SkillAssetNames = new UnityScript.Lang.Array();
        EffectAssetNames = new UnityScript.Lang.Array();
        MangaAssetNames = new UnityScript.Lang.Array();
        AudioAssetNames = new UnityScript.Lang.Array();
        EffectAudioAssetNames = new UnityScript.Lang.Array();
        UIAssetNames = new UnityScript.Lang.Array();
        OTAssetNames = new UnityScript.Lang.Array();
        VersionID = 1000;
        VersionURL = string.Empty;
        NewVersionID = 1000;
        WWWURL = "http://203.0.113.10/update/";
        VersionType = "asset/";
        AssetStat = -1;
        stat = string.Empty;
        ShowStat = true;
        ShowObjArr = new UnityScript.Lang.Array();
        VersionStat = -1;
        NewsURL = "http://203.0.113.10/list/news.php";
        NewsStr = string.Empty;
        NoticeWebURL = "http://203.0.113.10/list/notice.php";
    }
    public static ResManager GetRes()
    {
        return GetRes(OnUse);
    }
    public static ResManager GetRes(UnityEngine.MonoBehaviour use)
    {
        // The lookup by scene object name runs only once; later calls return the cached component.
        if (Inst == null) { Inst = GameObject.Find("ResMgr").GetComponent<ResManager>(); }
        OnUse = use;
        return Inst;
    }
    [Boo.Lang.DuckTypedAttribute]
    public virtual object GetAsset(string aname, string tname)
    {
        // Returns null rather than throwing when the bundle is not loaded, for example after
        // Unload has cleared AssetDict.
        if (RuntimeServices.EqualityOperator(AssetDict, null) || (!AssetDict.ContainsKey(aname)))
        {
            return null;
        }
        // Contains is checked first, so a name missing from the bundle gives null instead of a
        // Load call.
        return ((bool)(AssetDict[aname].Contains(tname)) ? AssetDict[aname].Load(tname) : null);
    }
    public virtual void ClearTypeAssetNames()
    {
        // Outside LoadLogicMode the effect-audio, UI and other lists keep their names; GetAsset
        // returns null for any of them whose bundle is no longer in AssetDict.
        if (LoadLogicMode)
        {
            EffectAudioAssetNames = new UnityScript.Lang.Array();
            UIAssetNames = new UnityScript.Lang.Array();
            OTAssetNames = new UnityScript.Lang.Array();
        }
        LogicAssetNames = new UnityScript.Lang.Array();
        CardAssetNames = new UnityScript.Lang.Array();
        SkillAssetNames = new UnityScript.Lang.Array();
        EffectAssetNames = new UnityScript.Lang.Array();
        MangaAssetNames = new UnityScript.Lang.Array();
        AudioAssetNames = new UnityScript.Lang.Array();
    }
    /// <summary>
    /// Files a loaded bundle's name under its type so GetTypeAsset can search it; a type matching
    /// no branch is ignored.
    /// </summary>
    public virtual void PushAssetTypeName(GameAssetType type, string name)
    {
        if (type == GameAssetType.ASSET_LOGIC)
        {
            LogicAssetNames.push((object)name);
        }
        else
        {
            if (type == GameAssetType.ASSET_CARD)
            {
                CardAssetNames.push((object)name);
            }
            else
            {
                if (type == GameAssetType.ASSET_SKILL)
                {
                    SkillAssetNames.push((object)name);
                }
                else
                {
                    if (type == GameAssetType.ASSET_EFFECT)
                    {
                        EffectAssetNames.push((object)name);
                    }
                    else
                    {
                        if (type == GameAssetType.ASSET_MANGA)
                        {
                            MangaAssetNames.push((object)name);
                        }
                        else
                        {
                            if (type == GameAssetType.ASSET_AUDIO)
                            {
                                AudioAssetNames.push((object)name);
                            }
                            else
                            {
                                if (type == GameAssetType.ASSET_EFAUDIO)
                                {
                                    EffectAudioAssetNames.push((object)name);
                                }
                                else
                                {
                                    if (type == GameAssetType.ASSET_UI)
                                    {
                                        UIAssetNames.push((object)name);
                                    }
                                    else
                                    {
                                        if (type == GameAssetType.ASSET_OT)
                                        {
                                            OTAssetNames.push((object)name);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Picks the name list for the type, then asks each bundle in load order for tname and returns
    /// the first hit. For example, if c_1 and c_2 are both loaded as cards and only c_2 contains
    /// the object, c_1 yields null and c_2's object is returned. An unknown type, an empty list or
    /// no match gives null.
    /// </summary>
    [Boo.Lang.DuckTypedAttribute]
    public virtual object GetTypeAsset(GameAssetType type, string tname)
    {
        object ass = null;
        int i;
        UnityScript.Lang.Array rnames = null;
        if (type == GameAssetType.ASSET_LOGIC)
        {
            rnames = LogicAssetNames;
        }
        else
        {
            if (type == GameAssetType.ASSET_CARD)
            {
                rnames = CardAssetNames;
            }
            else
            {
                if (type == GameAssetType.ASSET_SKILL)
                {
                    rnames = SkillAssetNames;
                }
                else
                {
                    if (type == GameAssetType.ASSET_EFFECT)
                    {
                        rnames = EffectAssetNames;
                    }
                    else
                    {
                        if (type == GameAssetType.ASSET_MANGA)
                        {
                            rnames = MangaAssetNames;
                        }
                        else
                        {
                            if (type == GameAssetType.ASSET_AUDIO)
                            {
                                rnames = AudioAssetNames;
                            }
                            else
                            {
                                if (type == GameAssetType.ASSET_EFAUDIO)
                                {
                                    rnames = EffectAudioAssetNames;
                                }
                                else
                                {
                                    if (type == GameAssetType.ASSET_UI)
                                    {
                                        rnames = UIAssetNames;
                                    }
                                    else
                                    {
                                        if (type == GameAssetType.ASSET_OT)
                                        {
                                            rnames = OTAssetNames;
                                        }
                                        else
                                        {
                                            return null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        int max = rnames.length;
        string tn = string.Empty;
        for (i = 0; i < max; i++)
        {
            tn = (string)(RuntimeServices.Coerce(rnames[i], typeof(string)));
            // Empty names are skipped rather than passed to GetAsset.
            if (tn != string.Empty)
            {
                ass = GetAsset(tn, tname);
                if (!RuntimeServices.EqualityOperator(ass, null))
                {
                    return ass;
                }
            }
        }
        return null;
    }
    public virtual System.Collections.IEnumerator GetAllInfo()
    {
        // Fetches NewsURL, which GetVersion may have just replaced from a news row; on error
        // NewsStr keeps its old value.
        UnityEngine.WWW www = new UnityEngine.WWW(NewsURL);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            NewsStr = www.text;
        }
    }
    public virtual System.Collections.IEnumerator GetVersion()
    {
        // Resets the update flag and NewVersionID first, so a failed check never leaves stale
        // update information behind.
        ToUpdate = false;
        VersionStat = 0;
        NewVersionID = VersionID;
        UnityEngine.WWW www = new UnityEngine.WWW(RuntimeServices.op_Addition(WWWURL, "version.txt"));
        yield return www;
        VersionStat = 1;
        UnityScript.Lang.Array vData = null;
        if (string.IsNullOrEmpty(www.error))
        {
            JsonData json = null;
            try
            {
                // A body that is not valid JSON ends the check with code -3.
                json = JsonMapper.ToObject(www.text);
            }
            catch (Exception)
            {
                VersionStat = -3;
                yield break;
            }
            // The manifest must be a top-level array of rows; anything else ends with code -4.
            if (json.IsArray)
            {
                vData = ProcessJsonToArray(json);
            }
            else
            {
                VersionStat = -4;
                yield break;
            }
        }
        else
        {
            VersionStat = -2;
            yield break;
        }
        if (RuntimeServices.EqualityOperator(vData, null))
        {
            VersionStat = -5;
            yield break;
        }
        VersionStat = 2;
        int i = 0;
        int imax = vData.length;
        // Cleared before refilling, so bundles dropped from the manifest fall back to
        // RequestAsset's default version.
        AssetVersionDict.Clear();
        for (i = 0; i < imax; i++)
        {
            // Each row is an array of name, integer and an optional string. For example, the rows
            // ["ver",1001,u], ["news",0,n] and ["c_1",5] with VersionID 1000 set ToUpdate,
            // VersionURL=u, NewVersionID=1001, NewsURL=n and AssetVersionDict["c_1"]=5.
            UnityScript.Lang.Array darr = (UnityScript.Lang.Array)(RuntimeServices.Coerce(vData[i], typeof(UnityScript.Lang.Array)));
            string vname = (string)(RuntimeServices.Coerce(darr[0], typeof(string)));
            int vnum = (int)(RuntimeServices.UnboxInt32(darr[1]));
            if (vname == "ver")
            {
                // Compared with VersionID rather than NewVersionID, so with several ver rows the
                // last one above VersionID wins.
                if (vnum > VersionID)
                {
                    ToUpdate = true;
                    VersionURL = (string)(RuntimeServices.Coerce(darr[2], typeof(string)));
                    NewVersionID = vnum;
                }
            }
            else if (vname == "news")
            {
                if (darr.length >= 3)
                {
                    NewsURL = (string)(RuntimeServices.Coerce(darr[2], typeof(string)));
                }
            }
            else if (vname == "notice")
            {
                if (darr.length >= 3)
                {
                    NoticeWebURL = (string)(RuntimeServices.Coerce(darr[2], typeof(string)));
                }
            }
            else
            {
                // Any other name is a bundle version; Dictionary.Add throws on a repeated name,
                // which ends the coroutine before VersionStat reaches 3.
                AssetVersionDict.Add(vname, vnum);
            }
        }
        // News is fetched only after the rows are parsed, so a news row can redirect it.
        yield return StartCoroutine(GetAllInfo());
        VersionStat = 3;
    }
    /// <summary>
    /// Mirrors PrepareAsset: the same flags pick which bundles to unload, o_1 only in
    /// LoadLogicMode, and u_1 covers the six UI bundles. Unload(true) also destroys objects loaded
    /// from each bundle.
    /// </summary>
    public virtual void Unload()
    {
        if (LoadLogicMode)
        {
            if (ResSet.o_1)
            {
                AssetDict["o_1"].Unload(true);
            }
        }
        if (ResSet.u_1)
        {
            AssetDict["u_1"].Unload(true);
            AssetDict["u_2"].Unload(true);
            AssetDict["u_3"].Unload(true);
            AssetDict["u_4"].Unload(true);
            AssetDict["u_5"].Unload(true);
            AssetDict["u_6"].Unload(true);
        }
        if (ResSet.b_1)
        {
            AssetDict["b_1"].Unload(true);
        }
        if (ResSet.a_1)
        {
            AssetDict["a_1"].Unload(true);
        }
        if (ResSet.a_2)
        {
            AssetDict["a_2"].Unload(true);
        }
        if (ResSet.a_3)
        {
            AssetDict["a_3"].Unload(true);
        }
        if (ResSet.m_1)
        {
            AssetDict["m_1"].Unload(true);
        }
        if (ResSet.i_1)
        {
            AssetDict["i_1"].Unload(true);
        }
        if (ResSet.c_1)
        {
            AssetDict["c_1"].Unload(true);
        }
        if (ResSet.c_2)
        {
            AssetDict["c_2"].Unload(true);
        }
        if (ResSet.c_3)
        {
            AssetDict["c_3"].Unload(true);
        }
        if (ResSet.c_4)
        {
            AssetDict["c_4"].Unload(true);
        }
        if (ResSet.c_5)
        {
            AssetDict["c_5"].Unload(true);
        }
        if (ResSet.s_1)
        {
            AssetDict["s_1"].Unload(true);
        }
        if (ResSet.e_1)
        {
            AssetDict["e_1"].Unload(true);
        }
        if (ResSet.e_2)
        {
            AssetDict["e_2"].Unload(true);
        }
        if (ResSet.e_3)
        {
            AssetDict["e_3"].Unload(true);
        }
        if (ResSet.e_4)
        {
            AssetDict["e_4"].Unload(true);
        }
        if (ResSet.e_5)
        {
            AssetDict["e_5"].Unload(true);
        }
        if (ResSet.e_6)
        {
            AssetDict["e_6"].Unload(true);
        }
        if (ResSet.e_7)
        {
            AssetDict["e_7"].Unload(true);
        }
        if (ResSet.e_8)
        {
            AssetDict["e_8"].Unload(true);
        }
        if (ResSet.e_9)
        {
            AssetDict["e_9"].Unload(true);
        }
        if (ResSet.e_10)
        {
            AssetDict["e_10"].Unload(true);
        }
        Resources.UnloadUnusedAssets();
        AssetDict.Clear();
        ClearTypeAssetNames();
        // Resetting both flags lets PrepareAsset pass its guards and load everything again.
        AssetLoaded = false;
        AssetStat = -1;
    }
    /// <summary>
    /// The two guards make repeated calls harmless: nothing happens once loaded or while a run is
    /// under way, since AssetStat is 0 during a run.
    /// </summary>
    public virtual System.Collections.IEnumerator PrepareAsset()
    {
        if (AssetLoaded)
        {
            yield break;
        }
        if (AssetStat > -1)
        {
            yield break;
        }
        AssetStat = 0;
        {
            stat = "检查版本更新";
        }
        yield return StartCoroutine(GetVersion());
        // Any negative VersionStat stops loading, shows the code in stat and sets AssetStat back
        // to -1 so the load can be retried.
        if (VersionStat < 0)
        {
            {
                stat = RuntimeServices.op_Addition("错误代码：", VersionStat);
            }
            AssetStat = -1;
            yield break;
        }
        // A newer server version blocks loading completely; AssetStat returns to -1 and nothing is
        // downloaded.
        if (ToUpdate)
        {
            {
                stat = "有更新版本";
            }
            AssetStat = -1;
            yield break;
        }
        // Without UseAsset the version check is the only step, and AssetStat stays at 0, so later
        // calls stop at the guard above.
        if (!UseAsset)
        {
            yield break;
        }
        // Bundles download one after another, since each yield waits for RequestAsset to finish.
        // a_1 is filed as effect audio, a_2 and a_3 as audio.
        if (LoadLogicMode)
        {
            if (ResSet.o_1)
            {
                stat = "准备加载ot 1";
                yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "o_1.assetbundle"), "o_1", 1, GameAssetType.ASSET_OT));
            }
        }
        if (ResSet.b_1)
        {
            stat = "准备加载base 1";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "b_1.assetbundle"), "b_1", 1, GameAssetType.ASSET_LOGIC));
        }
        if (ResSet.i_1)
        {
            stat = "准备加载info 1";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "i_1.assetbundle"), "i_1", 1, GameAssetType.ASSET_LOGIC));
        }
        if (ResSet.a_1)
        {
            {
                stat = "准备加载audio 1";
            }
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "a_1.assetbundle"), "a_1", 1, GameAssetType.ASSET_EFAUDIO));
        }
        if (ResSet.a_2)
        {
            stat = "准备加载audio 2";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "a_2.assetbundle"), "a_2", 1, GameAssetType.ASSET_AUDIO));
        }
        if (ResSet.a_3)
        {
            stat = "准备加载audio 3";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "a_3.assetbundle"), "a_3", 1, GameAssetType.ASSET_AUDIO));
        }
        if (ResSet.m_1)
        {
            stat = "准备加载manga 1";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "m_1.assetbundle"), "m_1", 1, GameAssetType.ASSET_MANGA));
        }
        if (ResSet.c_1)
        {
            stat = "准备加载card 1";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "c_1.assetbundle"), "c_1", 1, GameAssetType.ASSET_CARD));
        }
        if (ResSet.c_2)
        {
            stat = "准备加载card 2";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "c_2.assetbundle"), "c_2", 1, GameAssetType.ASSET_CARD));
        }
        if (ResSet.c_3)
        {
            stat = "准备加载card 3";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "c_3.assetbundle"), "c_3", 1, GameAssetType.ASSET_CARD));
        }
        if (ResSet.c_4)
        {
            stat = "准备加载card 4";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "c_4.assetbundle"), "c_4", 1, GameAssetType.ASSET_CARD));
        }
        if (ResSet.c_5)
        {
            stat = "准备加载card 5";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "c_5.assetbundle"), "c_5", 1, GameAssetType.ASSET_CARD));
        }
        if (ResSet.s_1)
        {
            {
                stat = "准备加载skill 1";
            }
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "s_1.assetbundle"), "s_1", 1, GameAssetType.ASSET_SKILL));
        }
        if (ResSet.e_1)
        {
            {
                stat = "准备加载effect 1";
            }
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "e_1.assetbundle"), "e_1", 1, GameAssetType.ASSET_EFFECT));
        }
        if (ResSet.e_2)
        {
            stat = "准备加载effect 2";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "e_2.assetbundle"), "e_2", 1, GameAssetType.ASSET_EFFECT));
        }
        if (ResSet.e_3)
        {
            stat = "准备加载effect 3";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "e_3.assetbundle"), "e_3", 1, GameAssetType.ASSET_EFFECT));
        }
        if (ResSet.e_4)
        {
            stat = "准备加载effect 4";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "e_4.assetbundle"), "e_4", 1, GameAssetType.ASSET_EFFECT));
        }
        if (ResSet.e_5)
        {
            stat = "准备加载effect 5";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "e_5.assetbundle"), "e_5", 1, GameAssetType.ASSET_EFFECT));
        }
        if (ResSet.e_6)
        {
            stat = "准备加载effect 6";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "e_6.assetbundle"), "e_6", 1, GameAssetType.ASSET_EFFECT));
        }
        if (ResSet.e_7)
        {
            stat = "准备加载effect 7";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "e_7.assetbundle"), "e_7", 1, GameAssetType.ASSET_EFFECT));
        }
        if (ResSet.e_8)
        {
            stat = "准备加载effect 8";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "e_8.assetbundle"), "e_8", 1, GameAssetType.ASSET_EFFECT));
        }
        if (ResSet.e_9)
        {
            stat = "准备加载effect 9";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "e_9.assetbundle"), "e_9", 1, GameAssetType.ASSET_EFFECT));
        }
        if (ResSet.e_10)
        {
            stat = "准备加载effect 10";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "e_10.assetbundle"), "e_10", 1, GameAssetType.ASSET_EFFECT));
        }
        if (ResSet.u_1)
        {
            stat = "准备加载gameui 1";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "u_1.assetbundle"), "u_1", 1, GameAssetType.ASSET_UI));
            stat = "准备加载gameui 2";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "u_2.assetbundle"), "u_2", 1, GameAssetType.ASSET_UI));
            stat = "准备加载gameui 3";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "u_3.assetbundle"), "u_3", 1, GameAssetType.ASSET_UI));
            stat = "准备加载gameui 4";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "u_4.assetbundle"), "u_4", 1, GameAssetType.ASSET_UI));
            stat = "准备加载gameui 5";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "u_5.assetbundle"), "u_5", 1, GameAssetType.ASSET_UI));
            stat = "准备加载gameui 6";
            yield return StartCoroutine(RequestAsset(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WWWURL, VersionType), "u_6.assetbundle"), "u_6", 1, GameAssetType.ASSET_UI));
        }
        // RequestAsset sets AssetStat to -1 on any failed download but the remaining downloads
        // still run; this single check after them all is what stops initialisation.
        if (AssetStat < 0)
        {
            yield break;
        }
        stat = "准备资源初始化";
        yield return StartCoroutine(PrepareObject());
        stat = "更新资源";
        // Waits one frame before activating the prepared objects.
        yield return null;
        ShowObj(ShowStat);
        AssetStat = 1;
        AssetLoaded = true;
        stat = "资源更新完毕";
    }
    /// <summary>
    /// Builds a fresh ShowObjArr from the loaded bundles. Info, base and Audio are created
    /// inactive, with a frame yielded after each to spread the work, until ShowObj switches them
    /// on.
    /// </summary>
    public virtual System.Collections.IEnumerator PrepareObject()
    {
        UnityEngine.GameObject obj = null;
        ShowObjArr = new UnityScript.Lang.Array();
        if (ResSet.i_1)
        {
            stat = "初始化info";
            // Assumes the i_1 bundle holds a GameObject named Info; base below is loaded with an
            // explicit GameObject type, the others are cast after Instantiate.
            obj = (UnityEngine.GameObject)(GameObject.Instantiate(AssetDict["i_1"].Load("Info")));
            obj.name = "Info";
            obj.SetActive(false);
            ShowObjArr.push((object)obj);
            yield return null;
        }
        if (ResSet.b_1)
        {
            stat = "初始化base";
            obj = (UnityEngine.GameObject)(GameObject.Instantiate(AssetDict["b_1"].Load("base", typeof(UnityEngine.GameObject))));
            obj.name = "base";
            obj.SetActive(false);
            ShowObjArr.push((object)obj);
            yield return null;
        }
        if (ResSet.a_1)
        {
            stat = "初始化audio";
            obj = (UnityEngine.GameObject)(GameObject.Instantiate(AssetDict["a_1"].Load("Audio")));
            obj.name = "Audio";
            obj.SetActive(false);
            ShowObjArr.push((object)obj);
            yield return null;
        }
        // OT Res is not deactivated and no frame is yielded after it.
        if (LoadLogicMode)
        {
            if (ResSet.o_1)
            {
                stat = "初始化OT";
                obj = (UnityEngine.GameObject)(GameObject.Instantiate(AssetDict["o_1"].Load("OT Res")));
                obj.name = "OT Res";
                ShowObjArr.push((object)obj);
            }
        }
        stat = "初始化结束";
    }
    /// <summary>
    /// Sets every object in ShowObjArr to the given active state.
    /// </summary>
    public virtual void ShowObj(bool type)
    {
        int i = 0;
        int imax = ShowObjArr.length;
        for (i = 0; i < imax; i++)
        {
            UnityEngine.GameObject gobj = (UnityEngine.GameObject)(RuntimeServices.Coerce(ShowObjArr[i], typeof(UnityEngine.GameObject)));
            gobj.SetActive(type);
        }
    }
    public virtual string GetStat()
    {
        return GetStat(true);
    }
    /// <summary>
    /// Order of checks: AssetStat of 1 or more gives ok; exactly -1 gives not inited; otherwise
    /// stat, followed by a space and the request progress only when a download is in flight and
    /// showProc is true. For example, stat "x" at progress 0.5 gives "x 0.5".
    /// </summary>
    public virtual string GetStat(bool showProc)
    {
        return ((bool)((AssetStat < 1)) ? ((bool)((AssetStat != -1)) ? ((bool)(!RuntimeServices.EqualityOperator(NowReqWWW, null)) ? ((bool)(!showProc) ? stat : RuntimeServices.op_Addition(RuntimeServices.op_Addition(stat, " "), NowReqWWW.progress)) : stat) : "not inited") : "ok");
    }
    /// <summary>
    /// Returns 1 when loaded, 0 when not started or between downloads, otherwise the current
    /// request's progress in the range 0 to 1.
    /// </summary>
    public virtual float GetProcess()
    {
        return ((bool)((AssetStat < 1)) ? ((bool)((AssetStat != -1)) ? ((bool)(!RuntimeServices.EqualityOperator(NowReqWWW, null)) ? NowReqWWW.progress : 0) : 0) : 1);
    }
    /// <summary>
    /// The manifest version overrides ver and goes both into the query string and into
    /// LoadFromCacheOrDownload, so a new number forces a fresh download while an unchanged one can
    /// come from the cache. For example, c_1 with manifest version 5 loads
    /// ".../c_1.assetbundle?ver=5" as version 5.
    /// </summary>
    public virtual System.Collections.IEnumerator RequestAsset(string url, string name, int ver, GameAssetType type)
    {
        if (AssetVersionDict.ContainsKey(name))
        {
            ver = AssetVersionDict[name];
        }
        url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(url, "?ver="), ver);
        print(RuntimeServices.op_Addition("load asset : ", url));
        NowReqWWW = UnityEngine.WWW.LoadFromCacheOrDownload(url, ver);
        yield return NowReqWWW;
        // On failure AssetStat is marked -1 and the bundle is not recorded; PrepareAsset carries
        // on and checks AssetStat at the end.
        if (!string.IsNullOrEmpty(NowReqWWW.error))
        {
            print(NowReqWWW.error);
            AssetStat = -1;
            yield break;
        }
        // Reloading a name replaces its entry instead of throwing on a duplicate key.
        if (AssetDict.ContainsKey(name))
        {
            AssetDict[name] = NowReqWWW.assetBundle;
        }
        else
        {
            AssetDict.Add(name, NowReqWWW.assetBundle);
        }
        NowReqWWW = null;
        // The name is appended to its type list again even when the bundle was already in
        // AssetDict.
        PushAssetTypeName(type, name);
    }
    /// <summary>
    /// Starts loading automatically unless a load has already begun or LoadToInit hands that job to
    /// someone else.
    /// </summary>
    public virtual void Start()
    {
        if (AssetStat > -1)
        {
            return;
        }
        if (LoadToInit)
        {
            return;
        }
        StartCoroutine_Auto(PrepareAsset());
    }
    //处理Json数组到Array
    //  jsonData 数据
    //  返回 递归合格的Array
    public static UnityScript.Lang.Array ProcessJsonToArray(JsonData jsonData)
    {
        // Non-array input gives null; nested arrays recurse, so the result mirrors the JSON
        // nesting, for example [["ver",1001]] becomes an Array holding one Array.
        if (!jsonData.IsArray)
        {
            return null;
        }
        UnityScript.Lang.Array arr = new UnityScript.Lang.Array();
        int Max = jsonData.Count;
        for (int i = 0; i < Max; i++)
        {
            JsonData tData = jsonData[i] as JsonData;
            if (RuntimeServices.EqualityOperator(tData, null))
            {
                arr[i] = null;
            }
            else if (tData.IsArray)
            {
                arr[i] = (object)(ProcessJsonToArray(tData));
            }
            else if (tData.IsInt)
            {
                // Ints and longs both become int through parseInt and doubles become float;
                // booleans and objects match no branch and are given no value.
                arr[i] = (object)(UnityBuiltins.parseInt(tData.ToString()));
            }
            else if (tData.IsLong)
            {
                arr[i] = (object)(UnityBuiltins.parseInt(tData.ToString()));
            }
            else if (tData.IsDouble)
            {
                arr[i] = (object)(UnityBuiltins.parseFloat(tData.ToString()));
            }
            else if (tData.IsString)
            {
                arr[i] = (object)(tData.ToString());
            }
        }
        return arr;
    }
}
