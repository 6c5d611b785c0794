using System.Collections;
using UnityEngine;

/// <summary>
/// The waiting screen shown while the game waits on the server: stat 0 is no wait (closed).
/// </summary>
[System.Serializable]
public class NL2DWaitingUI : NL2DBaseUI
{
	public string UIObjectName = "Waiting UI";

	public IEnumerator ShowStat(int stat)
	{
		ShowUI(stat != 0);
		yield break;
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
