/// <summary>
/// One tip card of the login scene: its name, the picture of its head (an index into LoadShowInfo.InfoPic) and its tip texts.
/// </summary>
[System.Serializable]
public class LoadShowContent
{
	public string Name;
	public int HeadID;
	public string[] Content;
}
