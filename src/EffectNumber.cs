using System.Collections;
using UnityEngine;

/// <summary>
/// A damage or heal number that pops up in battle, on "NumberEffectBase".
/// </summary>
[System.Serializable]
public class EffectNumber : MonoBehaviour
{
	public UILabel NumberLabel;
	public GameObject MissObj;

	// Shows the number, or the miss mark when miss is not 0, after the delay.
	public IEnumerator AddNumber(int num, int miss, float delayTime)
	{
		if (delayTime > 0f)
		{
			yield return new WaitForSeconds(delayTime);
		}
		if (miss != 0)
		{
			MissObj.SetActive(true);
		}
		else
		{
			NumberLabel.text = num.ToString();
			NumberLabel.gameObject.SetActive(true);
		}
	}
}
