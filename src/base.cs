/// <summary>
/// The server methods that the client requests: each is the code of a NetCmd command.
/// </summary>
public static class @base
{
	public const int SERVER_METHOD_LOGON = (int)NetCmd.SERVER_CMD_LOGON;
	public const int SERVER_METHOD_CHANGEPOSCARD = (int)NetCmd.SERVER_CMD_CHANGEPOSCARD;
	public const int SERVER_METHOD_CHANGEPOSSKILL = (int)NetCmd.SERVER_CMD_CHANGEPOSSKILL;
	public const int SERVER_METHOD_QUALITYUPCARD = (int)NetCmd.SERVER_CMD_QUALITYUPCARD;
	public const int SERVER_METHOD_CARDPROTECT = (int)NetCmd.SERVER_CMD_CARDPROTECT;
	public const int SERVER_METHOD_CHANGENICK = (int)NetCmd.SERVER_CMD_CHANGENICK;
	public const int SERVER_METHOD_CHECKCDKEY = (int)NetCmd.SERVER_CMD_CHECKCDKEY;
	public const int SERVER_METHOD_STORY = (int)NetCmd.SERVER_CMD_STORY;
	public const int SERVER_METHOD_STORYSET = (int)NetCmd.SERVER_CMD_STORYSET;
}
