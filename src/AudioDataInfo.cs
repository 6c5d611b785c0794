using UnityEngine;

/// <summary>
/// The game's sounds, on "Audio".
/// </summary>
[System.Serializable]
public class AudioDataInfo : MonoBehaviour
{
	public AudioSource[] SoundEffectArr;
}
