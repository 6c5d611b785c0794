/// <summary>
/// The map and sigil tables, PackData.MapInfoManager: data that the scene sets.
/// </summary>
[System.Serializable]
public class StoryMapSet
{
	public MapInfoContent[] MapInfoArr = new MapInfoContent[0];
	public SigilData[] SigilDataArr = new SigilData[0];

	/// <summary>The sigil of that id; null for an unknown id.</summary>
	public SigilData GetSigilData(int id)
	{
		foreach (SigilData sigil in SigilDataArr)
			if (sigil != null && sigil.ID == id)
				return sigil;
		return null;
	}
}
