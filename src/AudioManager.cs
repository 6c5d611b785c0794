using System.Collections;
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

	// Plays the sound object of that name at the effect volume, stopping it after lastTime when that is positive.
	public IEnumerator CastEffectAudio(string name, float lastTime)
	{
		GameObject soundObj = GameObject.Find(name);
		AudioSource source = soundObj != null ? soundObj.GetComponent<AudioSource>() : null;
		if (source == null)
		{
			yield break;
		}
		source.volume = EffectVolume;
		source.Stop();
		source.Play();
		if (lastTime > 0f)
		{
			yield return new WaitForSeconds(lastTime);
			source.Stop();
		}
	}
}
