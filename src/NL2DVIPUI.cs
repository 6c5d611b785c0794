using UnityEngine;

/// <summary>
/// The VIP screen, kept fresh by the top bar.
/// </summary>
[System.Serializable]
public class NL2DVIPUI : NL2DBaseUI
{
	public string UIObjectName = "VIP UI";

	public void Fresh()
	{
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
