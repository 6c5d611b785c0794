/*
 * Runs the game's login screen, from asset preparation through logon to loading the game scene.
 * Start wires the buttons, restores saved credentials from core and runs LoadInit, which waits for
 * ResManager and then shows either the update prompt or the server list. GoLogon either logs on
 * directly from the typed fields or starts a platform login; for a platform login, Update polls
 * CheckModeLogin each frame and passes the result through GetLoginData into the DoLogon coroutine.
 * A successful logon leads to LoadGame, or first to a nickname step through CheckNick and a second
 * DoLogon. The flags OnRes, OnRequest, OnLogin and OnLoad are shared by all these paths and block
 * re-entry, while Update also animates a three-card tip carousel.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class load : MonoBehaviour
{
	/// <summary>
	/// Copied into core.UseAllPass in Start.
	/// </summary>
	public bool UseAllPass;

	/// <summary>
	/// When true, CheckCreate demands a non-empty nickname field in the logon data before the game
	/// loads; otherwise the name window opens.
	/// </summary>
	public bool ForceNickSet;

	/// <summary>
	/// Selects the login path; its integer value also becomes the channel query in SetUrl and part
	/// of the package name in GoDownload.
	/// </summary>
	public GameLoginMode LoginMode = GameLoginMode.LOGIN_INNER;

	/// <summary>
	/// When true, the server list is hidden, only the server time is fetched, and GoLogon runs by
	/// itself once LoadInit finishes.
	/// </summary>
	public bool UseStartParam;

	/// <summary>
	/// Resolved against the folder above Application.dataPath; GoLogon deletes the file after
	/// reading it.
	/// </summary>
	public string PCStartParamPath = "Game.ini";

	[NonSerialized]
	public string StartParam = string.Empty;

	public bool UseUIForceInit;

	public bool CoreUIForce = true;

	public string LoadName = "battleOrt";

	public UILabel InputNameLabel;

	public UILabel InputPasswordLabel;

	public UIInput PassInput;

	public UILabel StatLabel;

	public GameObject ButtonRootObject;

	public NL2DButtonUI EnterButton;

	public UISlider LoadSlider;

	/// <summary>
	/// Replaced by SetUrl with a channel query and copied into core.ServerURL before every request.
	/// </summary>
	public string url = "http://203.0.113.10/odin/card/battle/player.php";

	/// <summary>
	/// Set by SetUrl and passed to the plugin instance used for the plugin login mode.
	/// </summary>
	public int serverid = -1;

	public GameObject InputContent;

	public GameObject InputObject;

	public GameObject DownloadUI;

	public UILabel DownInfoLabel;

	public GameObject DownButtonObject;

	public GameObject CancelButtonObject;

	public NL2DButtonUI DownButton;

	public NL2DButtonUI CancelButton;

	public GameObject ForeShow;

	public GameObject MidShow;

	/// <summary>
	/// Index into ShowInfo.LoadShowContentArr; the arrow handlers keep it within
	/// 0..MaxForeShowIDNum-1 by wrapping.
	/// </summary>
	public int ForeShowID = 0;

	public int MaxForeShowIDNum = 10;

	public int MaxForeShowTipNum = 5;

	public UILabel HeadLabel;

	public UITexture HeadTex;

	public UILabel HeadInfoLabel;

	public LoadShowInfo ShowInfo;

	public GameObject[] ForeShowBackObject;

	public UITexture[] ForeShowBackTex;

	public NL2DButtonUI ForeShowLeftButton;

	public GameObject ForeShowLeftObject;

	public NL2DButtonUI ForeShowRightButton;

	public GameObject ForeShowRightObject;

	/// <summary>
	/// Which of the three carousel cards sits in the centre slot, always 0, 1 or 2 after the arrow
	/// handlers wrap it.
	/// </summary>
	private int ForeShowOnBackNum = 1;

	/// <summary>
	/// Distance each card moves per frame, and also the tolerance within which it snaps onto its
	/// target.
	/// </summary>
	public float ForeShowXChange = 20;

	public float ForeShowScaleChange = 0.01f;

	public GameObject TestButtonObject;

	public NL2DButtonUI TestButton;

	public GameObject MusicObj;

	public GameObject ForeContent;

	public Camera LoadCamera;

	public AudioListener LoadListener;

	public ServerUI LoadServerUI;

	public ResManager Res;

	public bool OnRes;

	public GameObject[] ShowBtn;

	public NL2DButtonUI[] ShowResButton;

	/// <summary>
	/// 0, 1 or 2 to match the resolution that GoRes picked; Start's value of 1 matches 480x854.
	/// </summary>
	public int ResStat = 1;

	public bool UseWin;

	public bool UseSubWin;

	public NameCheck NCheck;

	public NameRandom NRand;

	[NonSerialized]
	public bool ServerDebug;

	/// <summary>
	/// True while a platform login is pending; CheckModeLogin polls only while it is set.
	/// </summary>
	public bool OnLogin;

	public bool ResLoaded;

	/// <summary>
	/// Keeps DoLogon and CheckNick from running at the same time; both exit at once while it is
	/// set.
	/// </summary>
	public bool OnRequest;

	/// <summary>
	/// Once set, Update stops writing resource status into StatLabel, so request messages stay
	/// visible.
	/// </summary>
	public bool OnButtonRequest;

	/// <summary>
	/// Credentials from the last DoLogon, reused by CheckNick and by its follow-up logon.
	/// </summary>
	private string OnProcName = string.Empty;

	private string OnProcPass = string.Empty;

	public GameObject NameWindowObject;

	public GameObject NameButtonObject;

	public GameObject RandButtonObject;

	public UILabel NameSetLabel;

	public NL2DButtonUI NameButton;

	public NL2DButtonUI RandButton;

	/// <summary>
	/// -1 means error, 0 means a check is pending, 1 means accepted and 2 means rejected by the
	/// server.
	/// </summary>
	public int NickCheck = -1;

	/// <summary>
	/// Set when the scene load starts; while it is true, Update mirrors Async.progress into the
	/// slider.
	/// </summary>
	public bool OnLoad;

	public AsyncOperation Async;

	public NL2DBaseUIManager UIMgr;

	[NonSerialized]
	public int TestID = -2;

	public virtual void GetLoginError(string str)
	{
		StatLabel.text = "登陆错误或取消";
		OnLogin = false;
	}

	/// <summary>
	/// Parses a platform login result. An array of six or more entries logs on with entries 2..5;
	/// for example [0,0,"u","t","a","s"] becomes DoLogon("u", "[\"t\",\"a\",\"s\"]", 0). A
	/// two-entry array whose first entry is -1 reports the error code in the second entry, and any
	/// other two-entry array counts as a cancel. Every path clears OnLogin, so polling stops.
	/// </summary>
	public virtual void GetLoginData(string str)
	{
		StatLabel.text = "准备登陆";
		JsonData jsonData = null;
		try
		{
			// Text that is not valid JSON ends the attempt here with the raw string shown in the
			// status.
			jsonData = JsonMapper.ToObject(str);
		}
		catch (Exception)
		{
			if (core.PrintInfo)
			{
				print("get login json error");
			}
			StatLabel.text = "登陆接口错误:" + str;
			OnLogin = false;
			return;
		}
		Array array = null;
		if (jsonData.IsArray)
		{
			if (core.PrintInfo)
			{
				print("get login json");
			}
			array = core.ProcessJsonToArray(jsonData);
		}
		else
		{
			if (core.PrintInfo)
			{
				print("get login data not array");
			}
			StatLabel.text = "登陆数据格式错误:" + str;
			OnLogin = false;
			return;
		}
		if (array.length >= 6)
		{
			StatLabel.text = "准备登陆";
			// Entries may arrive as numbers or other JSON types, so each one is coerced to string
			// before use.
			object inner = array[2];
			if (!(inner is string))
			{
				inner = RuntimeServices.Coerce(inner, typeof(string));
			}
			string value = (string)inner;
			object inner2 = array[3];
			if (!(inner2 is string))
			{
				inner2 = RuntimeServices.Coerce(inner2, typeof(string));
			}
			string value2 = (string)inner2;
			object inner3 = array[4];
			if (!(inner3 is string))
			{
				inner3 = RuntimeServices.Coerce(inner3, typeof(string));
			}
			string str3 = (string)inner3;
			object inner4 = array[5];
			if (!(inner4 is string))
			{
				inner4 = RuntimeServices.Coerce(inner4, typeof(string));
			}
			string str4 = (string)inner4;
			string str5 = "\"";
			// The last three values are packed as a JSON string array and passed as the password
			// argument.
			string str6 = "[" + str5 + value2 + str5 + "," + str5 + str3 + str5 + "," + str5 + str4 + str5 + "]";
			core.UseMd5Pass = false;
			StartCoroutine_Auto(DoLogon(value, str6, 0));
			OnLogin = false;
		}
		else if (array.length == 2)
		{
			int num = RuntimeServices.UnboxInt32(array[0]);
			int num2 = RuntimeServices.UnboxInt32(array[1]);
			if (num == -1)
			{
				StatLabel.text = "登陆错误:" + num2;
				OnLogin = false;
			}
			else
			{
				StatLabel.text = "登陆取消";
				OnLogin = false;
			}
		}
		else
		{
			if (core.PrintInfo)
			{
				print("get login data len error");
			}
			StatLabel.text = "登陆数据长度错误:" + str;
			OnLogin = false;
		}
	}

	/// <summary>
	/// The order matters: core settings and flags are set before the buttons are bound, and
	/// LoadInit starts last, once every UI reference it touches is ready.
	/// </summary>
	public virtual void Start()
	{
		if (UseWin)
		{
			if (UseSubWin)
			{
				Screen.SetResolution(338, 600, false);
			}
			else
			{
				Screen.SetResolution(480, 854, false);
			}
		}
		core.UseAllPass = UseAllPass;
		core.UseUIForceInit = CoreUIForce;
		ResStat = 1;
		// Blocks logon and scene loading until the resource state is known; LoadInit clears it
		// when assets are not used, otherwise Update clears it once Res.AssetStat reaches 1.
		OnRes = true;
		core.LoadInfo();
		core.Preset = false;
		OnRequest = false;
		StatLabel.text = string.Empty;
		EnterButton = NL2DButtonUI.New(EnterButton, null, ButtonRootObject, "", UseUIForceInit);
		if (EnterButton != null)
		{
			EnterButton.InitButton(GoLogon, UseUIForceInit);
		}
		LoadSlider.value = 0;
		string username = core.Username;
		if (username != string.Empty)
		{
			InputNameLabel.text = username;
		}
		string password = core.Password;
		PassInput.value = password;
		TestButton = NL2DButtonUI.New(TestButton, null, TestButtonObject, "", UseUIForceInit);
		if (TestButton != null)
		{
			TestButton.InitButton(GoTest, UseUIForceInit);
		}
		// Every resolution button shares GoRes, which finds out which one was pressed by comparing
		// objects.
		ShowResButton = NL2DButtonUI.NewArr(ShowResButton, ShowBtn.Length);
		int num = 0;
		for (num = 0; num < ShowBtn.Length; num++)
		{
			ShowResButton[num] = NL2DButtonUI.New(ShowResButton[num], null, ShowBtn[num], "", UseUIForceInit);
			ShowResButton[num].InitButton(GoRes, UseUIForceInit);
		}
		DownButton = NL2DButtonUI.New(DownButton, null, DownButtonObject, "", UseUIForceInit);
		DownButton.InitButton(GoDownload, UseUIForceInit);
		CancelButton = NL2DButtonUI.New(CancelButton, null, CancelButtonObject, "", UseUIForceInit);
		CancelButton.InitButton(GoExit, UseUIForceInit);
		ForeShowLeftButton = NL2DButtonUI.New(ForeShowLeftButton, null, ForeShowLeftObject, "", UseUIForceInit);
		ForeShowLeftButton.InitButton(GoForeShowLeft, UseUIForceInit);
		ForeShowRightButton = NL2DButtonUI.New(ForeShowRightButton, null, ForeShowRightObject, "", UseUIForceInit);
		ForeShowRightButton.InitButton(GoForeShowRight, UseUIForceInit);
		ForeShowOnBackNum = 1;
		DownloadUI.SetActive(false);
		NameButton = NL2DButtonUI.New(NameButton, null, NameButtonObject, "", UseUIForceInit);
		NameButton.InitButton(ToSetName, UseUIForceInit);
		RandButton = NL2DButtonUI.New(RandButton, null, RandButtonObject, "", UseUIForceInit);
		RandButton.InitButton(ToRandName, UseUIForceInit);
		NameWindowObject.SetActive(false);
		GameObject gameObject = InputObject;
		// Only the inner and test modes take a typed name and password; the platform modes hide
		// these fields.
		bool showInput = LoginMode == GameLoginMode.LOGIN_INNER;
		if (!showInput)
		{
			showInput = LoginMode == GameLoginMode.LOGIN_TEST01;
		}
		gameObject.SetActive(showInput);
		core.LoginMode = LoginMode;
		// The integer Random.Range excludes its upper bound, so the tip index runs from 0 to
		// MaxForeShowTipNum-2; with the default of 5 that is 0..3.
		ForeShowID = UnityEngine.Random.Range(0, MaxForeShowIDNum);
		int id = UnityEngine.Random.Range(0, MaxForeShowTipNum - 1);
		SetForeInfo(id);
		if (UseStartParam && LoadServerUI != null)
		{
			LoadServerUI.gameObject.SetActive(false);
		}
		StartCoroutine_Auto(LoadInit());
	}

	/// <summary>
	/// Builds a package tag: a three-digit, zero-padded mode number followed by a mode suffix. A
	/// value of 7 gives "_c007", 42 gives "_c042" and 123 gives "_c123"; the inner mode then
	/// appends "_inner", and modes without a branch get no suffix.
	/// </summary>
	public virtual string GetIDStr(GameLoginMode id)
	{
		int num = (int)id;
		string text = "_c";
		if (num < 10)
		{
			text = text + "00" + num;
		}
		else
		{
			text = ((int)id < 100) ? (text + "0" + num) : (text + num);
		}
		if (id == GameLoginMode.LOGIN_INNER)
		{
			text += "_inner";
		}
		else if (id == GameLoginMode.LOGIN_9WEE)
		{
			text += "_wee";
		}
		else if (id == GameLoginMode.LOGIN_AYX)
		{
			text += "_ayx";
		}
		else if (id == GameLoginMode.LOGIN_DOWNJOY)
		{
			text += "_dl";
		}
		else if (id == GameLoginMode.LOGIN_TEST01)
		{
			text += "_t01";
		}
		return text;
	}

	public virtual void GoDownload(GameObject btn)
	{
		int num = (int)LoginMode;
		string str = GetIDStr((GameLoginMode)num);
		// For example, tag "_c007" gives VersionURL + "_c007.apk?ver=" + NewVersionID, which is
		// then opened outside the app.
		string value = Res.VersionURL + str + ".apk?ver=" + Res.NewVersionID;
		Application.OpenURL(value);
	}

	public virtual void GoExit(GameObject btn)
	{
		Application.Quit();
	}

	/// <summary>
	/// Hides the login buttons until ShowTestButton sees that both the server list and the
	/// resources are ready.
	/// </summary>
	public virtual IEnumerator LoadInit()
	{
		ButtonRootObject.SetActive(false);
		Res.ShowStat = false;
		if (!Res.UseAsset)
		{
			// Without asset bundles, Update never polls the asset state, so the resource block is
			// lifted here instead.
			OnRes = false;
		}
		yield return StartCoroutine(Res.PrepareAsset());
		if (Res.ToUpdate)
		{
			// When an update is needed, the flow stops on the download prompt, and no server list
			// or logon follows.
			DownloadUI.SetActive(true);
		}
		else
		{
			if (!UseStartParam)
			{
				LoadServerUI.PlayerServerData = core.ServerIDArr;
				yield return StartCoroutine(LoadServerUI.GetServerList());
			}
			else
			{
				yield return StartCoroutine(LoadServerUI.GetServerTime());
			}
			ShowTestButton();
			if (UseStartParam)
			{
				GoLogon(null);
			}
		}
	}

	/// <summary>
	/// Called both from here and from the resource poll, because either the server list or the
	/// resources can finish last.
	/// </summary>
	public virtual void ShowTestButton()
	{
		if (!UseStartParam && LoadServerUI.ListStat == 3 && ResLoaded)
		{
			ButtonRootObject.SetActive(true);
		}
	}

	public virtual void Update()
	{
		ForeShowUpdate();
		// Polls asset progress only while nothing else owns the status label, which means no scene
		// load and no request in flight.
		if (!ResLoaded && (bool)Res && Res.UseAsset && !OnLoad && !OnButtonRequest)
		{
			OnRes = Res.AssetStat < 1;
			string stat = Res.GetStat(false);
			if (stat == "ok")
			{
				ResLoaded = true;
				ShowTestButton();
			}
			StatLabel.text = "资源加载 ： " + stat;
			LoadSlider.value = Res.GetProcess();
		}
		if (OnLoad)
		{
			CheckLoad();
		}
		CheckModeLogin();
		// After LoadGame adopts the logic-mode UI manager, the loader's camera and listener are
		// switched off once the UI's own are enabled, so two AudioListeners are never active
		// together.
		if (!UIMgr || !UIMgr.UICamera || !Res || !Res.UseAsset || !Res.LoadLogicMode)
		{
			return;
		}
		if (UIMgr.UICamera.enabled && LoadCamera.enabled)
		{
			LoadCamera.enabled = false;
		}
		if (UIMgr.UIListener.enabled && LoadListener.enabled)
		{
			LoadListener.enabled = false;
		}
	}

	/// <summary>
	/// Pressing button 0 gives 337x600, button 1 gives 480x854 and button 2 gives 575x1024 (575.5
	/// truncated); a button not in ShowBtn is ignored.
	/// </summary>
	public virtual void GoRes(GameObject button)
	{
		float num = 575.5f;
		int num2 = 0;
		int num3 = -1;
		for (num2 = 0; num2 < ShowBtn.Length; num2++)
		{
			if (!(button != ShowBtn[num2]))
			{
				num3 = num2;
				break;
			}
		}
		if (num3 < 0)
		{
			return;
		}
		if (num3 == 0)
		{
			Screen.SetResolution(337, 600, false);
			ResStat = 0;
		}
		if (num3 == 1)
		{
			Screen.SetResolution(480, 854, false);
			ResStat = 1;
		}
		if (num3 == 2)
		{
			Screen.SetResolution((int)num, 1024, false);
			ResStat = 2;
		}
	}

	/// <summary>
	/// LoadGame sets OnLoad and Async in the same coroutine step, so Async is assigned before
	/// Update next calls this.
	/// </summary>
	public virtual void CheckLoad()
	{
		LoadSlider.value = Async.progress;
	}

	public virtual void DoLogon()
	{
		StartCoroutine_Auto(DoLogon(InputNameLabel.text, PassInput.value, 0));
	}

	/// <summary>
	/// Exits without a message while a request is running or resources are not ready. A param of 1
	/// or more is sent as a one-entry parameter array, which CheckNick uses after a nickname is
	/// accepted, and core.LastError of -1 means success.
	/// </summary>
	public virtual IEnumerator DoLogon(string user, string pass, int param)
	{
		if (OnRequest || OnRes || Res.UseAsset && !Res.AssetLoaded)
		{
			yield break;
		}
		OnButtonRequest = true;
		StatLabel.text = "请求中";
		OnRequest = true;
		string username = (OnProcName = user);
		string password = (OnProcPass = pass);
		core.Username = username;
		core.Password = password;
		core.ServerURL = url;
		Array paramArr = null;
		if (param >= 1)
		{
			paramArr = new Array();
			paramArr.push(param);
		}
		yield return StartCoroutine(core.RequestServer(@base.SERVER_METHOD_LOGON, paramArr, null));
		if (core.LastError == -1)
		{
			if (CheckCreate())
			{
				StatLabel.text = "已连接  游戏加载中";
				core.Preset = true;
				// The first entry of the game data is the user record; its first field becomes
				// core.InnerName before the server choice and info are saved.
				object inner = core.ServerDataGameArr[0];
				if (!(inner is Array))
				{
					inner = RuntimeServices.Coerce(inner, typeof(Array));
				}
				Array udata = (Array)inner;
				object inner2 = udata[0];
				if (!(inner2 is string))
				{
					inner2 = RuntimeServices.Coerce(inner2, typeof(string));
				}
				core.InnerName = (string)inner2;
				core.LoadInfo();
				if (!UseStartParam)
				{
					LoadServerUI.SaveServer();
				}
				core.SaveInfo();
				StartCoroutine_Auto(LoadGame());
			}
			else
			{
				ShowNameWindow();
			}
		}
		else
		{
			// With ServerDebug set, the server's status text is shown instead of the error code.
			StatLabel.text = (!ServerDebug) ? ("网络中断或用户名密码错误:" + core.LastError) : ("错误:" + core.ServerStatInfo);
		}
		OnRequest = false;
	}

	/// <summary>
	/// Without ForceNickSet this always passes. With it, field 24 of the first game-data record
	/// must be a non-empty string; null or "" returns false and leads to the name window.
	/// </summary>
	public virtual bool CheckCreate()
	{
		int result;
		if (!ForceNickSet)
		{
			result = 1;
		}
		else
		{
			Array array = core.ServerDataGameArr;
			object inner = array[0];
			if (!(inner is Array))
			{
				inner = RuntimeServices.Coerce(inner, typeof(Array));
			}
			Array array2 = (Array)inner;
			object inner2 = array2[24];
			if (!(inner2 is string))
			{
				inner2 = RuntimeServices.Coerce(inner2, typeof(string));
			}
			string text = (string)inner2;
			result = ((!(text == string.Empty) && !(text == null)) ? 1 : 0);
		}
		return result != 0;
	}

	public virtual void ShowNameWindow()
	{
		StatLabel.text = "账号创建";
		string randName = NRand.GetRandName();
		NameSetLabel.text = randName;
		NameWindowObject.SetActive(true);
	}

	/// <summary>
	/// A name that NCheck scores below 1 is refused locally, and no request is sent.
	/// </summary>
	public virtual void ToSetName(GameObject button)
	{
		string text = NameSetLabel.text;
		if (NCheck.CheckString(text) < 1)
		{
			StatLabel.text = "非许可命名";
		}
		else
		{
			StartCoroutine_Auto(CheckNick(text));
		}
	}

	public virtual void ToRandName(GameObject button)
	{
		print("to rand name");
		string randName = NRand.GetRandName();
		NameSetLabel.text = randName;
	}

	/// <summary>
	/// Sends [nick, 1] with the stored credentials. A reply needs at least three entries, and an
	/// entry 1 of 0 means the name was accepted; any other value is reported as a duplicate.
	/// </summary>
	public virtual IEnumerator CheckNick(string nick)
	{
		if (OnRequest || OnRes || Res.UseAsset && !Res.AssetLoaded)
		{
			yield break;
		}
		OnRequest = true;
		StatLabel.text = "请求中";
		OnButtonRequest = true;
		NickCheck = 0;
		string username = OnProcName;
		string password = OnProcPass;
		core.Username = username;
		core.Password = password;
		core.ServerURL = url;
		Array paramArr = new Array(new object[2] { nick, 1 });
		yield return StartCoroutine(core.RequestServer(@base.SERVER_METHOD_CHANGENICK, paramArr, null));
		if (core.LastError == -1)
		{
			Array rd = core.ServerDataGameArr;
			if (!RuntimeServices.EqualityOperator(rd, null) && rd.length >= 3)
			{
				int chk = RuntimeServices.UnboxInt32(rd[1]);
				if (chk == 0)
				{
					NickCheck = 1;
					StatLabel.text = "昵称设置成功";
					// OnRequest is cleared before the follow-up logon starts, because DoLogon
					// exits at once while it is set.
					OnRequest = false;
					NameWindowObject.SetActive(false);
					StartCoroutine_Auto(DoLogon(username, password, 1));
					yield break;
				}
				NickCheck = 2;
				StatLabel.text = "昵称重复:" + chk;
			}
			else
			{
				StatLabel.text = "昵称检查出错";
				NickCheck = -1;
			}
		}
		else
		{
			StatLabel.text = "网络中断或用户名密码错误";
			NickCheck = -1;
		}
		OnRequest = false;
	}

	/// <summary>
	/// Runs every frame but returns unless OnLogin is set. A result of "0" means still pending and
	/// polling goes on, "-1" ends the attempt quietly, and anything else goes to GetLoginData.
	/// </summary>
	public virtual void CheckModeLogin()
	{
		if (!OnLogin)
		{
			return;
		}
		string text = string.Empty;
		if (!UseStartParam)
		{
			if (LoginMode == GameLoginMode.LOGIN_9WEE)
			{
				AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
				text = androidJavaObject.Call<string>("CheckStat");
			}
			else if (LoginMode == GameLoginMode.LOGIN_AYX)
			{
				AndroidJavaClass androidJavaClass2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject androidJavaObject2 = androidJavaClass2.GetStatic<AndroidJavaObject>("currentActivity");
				text = androidJavaObject2.Call<string>("CheckStat");
			}
			else if (LoginMode == GameLoginMode.LOGIN_DOWNJOY)
			{
				text = DownJoyPlugin.GetInstance(serverid).CheckStat();
			}
		}
		// In start-parameter mode, the result built by GoLogon from the file stands in for the
		// activity's answer.
		if (UseStartParam && LoginMode == GameLoginMode.LOGIN_9WEE)
		{
			text = StartParam;
		}
		if (!(text == "0"))
		{
			if (text == "-1")
			{
				OnLogin = false;
			}
			else
			{
				GetLoginData(text);
			}
		}
	}

	/// <summary>
	/// Records the chosen server first. The inner mode validates the name and logs on directly. The
	/// test mode logs on with the name, an empty field and the MD5 of the password. The platform
	/// modes start their login and leave OnLogin set, so Update polls for the result.
	/// </summary>
	public virtual void GoLogon(GameObject button)
	{
		core.ServerID = LoadServerUI.PreDataNum;
		if (LoginMode == GameLoginMode.LOGIN_INNER)
		{
			string text = InputNameLabel.text;
			if (NCheck.CheckString(text) < 1)
			{
				print("name error");
				return;
			}
			DoLogon();
		}
		string str = "\"";
		if (LoginMode == GameLoginMode.LOGIN_INNER)
		{
			return;
		}
		// These are the same readiness checks as DoLogon, applied before OnLogin is set so that no
		// polling starts.
		if (OnRequest || OnRes || Res.UseAsset && !Res.AssetLoaded)
		{
			return;
		}
		try
		{
			OnLogin = true;
			// Marks resources as loaded so the resource poll in Update stops overwriting the login
			// status.
			ResLoaded = true;
			if (LoginMode == GameLoginMode.LOGIN_TEST01)
			{
				string text2 = InputNameLabel.text;
				if (NCheck.CheckString(text2) < 1)
				{
					print("name error");
					OnLogin = false;
					return;
				}
				string text3 = PassInput.value;
				string text4 = GameTool.Md5Sum(text3);
				string str2 = string.Empty;
				string text5 = "[" + str + text2 + str + "," + str + str2 + str + "," + str + text4 + str + "]";
				core.UseMd5Pass = false;
				OnLogin = false;
				StartCoroutine_Auto(DoLogon(text2, text5, 0));
			}
			if (!UseStartParam)
			{
				if (LoginMode == GameLoginMode.LOGIN_9WEE)
				{
					AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
					androidJavaObject.Call<string>("Login");
				}
				else if (LoginMode == GameLoginMode.LOGIN_AYX)
				{
					AndroidJavaClass androidJavaClass2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject androidJavaObject2 = androidJavaClass2.GetStatic<AndroidJavaObject>("currentActivity");
					androidJavaObject2.Call<string>("Login");
				}
				else if (LoginMode == GameLoginMode.LOGIN_DOWNJOY)
				{
					DownJoyPlugin.GetInstance(serverid).Login();
				}
			}
			if (UseStartParam && LoginMode == GameLoginMode.LOGIN_9WEE)
			{
				string text6 = Application.dataPath + "/../" + PCStartParamPath;
				StartParam = string.Empty;
				string text7 = ReadFile(text6, 1);
				// The first line must contain '?'; without it, array[1] throws and the catch below
				// reports the error.
				string[] array = text7.Split(new char[1] { '?' });
				string value = array[0];
				int num = 0;
				string text8 = string.Empty;
				string text9 = string.Empty;
				string text10 = string.Empty;
				string text11 = string.Empty;
				string[] array2 = array[1].Split(new char[1] { '&' });
				int num2 = 0;
				int length = array2.Length;
				for (num2 = 0; num2 < length; num2++)
				{
					string[] array3 = array2[num2].Split('=');
					if (array3.Length < 2)
					{
						continue;
					}
					if (array3[0] == "username")
					{
						text8 = array3[1];
						continue;
					}
					if (array3[0] == "time")
					{
						text9 = array3[1];
						continue;
					}
					if (array3[0] == "adult")
					{
						text10 = array3[1];
						continue;
					}
					if (array3[0] == "sign")
					{
						text11 = array3[1];
						continue;
					}
					if (array3[0] == "product_id")
					{
						continue;
					}
					if (array3[0] == "server_id")
					{
						// For example, "base?username=u&time=t&adult=1&sign=s&server_id=2005"
						// gives server 5 and StartParam [0, 0, "u","t","1","s"].
						num = UnityBuiltins.parseInt(array3[1]) % 1000;
					}
				}
				StartParam = "[0, 0, " + str + text8 + str + "," + str + text9 + str + "," + str + text10 + str + "," + str + text11 + str + "]";
				core.ServerID = num;
				SetUrl(value, num, false);
				print(string.Empty + StartParam);
				// The parameter file is removed once it has been used.
				System.IO.File.Delete(text6);
			}
		}
		catch (Exception ex)
		{
			OnLogin = false;
			StatLabel.text = "平台加载错误：" + ex.ToString();
		}
	}

	/// <summary>
	/// Does nothing while resources are blocked or a load is already running. In logic mode it only
	/// reveals the loaded objects and adopts the UI manager, with no scene change. Otherwise it
	/// keeps the music, Res and the named roots alive with DontDestroyOnLoad before loading
	/// LoadName asynchronously.
	/// </summary>
	public virtual IEnumerator LoadGame()
	{
		if (OnRes)
		{
			yield break;
		}
		if (OnLoad)
		{
			yield break;
		}
		if (Res.UseAsset && Res.LoadLogicMode)
		{
			Res.ShowObj(true);
			GameObject gameObject = GameObject.Find("Data Logic Root");
			// The adopted UI manager is what Update checks to hand over the camera and listener.
			UIMgr = gameObject.GetComponent<NL2DBaseUIManager>();
			UnityEngine.Object.Destroy(MusicObj);
			yield break;
		}
		OnLoad = true;
		InputContent.SetActive(false);
		ForeContent.SetActive(true);
		int rand = UnityEngine.Random.Range(0, MaxForeShowTipNum - 1);
		SetForeInfo(rand);
		TestID = rand;
		if ((bool)MusicObj)
		{
			UnityEngine.Object.DontDestroyOnLoad(MusicObj);
		}
		if ((bool)Res && Res.UseAsset)
		{
			UnityEngine.Object.DontDestroyOnLoad(Res.gameObject);
			Res.ShowObj(true);
			GameObject infoRoot = GameObject.Find("Info");
			if ((bool)infoRoot)
			{
				UnityEngine.Object.DontDestroyOnLoad(infoRoot);
			}
			GameObject baseRoot = GameObject.Find("base");
			if ((bool)baseRoot)
			{
				UnityEngine.Object.DontDestroyOnLoad(baseRoot);
			}
			GameObject audioRoot = GameObject.Find("Audio");
			if ((bool)audioRoot)
			{
				UnityEngine.Object.DontDestroyOnLoad(audioRoot);
			}
			GameObject uiRoot = GameObject.Find("Game UI");
			if ((bool)uiRoot)
			{
				UnityEngine.Object.DontDestroyOnLoad(uiRoot);
			}
		}
		Async = Application.LoadLevelAsync(LoadName);
		yield return Async;
	}

	public virtual void GoTest(GameObject button)
	{
		TestID = UnityEngine.Random.Range(0, MaxForeShowTipNum - 1);
		if (TestID >= 0)
		{
			ForeShow.SetActive(true);
			SetForeInfo(TestID);
			return;
		}
		InputContent.SetActive(true);
		ForeShow.SetActive(false);
		if (TestID == -2)
		{
			TestButton.SetSelected(false);
		}
		else
		{
			TestButton.SetSelected(true);
		}
	}

	/// <summary>
	/// Shows the tip panel while loading or while assets are unfinished, and the middle panel
	/// otherwise; it checks activeSelf so the panels are toggled only on a change.
	/// </summary>
	public virtual void ForeShowUpdate()
	{
		bool flag = true;
		CheckForeShowBack();
		if (OnLoad || ((bool)Res && !Res.AssetLoaded))
		{
			if (!ForeShow.activeSelf)
			{
				ForeShow.SetActive(true);
				MidShow.SetActive(false);
			}
		}
		else if (ForeShow.activeSelf == flag)
		{
			ForeShow.SetActive(false);
			MidShow.SetActive(true);
		}
	}

	/// <summary>
	/// Needs exactly three cards. Each card's slot is its index minus ForeShowOnBackNum, wrapped
	/// into -1..1, with target x = 220*slot and scale = 1 - 0.2*|slot|. With ForeShowOnBackNum at
	/// 0, card 2 gets slot -1, so x -220 and scale 0.8.
	/// </summary>
	public virtual void CheckForeShowBack()
	{
		bool flag = true;
		int num = 0;
		if (ForeShowBackObject.Length != 3)
		{
			return;
		}
		for (num = 0; num < 3; num++)
		{
			int num2 = num - ForeShowOnBackNum;
			if (num2 > 1)
			{
				num2 = -1;
			}
			if (num2 < -1)
			{
				num2 = 1;
			}
			int num3 = 220 * num2;
			float num4 = 1f - Mathf.Abs(num2) * 0.2f;
			Vector3 localPosition = ForeShowBackObject[num].transform.localPosition;
			// Snapping within one step stops a card from overshooting and jittering around its
			// target.
			if (Mathf.Abs(localPosition.x - num3) <= ForeShowXChange)
			{
				localPosition.x = num3;
				if (!HeadTex.gameObject.activeSelf)
				{
					HeadTex.gameObject.SetActive(true);
					HeadInfoLabel.gameObject.SetActive(true);
					HeadLabel.gameObject.SetActive(true);
				}
			}
			else
			{
				localPosition.x = (localPosition.x <= num3) ? (localPosition.x + ForeShowXChange) : (localPosition.x - ForeShowXChange);
				// The head texts are hidden while a card slides and shown again when it snaps.
				if (HeadTex.gameObject.activeSelf == flag)
				{
					HeadTex.gameObject.SetActive(false);
					HeadInfoLabel.gameObject.SetActive(false);
					HeadLabel.gameObject.SetActive(false);
				}
			}
			ForeShowBackObject[num].transform.localPosition = localPosition;
			Vector3 localScale = ForeShowBackObject[num].transform.localScale;
			if (Mathf.Abs(localScale.x - num4) <= ForeShowScaleChange)
			{
				localScale.x = num4;
			}
			else
			{
				localScale.x = (localScale.x <= num4) ? (localScale.x + ForeShowScaleChange) : (localScale.x - ForeShowScaleChange);
			}
			localScale.y = localScale.x;
			ForeShowBackObject[num].transform.localScale = localScale;
		}
	}

	/// <summary>
	/// Rotates the carousel one place and wraps both indices. A card whose target lies more than
	/// 300 from where it is now (for example +220 to -220, a distance of 440) has to cross the
	/// others, so it is drawn at depth 9, behind them.
	/// </summary>
	public virtual void GoForeShowLeft(GameObject button)
	{
		ForeShowOnBackNum--;
		if (ForeShowOnBackNum < 0)
		{
			ForeShowOnBackNum = 2;
		}
		ForeShowID--;
		if (ForeShowID < 0)
		{
			ForeShowID = MaxForeShowIDNum - 1;
		}
		int num = 0;
		for (num = 0; num < 3; num++)
		{
			int num2 = num - ForeShowOnBackNum;
			if (num2 > 1)
			{
				num2 = -1;
			}
			if (num2 < -1)
			{
				num2 = 1;
			}
			int num3 = 220 * num2;
			int num4 = (int)ForeShowBackObject[num].transform.localPosition.x;
			if (Mathf.Abs(num3 - num4) > 300)
			{
				ForeShowBackTex[num].depth = 9;
			}
			else
			{
				ForeShowBackTex[num].depth = 10;
			}
		}
		HeadTex.gameObject.SetActive(false);
		HeadInfoLabel.gameObject.SetActive(false);
		HeadLabel.gameObject.SetActive(false);
		int id = UnityEngine.Random.Range(0, MaxForeShowTipNum - 1);
		SetForeInfo(id);
	}

	/// <summary>
	/// The mirror of GoForeShowLeft, stepping both indices up with wrap-around.
	/// </summary>
	public virtual void GoForeShowRight(GameObject button)
	{
		ForeShowOnBackNum++;
		if (ForeShowOnBackNum > 2)
		{
			ForeShowOnBackNum = 0;
		}
		ForeShowID++;
		if (ForeShowID >= MaxForeShowIDNum)
		{
			ForeShowID = 0;
		}
		int num = 0;
		for (num = 0; num < 3; num++)
		{
			int num2 = num - ForeShowOnBackNum;
			if (num2 > 1)
			{
				num2 = -1;
			}
			if (num2 < -1)
			{
				num2 = 1;
			}
			int num3 = 220 * num2;
			int num4 = (int)ForeShowBackObject[num].transform.localPosition.x;
			if (Mathf.Abs(num3 - num4) > 300)
			{
				ForeShowBackTex[num].depth = 9;
			}
			else
			{
				ForeShowBackTex[num].depth = 10;
			}
		}
		HeadTex.gameObject.SetActive(false);
		HeadInfoLabel.gameObject.SetActive(false);
		HeadLabel.gameObject.SetActive(false);
		int id = UnityEngine.Random.Range(0, MaxForeShowTipNum - 1);
		SetForeInfo(id);
	}

	public virtual void SetForeShow()
	{
	}

	/// <summary>
	/// The id must be a valid index into Content of the entry at ForeShowID; the picture comes from
	/// InfoPic at that entry's HeadID.
	/// </summary>
	public virtual void SetForeInfo(int id)
	{
		LoadShowContent loadShowContent = ShowInfo.LoadShowContentArr[ForeShowID];
		HeadLabel.text = string.Empty + loadShowContent.Name;
		HeadInfoLabel.text = string.Empty + loadShowContent.Content[id];
		HeadTex.mainTexture = (Texture)ShowInfo.InfoPic[loadShowContent.HeadID];
		HeadTex.MakePixelPerfect();
	}

	public virtual void SetUrl(string inurl, int servid, bool debug)
	{
		serverid = servid;
		ServerDebug = debug;
		int num = (int)LoginMode;
		// For example, a mode value of 3 gives inurl + "?channel=3".
		url = inurl + "?channel=" + num;
		print("url : " + url);
		ShowTestButton();
	}

	/// <summary>
	/// The line number counts from 1; 0 returns an empty string, and the whole file is read either
	/// way.
	/// </summary>
	public virtual string ReadFile(string filename, int lines)
	{
		string[] array = System.IO.File.ReadAllLines(filename);
		return (lines != 0) ? array[lines - 1] : string.Empty;
	}
}
