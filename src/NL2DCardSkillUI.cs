using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// A card's skills, to level them up.
/// </summary>
[System.Serializable]
public class NL2DCardSkillUI : NL2DBaseUI
{
	public string UIObjectName = "Card CardSkill UI";

	public void SetData(Array cardArr, Array skillArr)
	{
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
