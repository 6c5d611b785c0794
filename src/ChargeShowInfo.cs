/*
 * Serializable data for one charge entry: Gold, RMB, Pic, MoreGold and a Hot flag.
 */
using UnityEngine;

[System.Serializable]
public class ChargeShowInfo {
	public int Gold = 0;
	public int RMB = 0;
	public Texture2D Pic;
	public int MoreGold = 0;
	public bool Hot = false;
	public ChargeShowInfo (){
	}
}
