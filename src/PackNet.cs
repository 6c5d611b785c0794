using System.Collections;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The player's requests to the game server, on "data": each goes through core.RequestServer and leaves its
/// status for GetPackStat and its reply data in LastDataArr. OnRequest is set while one is pending.
/// </summary>
[System.Serializable]
public class PackNet : MonoBehaviour
{
	/// <summary>The player record, laid out as PlayerDataEnum.</summary>
	[System.NonSerialized]
	public Array PersonDataArr;
	[System.NonSerialized]
	public Array LastDataArr;
	[System.NonSerialized]
	public bool OnRequest;
	[System.NonSerialized]
	public PackStatEnum PackStat;
	[System.NonSerialized]
	public NL2DBaseUIManager UIManager;

	/// <summary>The status of the last request; clear sets it back to none once read.</summary>
	public PackStatEnum GetPackStat(bool clear)
	{
		PackStatEnum stat = PackStat;
		if (clear)
			PackStat = PackStatEnum.PACK_STAT_NONE;
		return stat;
	}

	IEnumerator DoRequest(int method, Array paramArr)
	{
		OnRequest = true;
		PackStat = PackStatEnum.PACK_STAT_REQUEST;
		yield return StartCoroutine(core.RequestServer(method, paramArr, null));
		LastDataArr = core.ServerDataGameArr;
		PackStat = (core.LastError == -1) ? PackStatEnum.PACK_STAT_SUCCESS : PackStatEnum.PACK_STAT_ERROR;
		OnRequest = false;
	}

	/// <summary>
	/// Logs on again in the session that core holds, to refresh the player record, and shows it in the top bar.
	/// </summary>
	public IEnumerator DoRequestLogon(string username, string password)
	{
		yield return StartCoroutine(DoRequest(@base.SERVER_METHOD_LOGON, null));
		if (PackStat != PackStatEnum.PACK_STAT_SUCCESS)
			yield break;
		PersonDataArr = LastDataArr[0] as Array;
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<NL2DBaseUIManager>();
		UIManager.TopUI.SetPlayerData(PersonDataArr);
	}

	/// <summary>Redeems a CD key; the reply's first value is 0 or more when the gift was given.</summary>
	public IEnumerator DoCheckCDKey(string cdkey)
	{
		yield return StartCoroutine(DoRequest(@base.SERVER_METHOD_CHECKCDKEY, new Array(cdkey)));
	}
}
