using UnityEngine;

/// <summary>
/// Checks a name that the player typed: 1 allows it; below 1 refuses it (0 empty, -1 longer than MaxLength,
/// -2 a character other than a letter or a digit).
/// </summary>
public class NameCheck : MonoBehaviour
{
	public int MaxLength;

	public int CheckString(string str)
	{
		if (string.IsNullOrEmpty(str))
			return 0;
		if (str.Length > MaxLength)
			return -1;
		foreach (char c in str) {
			if (!char.IsLetterOrDigit(c))
				return -2;
		}
		return 1;
	}
}
