using UnityEngine;

/// <summary>
/// The reward screen: after a sweep it shows the reward of the map swept.
/// </summary>
[System.Serializable]
public class NL2DRewardUI : NL2DBaseUI
{
	public string UIObjectName = "Reward UI";
	[System.NonSerialized]
	public int MapID = -1;

	public void ShowWipeReward(int mapid)
	{
		MapID = mapid;
		ShowUI(true);
	}

	/// <summary>Finds the screen's top object and starts closed.</summary>
	public override void Start()
	{
		FindObjects(UIObjectName);
		CheckUI(false);
	}
}
