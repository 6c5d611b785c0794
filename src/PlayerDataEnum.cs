/*
 * Serializable Int32 enum naming numbered player data slots, counted from 0 with no gaps.
 */
using System;

[Serializable()]
public enum PlayerDataEnum : System.Int32
{
    PLAYER_DATA_NAME = 0,
    PLAYER_DATA_PID = 1,
    PLAYER_DATA_AREA = 2,
    PLAYER_DATA_ORG = 3,
    PLAYER_DATA_LV = 4,
    PLAYER_DATA_EXP = 5,
    PLAYER_DATA_SEX = 6,
    PLAYER_DATA_VIP = 7,
    PLAYER_DATA_ACTION = 8,
    PLAYER_DATA_MONEY = 9,
    PLAYER_DATA_GOLD = 10,
    PLAYER_DATA_BATTLESCORE = 11,
    PLAYER_DATA_BATTLELEVEL = 12,
    PLAYER_DATA_ORGLEVEL = 13,
    PLAYER_DATA_ORGPOS = 14,
    PLAYER_DATA_FRIENDVALUE = 15,
    PLAYER_DATA_FRIENDLEVEL = 16,
    PLAYER_DATA_MAXGOLD =17,
	PLAYER_DATA_MAXCARD = 18,
    PLAYER_DATA_MAXSKILL = 19,
    PLAYER_DATA_POWERFUL =20,
	PLAYER_DATA_BUFF = 21,
	PLAYER_DATA_PIC = 22,
	PLAYER_DATA_INFOARR=23,
	PLAYER_DATA_NICK = 24,
	PLAYER_DATA_CHANNEL = 25,
	PLAYER_DATA_CHANNELID = 26,
    /// <summary>
    /// Slots 0 through 26 come before this member, so it is 27, the slot count. A new slot takes
    /// 27, and this member then moves up by one.
    /// </summary>
    PLAYER_DATA_ALLNUM = 27
} // enum PlayerDataEnum
