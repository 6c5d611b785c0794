/// <summary>
/// Small helpers shared by the scripts.
/// </summary>
public static class GameTool
{
	/// <summary>The MD5 of the text's UTF-8 bytes, as 32 lower-case hex digits.</summary>
	public static string Md5Sum(string text)
	{
		byte[] hash = System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(text));
		return System.Convert.ToHexString(hash).ToLowerInvariant();
	}
}
