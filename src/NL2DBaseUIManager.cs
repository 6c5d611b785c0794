using UnityEngine;

/// <summary>
/// The screens' manager on "Data Logic Root": finds the UI objects and holds the screens and shared parts.
/// </summary>
[System.Serializable]
public class NL2DBaseUIManager : MonoBehaviour
{
	public Camera UICamera;
	public AudioListener UIListener;
}
