using UnityEngine;

/// <summary>
/// Makes a random nickname: a first part and a last part, each picked from its table.
/// </summary>
public class NameRandom : MonoBehaviour
{
	public string[] FirstNames;
	public string[] LastNames;

	public string GetRandName()
	{
		return FirstNames[Random.Range(0, FirstNames.Length)] + LastNames[Random.Range(0, LastNames.Length)];
	}
}
