using System;
using System.Collections;
using LitJson;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The login scene's server list: reads it from ListURL (the JSON array [time, [[id, name, url, debug], ...]]),
/// picks the player's last server when it is listed (else the first) and hands it to the login scene's SetUrl.
/// ListStat: 1 reading, 3 ready, -1 no list.
/// </summary>
public class ServerUI : MonoBehaviour
{
	public string ListURL;
	public load Loader;

	public int ListStat;
	public int PreDataNum = -1;
	public Array PlayerServerData = new Array();
	public Array ServerList = new Array();
	public int ServerTime;

	public IEnumerator GetServerList()
	{
		ListStat = 1;
		WWW www = new WWW(ListURL);
		yield return www;
		Array reply = ReadList(www);
		if (reply == null) {
			ListStat = -1;
			yield break;
		}
		ServerList = (Array)reply[1];
		Array chosen = null;
		foreach (Array server in ServerList) {
			if (chosen == null || (PlayerServerData.length > 0 && (int)server[0] == (int)PlayerServerData[0]))
				chosen = server;
		}
		if (chosen == null) {
			ListStat = -1;
			yield break;
		}
		PreDataNum = (int)chosen[0];
		ListStat = 3;
		Loader.SetUrl((string)chosen[2], PreDataNum, (int)chosen[3] != 0);
	}

	public IEnumerator GetServerTime()
	{
		WWW www = new WWW(ListURL);
		yield return www;
		ReadList(www);
	}

	/// <summary>Puts the chosen server first in the player's servers, which core saves.</summary>
	public void SaveServer()
	{
		Array arr = new Array();
		arr.push(PreDataNum);
		foreach (object id in PlayerServerData) {
			if ((int)id != PreDataNum)
				arr.push(id);
		}
		PlayerServerData = arr;
		core.ServerIDArr = arr;
	}

	Array ReadList(WWW www)
	{
		if (!string.IsNullOrEmpty(www.error))
			return null;
		Array reply = null;
		try {
			reply = core.ProcessJsonToArray(JsonMapper.ToObject(www.text));
		}
		catch (Exception) {
		}
		if (reply == null || reply.length < 2 || !(reply[1] is Array))
			return null;
		ServerTime = (int)reply[0];
		return reply;
	}
}
