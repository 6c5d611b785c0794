/*
 * Two server data slots, 0 and 1, followed by their count, 2.
 */
using System;

[Serializable()]
public enum UserServerDataEnum : System.Int32
{
    USERSERVER_DATA_BASE = 0,
    USERSERVER_DATA_GUIDE = 1,
    UESRSERVER_DATA_ALL_NUM = 2,
} //enum UserServerDataEnum
