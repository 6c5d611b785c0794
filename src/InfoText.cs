/// <summary>
/// The texts that the screens show, by name.
/// </summary>
public class InfoText
{
	public string INFOTEXT_CARDQUALITY_NAME_QUALITY = "品质 ";
	public string INFOTEXT_CARDQUALITY_ERROR = "品质提升失败";
	public string INFOTEXT_CARDPROTECT_ERROR = "保护设置失败";

	static InfoText Info;

	public static InfoText GetInfo()
	{
		if (Info == null)
			Info = new InfoText();
		return Info;
	}
}
