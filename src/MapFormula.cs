/// <summary>
/// A sigil formula of a map: up to four sigils that make the target sigil, open from a player level. A map's
/// Formula holds its formulas in EleList, EleNum of them; a formula's ID indexes the saved node conditions.
/// </summary>
[System.Serializable]
public class MapFormula
{
	public int ID;
	public string Name = string.Empty;
	public string Describe = string.Empty;
	public int[] SigilID = new int[0];
	public int TargetID = -1;
	public int Level;
	public int EleNum;
	public MapFormula[] EleList = new MapFormula[0];
}
