/*
 * Serializable Int32 enums for asset kinds, login modes, game modes and pack request states; they
 * hold only named values.
 */
using System;

[Serializable()]
public enum GameAssetType : System.Int32
{
    ASSET_LOGIC = 0,
    ASSET_CARD = 1,
    ASSET_SKILL = 2,
    ASSET_EFFECT = 3,
    ASSET_MANGA = 4,
    ASSET_AUDIO = 5,
    ASSET_EFAUDIO = 6,
    ASSET_UI = 7,
	ASSET_OT = 8,
} //enum GameAssetType




[Serializable()]
public enum GameLoginMode : System.Int32{
		    LOGIN_INNER = 0,	//内部登陆
		    LOGIN_9WEE = 1,		//久游登陆
		    LOGIN_AYX = 2,		//爱游戏登陆
		    LOGIN_DOWNJOY = 3,	//当乐
		    
		    /// <summary>
		    /// The values jump from 3 to 101, so login modes can't be used as contiguous array
		    /// indexes.
		    /// </summary>
		    LOGIN_TEST01 =101,	//测试登陆
}
[Serializable()]
public enum GameMode : System.Int32{
    PLAYER2D = 0,
	PLAYER2DALL = 1,
	PLAYER3DALL = 2,
}
[Serializable()]
public enum PackStatEnum : System.Int32{
    PACK_STAT_NONE = 0,
	PACK_STAT_ERROR = 1,
	PACK_STAT_REQUEST = 2,
	PACK_STAT_SUCCESS = 3,
}
