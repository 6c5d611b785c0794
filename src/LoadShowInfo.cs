using UnityEngine;

/// <summary>
/// The login scene's tips, as the scene holds them: the tip cards and the pictures that their heads show.
/// </summary>
[System.Serializable]
public class LoadShowInfo
{
	public LoadShowContent[] LoadShowContentArr;
	public Texture[] InfoPic;
}
