using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Levels up a skill.
/// </summary>
[System.Serializable]
public class NL2DSkillUpdateUI : NL2DBaseUI
{
	public string UIObjectName = "Card SkillUpdate UI";

	public override void SetData(Array dataArr)
	{
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
