using UnityEngine;

/// <summary>
/// The skill pack: lists the player's skills.
/// </summary>
[System.Serializable]
public class NL2DSkillPackUI : NL2DBaseUI
{
	public string UIObjectName = "Card SkillPack UI";

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
