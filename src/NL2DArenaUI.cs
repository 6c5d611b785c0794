using System.Collections;
using UnityEngine;

/// <summary>
/// The arena, opened from the System button of the bottom bar.
/// </summary>
[System.Serializable]
public class NL2DArenaUI : NL2DBaseUI
{
	public string UIObjectName = "Arena UI";

	/// <summary>Readies the arena and shows it.</summary>
	public new IEnumerator SetData()
	{
		ShowUI(true);
		yield break;
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
