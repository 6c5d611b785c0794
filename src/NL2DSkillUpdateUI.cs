using UnityEngine;

/// <summary>
/// Levels up a skill.
/// </summary>
[System.Serializable]
public class NL2DSkillUpdateUI : NL2DBaseUI
{
	public string UIObjectName = "Card SkillUpdate UI";

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
