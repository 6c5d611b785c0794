/// <summary>
/// A title card of the guide (the CMD=2 texts): its text and, for Type 1, the options to pick from. Titles in use
/// run from the first on up to the first one whose Type is still below 0.
/// </summary>
[System.Serializable]
public class TitleData
{
	public int ID;
	public int Type = -1;
	public string Info;
	public string[] Options = new string[4];
}
