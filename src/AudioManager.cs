using UnityEngine;

/// <summary>
/// The game's sound settings and players, on "base".
/// </summary>
[System.Serializable]
public class AudioManager : MonoBehaviour
{
	public float MusicVolume = 1f;
	public float EffectVolume = 1f;
	public float VoiceVolume = 1f;
}
