using UnityEngine;

/// <summary>
/// The stars that a map has won, one object a star, set in the scene.
/// </summary>
[System.Serializable]
public class MapStarUI
{
	public GameObject[] StarObject = new GameObject[0];

	/// <summary>Lights the first num stars.</summary>
	public void SetStarNum(int num)
	{
		for (int i = 0; i < StarObject.Length; i++)
			if (StarObject[i] != null)
				StarObject[i].SetActive(i < num);
	}
}
