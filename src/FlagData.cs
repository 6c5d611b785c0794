/// <summary>
/// One step of the guide's table, at the slot of its ID; its Setting tells when it runs and what it shows.
/// </summary>
[System.Serializable]
public class FlagData
{
	public int ID;
	public FlagSetting Setting = new FlagSetting();
}
