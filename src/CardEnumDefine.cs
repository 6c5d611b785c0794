/*
 * Three serializable Int32 enums give fixed slot numbers for card records, card add-on records and
 * card ESKILL elements. Each one counts its slots from 0 with no gaps. Each ends in an ALLNUM
 * member equal to the slot count, which is the length an array indexed by these slots needs.
 */
using System;

[Serializable()]
public enum CardAddDataEnum : System.Int32
{
    CARD_ADD_DATA_TYPE_ID = 0,
    CARD_ADD_DATA_QUALITY = 1,
    CARD_ADD_DATA_LV = 2,
    CARD_ADD_DATA_EXP = 3,
    CARD_ADD_DATA_PROTECT = 4,
    CARD_ADD_DATA_PARAM_1 = 5,
    CARD_ADD_DATA_PARAM_2 = 6,
    CARD_ADD_DATA_PARAM_3 = 7,
    CARD_ADD_DATA_PARAM_4 = 8,
    CARD_ADD_DATA_ID = 9,
    CARD_ADD_DATA_PARAM_ARR = 10,
    /// <summary>
    /// Slots 0 through 10 come before this member, so its value of 11 is their count.
    /// </summary>
    CARD_ADD_DATA_ALLNUM = 11
} // enum CardAddDataEnum

[Serializable()]
public enum CardDataEnum : System.Int32
{
    CARD_DATA_TYPE_ID = 0,
    CARD_DATA_LV = 1,
    CARD_DATA_SLV_1 = 2,
    CARD_DATA_SLV_2 = 3,
    CARD_DATA_SLV_3 = 4,
    CARD_DATA_SLV_4 = 5,
    CARD_DATA_POS = 6,
    CARD_DATA_SID_ARR = 7,
    CARD_DATA_EQUIP_ARR = 8,
    CARD_DATA_ADD_ARR = 9,
    CARD_DATA_ESKILL_ARR = 10,
    CARD_DATA_ALLNUM = 11
} // enum CardDataEnum

[Serializable()]
public enum CardESKILLDataEleEnum : System.Int32
{
		    CARD_ESKILL_DATA_ELE_PNUM = 0,
    CARD_ESKILL_DATA_ELE_TYPE_ID = 1,
    CARD_ESKILL_DATA_ELE_LV = 2,
    CARD_ESKILL_DATA_ELE_PARAM_1 = 3,
    CARD_ESKILL_DATA_ELE_PARAM_2 = 4,
    CARD_ESKILL_DATA_ELE_PARAM_3 = 5,
    CARD_ESKILL_DATA_ELE_PARAM_4 = 6,
    CARD_ESKILL_DATA_ELE_ID = 7,
    /// <summary>
    /// Slots 0 through 7 come before this member, so its value of 8 is their count.
    /// </summary>
    CARD_ESKILL_DATA_ELE_ALLNUM = 8
} // enum CardESKILLDataEleEnum
