using UnityEngine;

/// <summary>
/// What a guide step does: its level range, the step before it (StartID), its command (the CMD list in
/// GuideDataInfoInner) and target screen, and per sub-step k the UI it binds, the arrow, the portrait and the text.
/// A step that is never set keeps StartLevel below 0 and is left out of the saved table.
/// </summary>
[System.Serializable]
public class FlagSetting
{
	// The most sub-steps that a step fills (indices 0..7 in SetFlag).
	const int SubStepNum = 8;

	public int ID;
	public string Name;
	public int StartLevel = -1;
	public int EndLevel;
	public int StartID;
	public int CMD;
	public int TargetUI;
	public bool OnClick;
	public int[] UIBindIDArr = new int[SubStepNum];
	public int[] UIBindStatArr = new int[SubStepNum];
	public Vector2[] PosArr = new Vector2[SubStepNum];
	public bool[] UseHeadArr = new bool[SubStepNum];
	public Vector2[] HeadPosArr = new Vector2[SubStepNum];
	public string[] InfoArr = new string[SubStepNum];
	public Vector2[] InfoPosArr = new Vector2[SubStepNum];

	/// <summary>
	/// Readies the step once it is placed in the table: a step read back from saved data holds only the
	/// sub-steps that were saved, so each per-sub-step array is given the full sub-step length again,
	/// keeping what it holds, and every sub-step reads as in a step built by SetFlag.
	/// </summary>
	public void SetData()
	{
		Ready(ref UIBindIDArr);
		Ready(ref UIBindStatArr);
		Ready(ref PosArr);
		Ready(ref UseHeadArr);
		Ready(ref HeadPosArr);
		Ready(ref InfoArr);
		Ready(ref InfoPosArr);
	}

	static void Ready<T>(ref T[] arr)
	{
		if (arr == null || arr.Length < SubStepNum)
			System.Array.Resize(ref arr, SubStepNum);
	}
}
