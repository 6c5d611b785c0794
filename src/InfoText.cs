/// <summary>
/// The game's message texts, one field a text, from GetInfo(). The start or a test sets the texts, as the game's
/// text table would.
/// </summary>
public class InfoText
{
	static InfoText Info;

	public string INFOTEXT_DEFAULT_ERROR_LEADERSHIP = string.Empty;
	public string INFOTEXT_DEFAULT_ERROR_BATTLEEMPTY = string.Empty;
	public string INFOTEXT_MAP_NAME_MAPLV = string.Empty;
	public string INFOTEXT_MAP_NAME_NODEBOSSADD = string.Empty;

	public static InfoText GetInfo()
	{
		if (Info == null)
			Info = new InfoText();
		return Info;
	}
}
