/// <summary>
/// The texts that the screens show, one field a text, from GetInfo(). The start or a test sets them, as the
/// game's text table would.
/// </summary>
public class InfoText
{
	public string INFOTEXT_CARDQUALITY_NAME_QUALITY = string.Empty;
	public string INFOTEXT_CARDQUALITY_ERROR = string.Empty;
	public string INFOTEXT_CARDPROTECT_ERROR = string.Empty;
	public string INFOTEXT_CHANGEPOSCARD_ERROR = string.Empty;
	public string INFOTEXT_CHANGEPOSSKILL_ERROR = string.Empty;
	public string INFOTEXT_DEFAULT_ERROR_LEADERSHIP = string.Empty;
	public string INFOTEXT_DEFAULT_ERROR_BATTLEEMPTY = string.Empty;
	public string INFOTEXT_MAP_NAME_MAPLV = string.Empty;
	public string INFOTEXT_MAP_NAME_NODEBOSSADD = string.Empty;

	static InfoText Info;

	public static InfoText GetInfo()
	{
		if (Info == null)
			Info = new InfoText();
		return Info;
	}
}
