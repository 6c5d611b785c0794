/// <summary>
/// One skill type of the skill table that the scene sets.
/// </summary>
[System.Serializable]
public class SkillInfoContent
{
	public int ID;
	public string Name = string.Empty;
}
