using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The client's login state and its one request routine to the game server.
/// A request is a GET of ServerURL with cmd, user, pass, server and param (a JSON array); the reply is the
/// JSON array [code, info, data], code -1 meaning ok.
/// </summary>
public static class core
{
	public static string Username = string.Empty;
	public static string Password = string.Empty;
	public static string ServerURL = string.Empty;
	public static int ServerID;
	public static Array ServerIDArr = new Array();
	public static GameLoginMode LoginMode;
	public static string InnerName = string.Empty;
	public static bool Preset;
	public static bool UseMd5Pass = true;
	public static bool UseAllPass;
	public static bool UseUIForceInit;
	public static bool PrintInfo;

	public static int LastError;
	public static string ServerStatInfo = string.Empty;
	public static Array ServerDataGameArr;

	/// <summary>Reads the last name, password and server ids kept by SaveInfo, where none is set yet.</summary>
	public static void LoadInfo()
	{
		if (Username == string.Empty)
			Username = PlayerPrefs.GetString("Username");
		if (Password == string.Empty)
			Password = PlayerPrefs.GetString("Password");
		if (ServerIDArr.length == 0) {
			foreach (string id in PlayerPrefs.GetString("ServerIDArr").Split(',', StringSplitOptions.RemoveEmptyEntries))
				ServerIDArr.push(int.Parse(id));
		}
	}

	public static void SaveInfo()
	{
		PlayerPrefs.SetString("Username", Username);
		PlayerPrefs.SetString("Password", Password);
		PlayerPrefs.SetString("ServerIDArr", ServerIDArr.ToString());
		PlayerPrefs.Save();
	}

	public static Array ProcessJsonToArray(JsonData jsonData)
	{
		return ResManager.ProcessJsonToArray(jsonData);
	}

	public static IEnumerator RequestServer(int method, Array paramArr, object info)
	{
		string pass = UseMd5Pass ? GameTool.Md5Sum(Password) : Password;
		string param = JsonMapper.ToJson(ToList(paramArr ?? new Array()));
		string url = ServerURL + (ServerURL.Contains("?") ? "&" : "?") + "cmd=" + method
			+ "&user=" + Uri.EscapeDataString(Username) + "&pass=" + Uri.EscapeDataString(pass)
			+ "&server=" + ServerID + "&param=" + Uri.EscapeDataString(param);
		if (PrintInfo)
			MonoBehaviour.print("request : " + url);
		WWW www = new WWW(url);
		yield return www;
		ServerDataGameArr = null;
		if (!string.IsNullOrEmpty(www.error)) {
			LastError = -100;
			ServerStatInfo = www.error;
			yield break;
		}
		if (PrintInfo)
			MonoBehaviour.print("reply : " + www.text);
		Array reply = null;
		try {
			reply = ProcessJsonToArray(JsonMapper.ToObject(www.text));
		}
		catch (Exception) {
		}
		if (reply == null || reply.length < 3) {
			LastError = -101;
			ServerStatInfo = www.text;
			yield break;
		}
		LastError = (int)reply[0];
		ServerStatInfo = (string)reply[1];
		ServerDataGameArr = reply[2] as Array;
	}

	static List<object> ToList(Array arr)
	{
		List<object> list = new List<object>();
		foreach (object o in arr)
			list.Add((o is Array) ? ToList((Array)o) : o);
		return list;
	}
}
