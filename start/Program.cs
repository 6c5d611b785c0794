// The start: does Unity's part for the login scene. It builds the scene's objects, wires load's inspector fields,
// starts the stand-in server and points every URL at it, then runs frames and plays the login as a player:
// types the name and password, presses Enter, presses the name button when the name window opens (and Down, then
// Cancel, when the download window opens). It prints each new status text and stops when the game scene starts
// loading or the login has failed.
//
//   dotnet run --project start -- MODE [NAME [PASSWORD]] [--update N] [--tips]
//   MODE: inner, test01 (NAME and PASSWORD typed in), 9wee, ayx, downjoy (NAME is the user that the platform
//   signs in; none: the player cancels), 9wee-param (the web launcher's Game.ini names NAME);
//   --update N: the update server offers version N (above the client's 1000: the download window opens);
//   --tips: first turns the tip ring right and left and presses the three window-size buttons.
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Stubs;
using UnityEngine;

/// <summary>
/// Main copies the files folder next to the program into a fresh temp folder and builds the scene
/// with Make. It fills load's fields and fixes the platform's sign-in user and key, all before any
/// frame runs. It then gives Host.RunUntil one callback, which runs before each of up to 3000
/// frames and keeps its progress in the flags pressed, named, down and tipsDone, so each player
/// action happens once. The exit code is 0 only when the level named by LoadName has been loaded.
/// </summary>
static class Program
{
	/// <summary>
	/// Walks the path one name at a time, finding the first name in the scene and each later one
	/// among the previous object's children, and creating whatever is missing. Existing objects are
	/// reused, so both Password calls below share one object, which gets a UIInput and a UILabel.
	/// Components are added on every call, even when the object already has one.
	/// </summary>
	static GameObject Make(string path, params Type[] components)
	{
		GameObject obj = null;
		foreach (string part in path.Split('/')) {
			GameObject child = obj == null ? GameObject.Find(part) : obj.transform.Find(part)?.gameObject;
			if (child == null) {
				child = new GameObject(part);
				if (obj != null)
					child.transform.parent = obj.transform;
			}
			obj = child;
		}
		foreach (Type type in components)
			obj.AddComponent(type);
		return obj;
	}

	/// <summary>
	/// GetComponent gives the first live T, so where the object already had a T, that earlier one
	/// is returned, not the one just added.
	/// </summary>
	static T Make<T>(string path) where T : Component => (T)Make(path, typeof(T)).GetComponent(typeof(T));

	/// <summary>
	/// Get adds a listener when the object has none; if nothing has set onClick, the click does
	/// nothing.
	/// </summary>
	static void Click(GameObject button) => UIEventListener.Get(button).onClick?.Invoke(button);

	static void CopyDir(string from, string to)
	{
		Directory.CreateDirectory(to);
		foreach (string f in Directory.GetFiles(from))
			File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
		foreach (string d in Directory.GetDirectories(from))
			CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
	}

