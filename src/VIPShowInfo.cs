/*
 * Serializable holder for VIP display data: six Info strings plus four-slot GiftPic and GiftInfo
 * arrays.
 */
using UnityEngine;

[System.Serializable]
public class VIPShowInfo {
	public string[] Info = new string[] {
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty
	};
	public Texture2D[] GiftPic = new Texture2D[4];
	public string[] GiftInfo = new string[] {
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty
	};
	public VIPShowInfo (){
	}
}
