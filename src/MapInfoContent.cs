/// <summary>
/// A map of the map tables: its type, area, name, text and level, its nodes (MaxID of them, a run starting at
/// StartID), its stamina cost at the first node, the values that a run starts with, and its formulas.
/// </summary>
[System.Serializable]
public class MapInfoContent
{
	public int ID;
	public int TypeID;
	public int AreaID;
	public string Name = string.Empty;
	public string Describe = string.Empty;
	public int Level;
	public int MaxID;
	public int StartID;
	public int Action;
	public int StartMaxStep;
	public int StartFinalStep;
	public int StartFinalLevel;
	public int StartRewardType;
	public int StartRewardLevel;
	public MapFormula Formula = new MapFormula();
	public NodeContent[] NodeContentArr = new NodeContent[0];
}
