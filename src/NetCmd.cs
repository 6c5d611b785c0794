using System;

[Serializable()]
public enum NetCmd : System.Int32{
    /// <summary>
    /// Command codes are shared with the server; gaps such as 10 to 12 and 25 to 26 are unused
    /// numbers, and a value must never be renumbered.
    /// </summary>
    SERVER_CMD_NONE = 0,			//空指令

    SERVER_CMD_LOGON = 1,			//登陆
    SERVER_CMD_GETCARD = 2,			//领取卡牌
    SERVER_CMD_LEVELUPCARD = 3,		//升级卡牌
    SERVER_CMD_CHANGEPOSCARD = 4,	//更换卡牌1~6
    SERVER_CMD_TD = 5,				//技能熔炼 
    SERVER_CMD_STORY = 6,			//关卡信息
    SERVER_CMD_GETSKILL = 7,		//领取技能
    SERVER_CMD_LEVELUPSKILL = 8,	//升级技能
    SERVER_CMD_CHANGEPOSSKILL = 9,	//变更技能位置

    SERVER_CMD_GETBATTLEDATA = 13,	//获取战场数据
    SERVER_CMD_GETENEMYLIST = 14,	//获取敌人列表
    SERVER_CMD_BATTLE = 15,			//战斗请求

    SERVER_CMD_GETMESSAGE = 16,		//获取消息
    SERVER_CMD_MESSAGE = 17,		//发布消息
    
    SERVER_CMD_SHOP = 18,			//【领钻石】
    SERVER_CMD_GAMBLE = 19,			//赌牌
    SERVER_CMD_SKILLUPCARD = 20,	//技能升级
    SERVER_CMD_QUALITYUPCARD = 21,	//品质升级
    SERVER_CMD_REBORNCARD = 22,		//重置
    
    SERVER_CMD_FRIEND = 23,			//好友信息
    SERVER_CMD_GETFRIENDLIST = 24,	//领取好友列表
    SERVER_CMD_GETNEWFRIENDLIST = 27,//领取最近好友列表
    
    SERVER_CMD_COMBINECARD = 28,	//合体
    
    SERVER_CMD_GETBATTLEGIFT = 29,	//战报领取
    
    SERVER_CMD_BUYUSENUM = 30,		//购买客战次数
    
    SERVER_CMD_CARDPROTECT = 31,	//保护卡牌
    
    SERVER_CMD_CHANGENICK = 32,		//修改昵称
    
    SERVER_CMD_GETFIGHTRECORD=33,	//领取战斗记录
	
	SERVER_CMD_GETTYPEDATA = 34, 	//领取typedata
	
	SERVER_CMD_STORYSET = 35, 		//设置关卡数
    
    /// <summary>
    /// Payment and key checks sit at 991 and 992, away from the gameplay commands.
    /// </summary>
    SERVER_CMD_ADDFEEORDER = 991,	//认证消费
    SERVER_CMD_CHECKCDKEY = 992,	//验证CDKEY
} //enum NetCmd
