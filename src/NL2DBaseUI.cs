using UnityEngine;

/// <summary>
/// The base of every NL2D screen: its manager, its top object and panel.
/// </summary>
[System.Serializable]
public class NL2DBaseUI : MonoBehaviour
{
	[System.NonSerialized]
	public NL2DBaseUIManager UIManager;
	[System.NonSerialized]
	public GameObject UIObject;
	[System.NonSerialized]
	public string PanelName = string.Empty;
	[System.NonSerialized]
	public GameObject PanelObject;
	[System.NonSerialized]
	public bool Inited;
}
