using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The player's packs as the server sends them, and the type tables that the scene sets, on "data".
/// </summary>
[System.Serializable]
public class PackData : MonoBehaviour
{
}