	static int Main(string[] args)
	{
		// For the args 9wee bob --update 1001 --tips, at is 2 and update is 1001; without
		// --update, update stays 0 and the version file is left alone.
		int at = Array.IndexOf(args, "--update"), update = at < 0 ? 0 : int.Parse(args[at + 1]);
		// Drops every --flag and the number after --update, so the same args leave just 9wee and
		// bob as mode and name.
		string[] words = args.Where((a, i) => !a.StartsWith("--") && (at < 0 || i != at + 1)).ToArray();
		string mode = words.Length > 0 ? words[0] : "inner", name = words.Length > 1 ? words[1] : string.Empty, pass = words.Length > 2 ? words[2] : string.Empty;
		string temp = Path.Combine(Path.GetTempPath(), "card-game-start-" + Guid.NewGuid().ToString("N"));
		CopyDir(Path.Combine(AppContext.BaseDirectory, "files"), Path.Combine(temp, "files"));
		Application.dataPath = Path.Combine(temp, "Data");
		var server = new StubServer(Path.Combine(temp, "files"));
		// Only the first row of the update server's JSON version table is replaced, by ver, N and
		// the server's down/ folder; the other rows stay as they are.
		if (update > 0) {
			string file = Path.Combine(server.Root, "update", "version.txt");
			JsonArray rows = JsonNode.Parse(File.ReadAllText(file)).AsArray();
			rows[0] = new JsonArray("ver", update, server.Url + "down/");
			File.WriteAllText(file, rows.ToJsonString());
		}

		var res = Make<ResManager>("ResMgr");
		res.WWWURL = server.UpdateUrl;
		res.NewsURL = server.UpdateUrl + "news.txt";
		res.NoticeWebURL = server.UpdateUrl + "notice.txt";
		res.UseAsset = true;
		res.LoadToInit = true;
		res.ResSet = new ResUseSet { b_1 = true, i_1 = true, a_1 = true, e_1 = true };
		Make("Music");

		var ld = Make<load>("Load");
		ld.Res = res;
		ld.url = server.GameUrl;
		ld.ForceNickSet = true;
		ld.LoginMode = mode switch {
			"test01" => GameLoginMode.LOGIN_TEST01, "9wee" or "9wee-param" => GameLoginMode.LOGIN_9WEE,
			"ayx" => GameLoginMode.LOGIN_AYX, "downjoy" => GameLoginMode.LOGIN_DOWNJOY, _ => GameLoginMode.LOGIN_INNER };
		ld.UseStartParam = mode == "9wee-param";
		ld.LoadCamera = Make<Camera>("Load/Camera");
		ld.LoadListener = (AudioListener)ld.LoadCamera.gameObject.AddComponent(typeof(AudioListener));
		ld.InputContent = Make("Load/Input");
		ld.InputObject = Make("Load/Input/Box");
		ld.InputNameLabel = Make<UILabel>("Load/Input/Box/Name");
		ld.PassInput = Make<UIInput>("Load/Input/Box/Password");
		ld.InputPasswordLabel = Make<UILabel>("Load/Input/Box/Password");
		ld.ButtonRootObject = Make("Load/Input/Enter", typeof(UIButton));
		ld.StatLabel = Make<UILabel>("Load/Stat");
		ld.LoadSlider = Make<UISlider>("Load/Slider");
		ld.DownloadUI = Make("Load/Download");
		ld.DownInfoLabel = Make<UILabel>("Load/Download/Info");
		ld.DownButtonObject = Make("Load/Download/Down", typeof(UIButton));
		ld.CancelButtonObject = Make("Load/Download/Cancel", typeof(UIButton));
		ld.ForeContent = Make("Load/Show");
		ld.ForeShow = Make("Load/Show/Fore");
		ld.MidShow = Make("Load/Show/Mid");
		ld.HeadLabel = Make<UILabel>("Load/Show/Fore/Head");
		ld.HeadTex = Make<UITexture>("Load/Show/Fore/HeadTex");
		ld.HeadInfoLabel = Make<UILabel>("Load/Show/Fore/HeadInfo");
		ld.ForeShowBackTex = Enumerable.Range(0, 3).Select(i => Make<UITexture>("Load/Show/Fore/Back" + i)).ToArray();
		ld.ForeShowBackObject = ld.ForeShowBackTex.Select(t => t.gameObject).ToArray();
		ld.ForeShowLeftObject = Make("Load/Show/Fore/Left", typeof(UIButton));
		ld.ForeShowRightObject = Make("Load/Show/Fore/Right", typeof(UIButton));
		ld.TestButtonObject = Make("Load/Show/Test", typeof(UIButton), typeof(UIToggle));
		ld.ShowBtn = new[] { "Small", "Middle", "Large" }.Select(s => Make("Load/Size/" + s, typeof(UIButton))).ToArray();
		ld.NameWindowObject = Make("Load/NameWindow");
		ld.NameSetLabel = Make<UILabel>("Load/NameWindow/Name");
		ld.NameButtonObject = Make("Load/NameWindow/OK", typeof(UIButton));
		ld.RandButtonObject = Make("Load/NameWindow/Rand", typeof(UIButton));
		ld.MusicObj = GameObject.Find("Music");
		ld.MaxForeShowIDNum = 3;
		ld.MaxForeShowTipNum = 5;
		ld.ShowInfo = new LoadShowInfo {
			InfoPic = new Texture[] { new Texture2D(128, 128), new Texture2D(128, 128) },
			LoadShowContentArr = new[] {
				new LoadShowContent { Name = "卡牌", HeadID = 0, Content = new[] { "卡牌可以升级", "品质越高越强", "技能可以熔炼", "六张卡牌上阵" } },
				new LoadShowContent { Name = "关卡", HeadID = 1, Content = new[] { "通关得到奖励", "行动力会恢复", "精英关卡更难", "地图逐步开放" } },
				new LoadShowContent { Name = "好友", HeadID = 0, Content = new[] { "好友可以助战", "友情值换礼物", "每天可加好友", "最近好友可见" } },
			},
		};
		ld.NCheck = Make<NameCheck>("Load");
		ld.NCheck.MaxLength = 8;
		ld.NRand = Make<NameRandom>("Load");
		ld.NRand.FirstNames = new[] { "青", "赤", "白", "玄", "金" };
		ld.NRand.LastNames = new[] { "龙", "虎", "狼", "鹰", "豹" };
		ld.LoadServerUI = Make<ServerUI>("Load/Servers");
		ld.LoadServerUI.ListURL = server.ListUrl;
		ld.LoadServerUI.Loader = ld;

		// The platform sign-in stub signs its replies with this same key, and the web launcher's
		// sign below uses it too.
		SignIn.Key = (string)server.Seed["signKey"];
		// With no name, SignIn.User stays null and the platform's sign-in answers -1, the
		// cancelled case.
		if (name != string.Empty)
			SignIn.User = name;
		if (ld.UseStartParam) {
			// The sign is built from name, time, "1" and the key, in the same order the platform
			// stub's SignIn.Data uses with adult 1.
			string time = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
			File.WriteAllText(Path.Combine(temp, ld.PCStartParamPath), server.GameUrl + "?username=" + name + "&time=" + time + "&adult=1&sign="
				+ GameTool.Md5Sum(name + time + "1" + SignIn.Key) + "&product_id=1&server_id=12005");
		}

		string shown = string.Empty;
		bool pressed = false, named = false, down = false, tipsDone = !args.Contains("--tips");
		// RunUntil calls this before each frame and once after the last, and true stops it; the
		// status is printed first, so even the ending call shows a change.
		bool ended = Host.RunUntil(() => {
			if (ld.StatLabel.text != shown)
				Console.WriteLine("status: " + (shown = ld.StatLabel.text));
			if (Application.loadedLevelName == ld.LoadName)
				return true;
			// Before the first frame no Start has run, so nothing is pressed yet.
			if (Host.frameCount == 0)
				return false;
			if (ld.DownloadUI.activeSelf && !down) {
				Console.WriteLine("download window: version " + res.NewVersionID);
				Click(ld.DownButtonObject);
				Click(ld.CancelButtonObject);
				// The assignment yields true, so the run stops at once and the result line reports
				// quit.
				return down = true;
			}
			if (!tipsDone && ld.ButtonRootObject.activeInHierarchy) {
				foreach (GameObject button in new[] { ld.ForeShowRightObject, ld.ForeShowLeftObject }) {
					Click(button);
					// Thirty frames run inside this one callback, which is 0.6 seconds of
					// Time.time at 0.02 seconds a frame, and they do not count toward the 3000.
					for (int i = 0; i < 30; i++)
						Host.Frame();
					Console.WriteLine("tip: " + ld.HeadLabel.text + " " + ld.HeadInfoLabel.text + " | cards x@scale "
						+ string.Join(" ", ld.ForeShowBackObject.Select(o => o.transform.localPosition.x + "@" + o.transform.localScale.x)));
				}
				foreach (GameObject button in ld.ShowBtn)
					Click(button);
				tipsDone = true;
			}
			if (!pressed) {
				// With a start parameter nothing is typed: the press counts as done once load has
				// begun logging in or sending a request by itself.
				if (ld.UseStartParam)
					pressed = ld.OnLogin || ld.OnRequest;
				else if (ld.ButtonRootObject.activeInHierarchy) {
					ld.InputNameLabel.text = name;
					ld.PassInput.value = pass;
					Click(ld.ButtonRootObject);
					pressed = true;
				}
				return false;
			}
			// Waits for any request in flight to finish before pressing OK, once.
			if (ld.NameWindowObject.activeSelf && !named && !ld.OnRequest) {
				Console.WriteLine("name window: " + ld.NameSetLabel.text);
				Click(ld.NameButtonObject);
				named = true;
				return false;
			}
			// With nothing in progress and the game scene not loading, the run ends, and this is
			// reported as a failed login.
			return !ld.OnLogin && !ld.OnRequest && !ld.OnLoad;
		}, 3000);
		bool loading = Application.loadedLevelName == ld.LoadName;
		// Loading wins over quit, and quit over failure; the last text appears only when the
		// callback never returned true within the frame limit.
		Console.WriteLine(loading ? "game scene loading: " + ld.LoadName : down ? "quit" : ended ? "login failed" : "no end after 3000 frames");
		server.Dispose();
		try { Directory.Delete(temp, true); } catch (IOException) { }
		return loading ? 0 : 1;
	}
}
