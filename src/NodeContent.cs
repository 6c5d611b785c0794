/// <summary>
/// A node of a map: its name and text, its picture types, the sigils that it shows (one or two), how it fades
/// (type 0 follows the boss block, type 1 the fate state) and how hard it is, and its stamina cost.
/// </summary>
[System.Serializable]
public class NodeContent
{
	public int TypeID;
	public string Name = string.Empty;
	public string Describe = string.Empty;
	public int PicID;
	public int[] SigilID = new int[0];
	public int FadeType;
	public int FailureType;
	public int Action;
}
