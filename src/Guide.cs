using UnityEngine;

/// <summary>
/// The guide controller, the manager's GuideUI. It holds the player's settings from the Set screen: the three
/// volumes as 0..10 steps and the always-show-film flag, applied to the AudioManager on "base" and kept across runs.
/// </summary>
[System.Serializable]
public class Guide : MonoBehaviour
{
	public int SetMusicVolume;
	public int SetEffectVolume;
	public int SetVoiceVolume;
	public int SetAlwaysShowFilm;
	public AudioManager Sound;
	/// <summary>The guide's step table, set up in code; its SetData hands the steps and title cards over.</summary>
	public GuideDataInfoInner GuideData = new GuideDataInfoInner();

	/// <summary>Takes over the guide's step table, then reads the settings kept by SaveAllSet and applies them.</summary>
	public void Start()
	{
		GuideData.SetData(false, this);
		SetMusicVolume = PlayerPrefs.GetInt("SetMusicVolume", SetMusicVolume);
		SetEffectVolume = PlayerPrefs.GetInt("SetEffectVolume", SetEffectVolume);
		SetVoiceVolume = PlayerPrefs.GetInt("SetVoiceVolume", SetVoiceVolume);
		SetAlwaysShowFilm = PlayerPrefs.GetInt("SetAlwaysShowFilm", SetAlwaysShowFilm);
		ApplyAllSet();
	}

	/// <summary>
	/// Puts the volumes into the AudioManager in the Set screen's slider form (a step is one minus the slider,
	/// times ten), so that the sliders read back what was set.
	/// </summary>
	public void ApplyAllSet()
	{
		if (Sound == null)
			Sound = GameObject.Find("base").GetComponent<AudioManager>();
		Sound.MusicVolume = 1 - SetMusicVolume / 10f;
		Sound.EffectVolume = 1 - SetEffectVolume / 10f;
		Sound.VoiceVolume = 1 - SetVoiceVolume / 10f;
	}

	public void SaveAllSet()
	{
		PlayerPrefs.SetInt("SetMusicVolume", SetMusicVolume);
		PlayerPrefs.SetInt("SetEffectVolume", SetEffectVolume);
		PlayerPrefs.SetInt("SetVoiceVolume", SetVoiceVolume);
		PlayerPrefs.SetInt("SetAlwaysShowFilm", SetAlwaysShowFilm);
		PlayerPrefs.Save();
	}

	// The guide's step table and title cards, handed over by GuideDataInfoInner.SetData (the same arrays).
	public PackData PlayerPackData;
	public PackNet PlayerPackNet;
	public int MaxFlagNum;
	public int MaxGuideFlagNum;
	public int UIFlagStartNum;
	public int SetFlagStartNum;
	public FlagData[] FlagDataArr;
	public int MaxTitleDataNum;
	public TitleData[] TitleDataArr;
	public int OnUseTitleDataNum;

	/// <summary>Lets go of the title cards in hand, before new ones are handed over.</summary>
	public void ReleaseTitleData()
	{
		TitleDataArr = null;
		OnUseTitleDataNum = 0;
	}
}
