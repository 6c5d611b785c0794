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
	/// <summary>
	/// The player's map save: [stat, cond, -, -, -, take], stat = [-, map, node, active 1, active 2] (the node the last
	/// one cleared), cond the run's values, take = [sigil queue, node conditions, -, -, -, replay start queue, replay
	/// steps, spell slots (type, level)].
	/// </summary>
	[System.NonSerialized]
	public Array SaveArr;
	/// <summary>The reply of the last story action (its first value -1 when refused), and of the last story command.</summary>
	[System.NonSerialized]
	public Array StorySetArr;
	[System.NonSerialized]
	public Array SaveCmdStat;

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

	/// <summary>Takes the player record, the map save and the packs from a reply [record, cards, skills, leadership, save, records].</summary>
	void SetPackReply()
	{
		PersonDataArr = LastDataArr[0] as Array;
		SaveArr = LastDataArr[4] as Array;
		GetComponent<PackData>().SetPackData(LastDataArr);
	}

	/// <summary>A request whose reply is [record, cards, skills, leadership, save, records]: on success the packs are taken from it.</summary>
	IEnumerator DoPackRequest(int method, Array paramArr)
	{
		yield return StartCoroutine(DoRequest(method, paramArr));
		if (PackStat == PackStatEnum.PACK_STAT_SUCCESS)
			SetPackReply();
	}

	/// <summary>Raises a card's quality (subid -1) or its extra track subid (0..5) by one step (type 0) or up to ten (type 10).</summary>
	public IEnumerator DoCardQualityUp(int type, int cardnum, int cardid, int subid)
	{
		return DoPackRequest(@base.SERVER_METHOD_QUALITYUPCARD, new Array(type, cardnum, cardid, subid));
	}

	/// <summary>Puts card cardnum (id cardid) into battle slot pos (1..6); a card that held the slot leaves it.</summary>
	public IEnumerator DoChangePosCard(int pos, int cardnum, int cardid)
	{
		return DoPackRequest(@base.SERVER_METHOD_CHANGEPOSCARD, new Array(pos, cardnum, cardid));
	}

	/// <summary>
	/// Moves skill skillnum (id skillid) from card oldcardnum's slot pos onto card cardnum (id cardid), or takes it off
	/// with card -1; newskillnum and newskillid name the skill for the freed slot, -1 for none.
	/// </summary>
	public IEnumerator DoChangeSkillEquip(int skillnum, int cardnum, int oldcardnum, int pos, int newskillnum, int skillid, int cardid, int newskillid)
	{
		return DoPackRequest(@base.SERVER_METHOD_CHANGEPOSSKILL, new Array(skillnum, cardnum, oldcardnum, pos, newskillnum, skillid, cardid, newskillid));
	}

	/// <summary>Sets a skill's protect flag (type 11) or clears it (type 10).</summary>
	public IEnumerator DoCardProtect(int cnum, int ctype, int cid)
	{
		return DoPackRequest(@base.SERVER_METHOD_CARDPROTECT, new Array(cnum, ctype, cid));
	}

	/// <summary>
	/// Logs on again with the given name and password, to refresh the player record, and shows it in the top bar.
	/// </summary>
	public IEnumerator DoRequestLogon(string username, string password)
	{
		core.Username = username;
		core.Password = password;
		yield return StartCoroutine(DoRequest(@base.SERVER_METHOD_LOGON, null));
		if (PackStat != PackStatEnum.PACK_STAT_SUCCESS)
			yield break;
		SetPackReply();
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<NL2DBaseUIManager>();
		UIManager.TopUI.SetPlayerData(PersonDataArr);
	}

	/// <summary>Redeems a CD key; the reply's first value is 0 or more when the gift was given.</summary>
	public IEnumerator DoCheckCDKey(string cdkey)
	{
		yield return StartCoroutine(DoRequest(@base.SERVER_METHOD_CHECKCDKEY, new Array(cdkey)));
	}

	/// <summary>STORYSET: a story action (mid, sid, param) on the saved run; the reply is [StorySetArr, SaveArr].</summary>
	public IEnumerator DoStorySet(int mid, int sid, int param)
	{
		yield return StartCoroutine(DoRequest(@base.SERVER_METHOD_STORYSET, new Array(mid, sid, param)));
		if (PackStat != PackStatEnum.PACK_STAT_SUCCESS)
			yield break;
		StorySetArr = LastDataArr[0] as Array;
		SaveArr = LastDataArr[1] as Array;
	}

	/// <summary>
	/// STORY: a fight on map mapid towards node nodeid (sweep: a sweep; film: with the fight's film), or with node -1
	/// the map's reset; the reply is [SaveCmdStat, SaveArr].
	/// </summary>
	public IEnumerator DoStoryFight(int nodeid, int mapid, bool sweep, bool film)
	{
		yield return StartCoroutine(DoRequest(@base.SERVER_METHOD_STORY, new Array(nodeid, mapid, sweep ? 1 : 0, film ? 1 : 0)));
		if (PackStat != PackStatEnum.PACK_STAT_SUCCESS)
			yield break;
		SaveCmdStat = LastDataArr[0] as Array;
		SaveArr = LastDataArr[1] as Array;
	}
}
