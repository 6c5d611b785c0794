using UnityEngine;

/// <summary>
/// The battle's state that the effects share, on "battle".
/// </summary>
[System.Serializable]
public class BattleCore : MonoBehaviour
{
	// Effects still pending; the battle waits while this is above zero.
	public int WaitEffectNum;
	public Vector3 EffectNumAddPosition;
	public Vector3 EffectCommonAddPosition;
	// The battle's base object, whose scale scales every effect.
	public Component GameBaseClass;
}
