using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Loads, caches, spawns and clears visual effect objects for the battle scene, and counts pending
/// effects on BattleCore.WaitEffectNum.
/// </summary>
[Serializable]
public class EffectManager : MonoBehaviour
{
	public bool UseAudioManager;

	public bool UseMoreAddtiveStat = true;

	public bool OnActive = true;

	public BattleCore _BattleCore;

	public AudioManager Sound;

	/// <summary>
	/// Assets come from ResManager only when both this flag and ResManager's own UseAsset are true;
	/// if either is false, prefabs load from Resources folders instead.
	/// </summary>
	public bool UseAsset = true;

	public string EffectAssetName = "e_1";

	public string BulletAssetName = "e_2";

	/// <summary>
	/// Cache of loaded prefabs keyed by name, filled only through AddMemoryDict. ClearAllEffects
	/// empties it.
	/// </summary>
	public Dictionary<string, object> MemoryPrefabDictionary = new Dictionary<string, object>();

	/// <summary>
	/// Looks in three places in turn: a live scene object with that name, then the cache, then a
	/// fresh load. Only types "Bullet" and "Effect" load anything; any other type leaves obj null,
	/// and null is never cached.
	/// </summary>
	public GameObject GetEffectPrefab(string name, string type)
	{
		GameObject gameObject = GameObject.Find(name);
		if (gameObject != null)
		{
			return gameObject;
		}
		object obj = null;
		if (MemoryPrefabDictionary.ContainsKey(name))
		{
			return (GameObject)RuntimeServices.Coerce(MemoryPrefabDictionary[name], typeof(GameObject));
		}
		if (type == "Bullet")
		{
			if (!UseAsset || !ResManager.GetRes().UseAsset)
			{
				obj = (GameObject)Resources.Load("Animation Effects/Bullets/" + name, typeof(GameObject));
			}
			else
			{
				obj = ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_EFFECT, name) as GameObject;
			}
		}
		else if (type == "Effect")
		{
			if (!UseAsset || !ResManager.GetRes().UseAsset)
			{
				obj = (GameObject)Resources.Load("Animation Effects/Effects/" + name, typeof(GameObject));
			}
			else
			{
				obj = ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_EFFECT, name) as GameObject;
			}
		}
		AddMemoryDict(name, obj);
		object obj10;
		if (!(obj is GameObject))
		{
			obj10 = RuntimeServices.Coerce(obj, typeof(GameObject));
		}
		else
		{
			obj10 = obj;
		}
		return (GameObject)obj10;
	}

	/// <summary>
	/// The first object stored under a name is kept, so later calls with the same name never
	/// replace it.
	/// </summary>
	public void AddMemoryDict(string name, object obj)
	{
		if (MemoryPrefabDictionary.ContainsKey(name))
		{
			return;
		}
		if (!RuntimeServices.EqualityOperator(obj, null))
		{
			MemoryPrefabDictionary.Add(name, obj);
		}
	}

	/// <summary>
	/// Reuses a container or animation already registered under the same name; otherwise it caches
	/// the sprite's original object and binds the sprite to a new clone. Reset and StartUp then
	/// rebuild the sprite on the chosen pair.
	/// </summary>
	public void CheckSprite(OTAnimatingSprite spt)
	{
		OTContainer oTContainer = spt.spriteContainer;
		OTAnimation oTAnimation = spt.animation;
		if (OT.ContainerByName(oTContainer.name))
		{
			oTContainer = OT.ContainerByName(oTContainer.name);
		}
		else
		{
			object obj = oTContainer.gameObject;
			AddMemoryDict((obj as GameObject).name, obj);
			object obj2 = UnityEngine.Object.Instantiate((UnityEngine.Object)obj);
			oTContainer = (obj2 as GameObject).GetComponent<OTContainer>();
		}
		if (OT.AnimationByName(oTAnimation.name))
		{
			oTAnimation = OT.AnimationByName(oTAnimation.name);
		}
		else
		{
			object obj3 = oTAnimation.gameObject;
			AddMemoryDict((obj3 as GameObject).name, obj3);
			object obj4 = UnityEngine.Object.Instantiate(oTAnimation.gameObject);
			oTAnimation = (obj4 as GameObject).GetComponent<OTAnimation>();
		}
		spt.spriteContainer = oTContainer;
		spt.animation = oTAnimation;
		Material material = spt.material;
		spt.Reset();
		spt.StartUp();
	}

	/// <summary>
	/// Both lookups run only while the field is null, so a later call does nothing once they are
	/// found.
	/// </summary>
	public void CheckBattleCore()
	{
		if (_BattleCore == null)
		{
			GameObject gameObject = GameObject.Find("battle");
			if (gameObject != null)
			{
				_BattleCore = gameObject.GetComponent(typeof(BattleCore)) as BattleCore;
			}
		}
		if (Sound == null)
		{
			Sound = GameObject.Find("base").GetComponent<AudioManager>();
		}
	}

	/// <summary>
	/// EndEffect runs as a coroutine on this manager, so it can keep running after its object is
	/// destroyed.
	/// </summary>
	public void ClearAllEffects()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("EffectObj");
		GameObject[] array2 = array;
		int i = 0;
		for (int length = array2.Length; i < length; i++)
		{
			EffectControl effectControl = array2[i].GetComponent(typeof(EffectControl)) as EffectControl;
			if ((bool)effectControl)
			{
				StartCoroutine(effectControl.EndEffect());
			}
			UnityEngine.Object.Destroy(array2[i]);
		}
		// The cache is cleared before UnloadUnusedAssets, so the prefabs it held are no longer
		// referenced and can be unloaded.
		MemoryPrefabDictionary.Clear();
		OT.Destroy();
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// The battle wait count is raised only when timeInfinite is negative. A negative count is
	/// reset to zero before the increment.
	/// </summary>
	public IEnumerator CreateNumberEffect(int num, int miss, Vector3 position, float delayTime, float lastTime, int timeInfinite)
	{
		CheckBattleCore();
		if ((bool)this && (bool)_BattleCore && timeInfinite < 0)
		{
			if (_BattleCore.WaitEffectNum < 0)
			{
				_BattleCore.WaitEffectNum = 0;
			}
			_BattleCore.WaitEffectNum++;
		}
		GameObject numBaseObj = GameObject.Find("NumberEffectBase");
		GameObject numObj = (GameObject)UnityEngine.Object.Instantiate(numBaseObj, position, numBaseObj.transform.rotation);
		numObj.tag = "EffectObj";
		numObj.transform.position = numObj.transform.position + _BattleCore.EffectNumAddPosition;
		EffectNumber numControl = numObj.GetComponent(typeof(EffectNumber)) as EffectNumber;
		StartCoroutine(numControl.AddNumber(num, miss, delayTime));
		// The clone lives delayTime + lastTime plus a small margin; for example, 0.5 and 1.0 give
		// 1.51 seconds.
		yield return new WaitForSeconds(delayTime + lastTime + 0.01f);
		if ((bool)numObj)
		{
			UnityEngine.Object.Destroy(numObj);
		}
		if ((bool)this && (bool)_BattleCore && timeInfinite < 0)
		{
			_BattleCore.WaitEffectNum--;
		}
	}

	public IEnumerator CreateEffect(string effectName, Vector3 position, Vector3 scale, float lastTime, bool srcDown)
	{
		CheckBattleCore();
		GameObject effectProtype = GetEffectPrefab(effectName, "Effect");
		if (effectProtype == null)
		{
			MonoBehaviour.print("effect not fond " + effectName);
			yield break;
		}
		GameObject effectObject = (GameObject)UnityEngine.Object.Instantiate(effectProtype, position, effectProtype.transform.rotation);
		effectObject.transform.position = effectObject.transform.position + _BattleCore.EffectCommonAddPosition;
		// The clone's scale is multiplied axis by axis by the scale of the battle's base object.
		// For example, a prefab scale of (1,1,1) with a base scale of (2,2,1) gives (2,2,1).
		Vector3 baseScale = ((Component)_BattleCore.GameBaseClass).gameObject.transform.localScale;
		Vector3 localScale = effectObject.transform.localScale;
		localScale.x = localScale.x * baseScale.x;
		effectObject.transform.localScale = localScale;
		localScale = effectObject.transform.localScale;
		localScale.y = localScale.y * baseScale.y;
		effectObject.transform.localScale = localScale;
		localScale = effectObject.transform.localScale;
		localScale.z = localScale.z * baseScale.z;
		effectObject.transform.localScale = localScale;
		effectObject.transform.Rotate(Vector3.up * 180f);
		effectObject.tag = "EffectObj";
		// A positive scale.x replaces the whole scale, including the base-scale multiplication.
		// AddTypeEffect passes zero, so its effects keep the multiplied scale.
		if (scale.x > 0f)
		{
			effectObject.transform.localScale = scale;
		}
		EffectControl control = effectObject.GetComponent(typeof(EffectControl)) as EffectControl;
		// An effect with no EffectControl is destroyed straight away and never started.
		if (!control)
		{
			MonoBehaviour.print("effect no control    type name : " + effectName);
			UnityEngine.Object.Destroy(effectObject);
			yield break;
		}
		StartCoroutine(control.StartEffect(lastTime, _BattleCore, this, srcDown));
		// When lastTime is zero or less, this method never ends the effect. Its lifetime is then
		// left to the control.
		if (lastTime > 0f)
		{
			yield return new WaitForSeconds(lastTime + 0.01f);
			// A positive InnerLastTime on the control means the control handles the end itself, so
			// this cleanup is skipped.
			if ((bool)effectObject && (bool)control && !(control.InnerLastTime > 0f))
			{
				StartCoroutine(control.EndEffect());
				UnityEngine.Object.Destroy(effectObject);
			}
		}
	}

	public IEnumerator AddTypeEffect(string effectName, string typeName, Vector3 position, float delayTime, float lastTime, int timeInfinite, bool srcDown, bool act)
	{
		// The names "" and "0" both mean no effect.
		if (!(effectName == string.Empty) && !(effectName == "0"))
		{
			CheckBattleCore();
			// When act is false, the call only preloads the prefab into the cache.
			if (!act)
			{
				GetEffectPrefab(effectName, "Effect");
				yield break;
			}
			// A negative timeInfinite forces lastTime to -1. That value both counts toward the
			// battle wait and keeps CreateEffect from ending the effect on a timer.
			if (timeInfinite < 0)
			{
				lastTime = -1f;
			}
			// Any lastTime below -0.1 is counted, even when the caller passed it directly.
			if ((bool)this && (bool)_BattleCore && !(lastTime >= -0.1f))
			{
				if (_BattleCore.WaitEffectNum < 0)
				{
					_BattleCore.WaitEffectNum = 0;
				}
				_BattleCore.WaitEffectNum++;
			}
			if (delayTime > 0f)
			{
				yield return new WaitForSeconds(delayTime);
			}
			// When OnActive is false, the delay and the counting still happen, but no effect is
			// created.
			if (OnActive)
			{
				StartCoroutine(CreateEffect(effectName, position, new Vector3(0f, 0f, 0f), lastTime, srcDown));
			}
			// The count is released once the delay ends, whether or not CreateEffect is started,
			// not when the effect ends. So the battle waits only through delayTime.
			if ((bool)this && (bool)_BattleCore && !(lastTime >= -0.1f))
			{
				_BattleCore.WaitEffectNum--;
			}
		}
	}

	public void Start()
	{
	}

	public void Main()
	{
	}
}
