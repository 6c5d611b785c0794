using UnityEngine;

/// <summary>
/// The player's level tables, on "Info": one entry a level, set in the scene.
/// </summary>
[System.Serializable]
public class PlayerDataInfo : MonoBehaviour
{
	/// <summary>The experience that ends each level.</summary>
	public int[] LevelUpExpArr;
	/// <summary>The stamina cap of each level.</summary>
	public int[] LevelUpActionArr;

	/// <summary>Readies the tables for use; they come whole from the scene, so there is nothing to build.</summary>
	public void StartInfo()
	{
	}
}
