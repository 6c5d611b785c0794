/*
 * Plays a sprite effect with its sound and tracks when it ends. StartEffect plays the sound
 * through its own AudioSource or the manager's audio path, may add additive copies of the child
 * sprites, then starts every child sprite. A timed effect destroys itself after InnerLastTime. An
 * effect started with a negative time is infinite: it is counted in the battle's WaitEffectNum and
 * is polled every 0.2 seconds by CheckAutoEnd. EndEffect undoes that count and stops the sprites
 * and sound.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class EffectControl : MonoBehaviour
{
	public float InnerLastTime;
	public int AddtiveStat;
	public AudioSource SoundEffect;
	public string SoundName;
	public int AudioIndex;
	public float StartTime;
	public bool OnActive;
	public bool FlipVertical;
	public bool FlipHorizontal;
	public bool OnInfinite;
	public float Volume;
	public BattleCore _Battle;
	public EffectControl ()
	{
		SoundName = string.Empty;
		// With -1, InitSound skips the audio table and goes straight to SoundName.
		AudioIndex = - 1;
		Volume = 1.0f;
	}

	public virtual IEnumerator StartEffect (float lastTime, BattleCore battleBase, EffectManager effectManager, bool srcDown)
	{
		OnActive = true;
		_Battle = battleBase;
		Volume = effectManager.Sound.EffectVolume;
		if (!effectManager.UseAudioManager) {
			if ((! SoundEffect))
				InitSound ();
			if (SoundEffect) {
				SoundEffect.volume = Volume;
				SoundEffect.Stop ();
				SoundEffect.Play ();
			}
		}
		if (effectManager.UseAudioManager && effectManager.Sound && SoundName != string.Empty)
			StartCoroutine_Auto (effectManager.Sound.CastEffectAudio (SoundName, lastTime));
		var arr = new UnityScript.Lang.Array ();
		GameObject obj = null;
		Transform trans = gameObject.transform;
		Transform child = null;
		OTAnimatingSprite anim = null;
		// Copies are made when AddtiveStat is 1, or when it is 0 and the manager enables extra
		// additive copies; other values skip this.
		if (AddtiveStat == 0 && effectManager.UseMoreAddtiveStat || AddtiveStat == 1) {
			foreach (Transform child_loopVar in trans) {
				child = child_loopVar;
				anim = ((OTAnimatingSprite)(child.gameObject.GetComponent (typeof(OTAnimatingSprite))));
				if (anim && (! anim.additive)) {
					obj = ((GameObject)(UnityEngine.Object.Instantiate (anim.gameObject)));
					obj.transform.position = child.position;
					arr.push (obj);
				}
			}
			// Copies are reparented only after the scan, so the loop over trans never meets
			// children added while it runs.
			int ilen = arr.length;
			int i = 0;
			for (i = 0; i < ilen; i++) {
				obj = ((GameObject)(arr [i]));
				anim = ((OTAnimatingSprite)(obj.GetComponent (typeof(OTAnimatingSprite))));
				anim.additive = true;
				obj.transform.parent = trans;
			}
		}
		foreach (Transform child_loopVar in trans) {
			child = child_loopVar;
			anim = ((OTAnimatingSprite)(child.gameObject.GetComponent (typeof(OTAnimatingSprite))));
			if (!srcDown) {
				anim.flipVertical = FlipVertical;
				anim.flipHorizontal = FlipHorizontal;
			}
			effectManager.CheckSprite (anim);
			anim.gameObject.SetActive (true);
			anim.InitCallBacks (this as Component);
			anim.Play ();
			// Only a negative time, with at least one child present, marks the effect infinite.
			if ((lastTime < 0))
				OnInfinite = true;
		}
		if (_Battle && OnInfinite) {
			// The count is clamped to zero before the increment, so after this it is at least one.
			if (_Battle.WaitEffectNum < 0)
				_Battle.WaitEffectNum = 0;
			_Battle.WaitEffectNum = _Battle.WaitEffectNum + 1;
		}
		// A timed effect waits InnerLastTime, then ends and destroys its object; infinite effects
		// rely on CheckAutoEnd instead.
		if ((InnerLastTime > 0) && (! OnInfinite)) {
			StartTime = Time.time;
			yield return new WaitForSeconds (InnerLastTime);
			if (this != null) {
				StartCoroutine_Auto (EndEffect ());
				Destroy (gameObject);
			}
		}
	}

	public virtual IEnumerator EndEffect ()
	{
		// The decrement applies only to infinite effects, matching the increment in StartEffect.
		if (this != null && _Battle && OnInfinite)
			_Battle.WaitEffectNum = _Battle.WaitEffectNum - 1;
		if (this != null)
			OnActive = false;
		if (this != null) {
			Transform trans = gameObject.transform;
			Transform child;
			OTAnimatingSprite anim;
			foreach (Transform child_loopVar in trans) {
				child = child_loopVar;
				anim = ((OTAnimatingSprite)(child.gameObject.GetComponent (typeof(OTAnimatingSprite))));
				if (anim) {
					anim.Stop ();
					Destroy (anim);
				}
			}
		}
		if (this != null && SoundEffect) {
			yield return new WaitForSeconds (SoundEffect.time);
			SoundEffect.Stop ();
		}
	}

	public virtual void  CheckAutoEnd ()
	{
		if (OnInfinite && this != null) {
			var allFinish = false;
			Transform trans = gameObject.transform;
			Transform child;
			OTAnimatingSprite anim;
			foreach (Transform child_loopVar in trans) {
				child = child_loopVar;
				anim = ((OTAnimatingSprite)(child.gameObject.GetComponent (typeof(OTAnimatingSprite))));
				// allFinish becomes true if any child is an active, non-looping sprite set to
				// destroy itself when finished.
				if (anim && anim.gameObject.activeInHierarchy && (! anim.looping) && anim.destroyWhenFinished)
					allFinish = true;
			}
			// When no such child is found, the effect ends and its object is destroyed.
			if ((! allFinish) && this != null) {
				StartCoroutine_Auto (EndEffect ());
				Destroy (gameObject);
			}
		}
	}

	public virtual void  InitSound ()
	{
		AudioSource handleAudio = null;
		// Lookup order: entry AudioIndex of SoundEffectArr on the object named "Audio", then an
		// AudioSource on the object named SoundName; if both fail, SoundEffect keeps its value.
		if (AudioIndex >= 0) {
			GameObject audioController = GameObject.Find ("Audio");
			if ((audioController != null)) {
				AudioDataInfo audioInfo = audioController.GetComponent<AudioDataInfo> ();
				if (audioInfo.SoundEffectArr != null && ((Array)(audioInfo.SoundEffectArr)).Length > AudioIndex)
					handleAudio = audioInfo.SoundEffectArr [AudioIndex];
			}
		}
		if (SoundName != string.Empty && handleAudio == null) {
			GameObject soundObj = GameObject.Find (SoundName);
			if ((soundObj != null)) {
				handleAudio = soundObj.GetComponent<AudioSource> ();
			}
		}
		if (handleAudio != null) {
			SoundEffect = handleAudio;
		}
	}

	public virtual IEnumerator TimeUpdate (float tick)
	{
		while (true) {
			yield return new WaitForSeconds (tick);
			DoUpdate ();
		}
	}

	public virtual void  Start ()
	{
		InitSound ();
		// DoUpdate runs every 0.2 seconds for as long as the object lives.
		StartCoroutine_Auto (TimeUpdate (0.2f));
	}

	public virtual void  DoUpdate ()
	{
		if (OnActive) {
			CheckAutoEnd ();
		}
	}
}
