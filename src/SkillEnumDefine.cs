/*
 * Slot numbers for skill add-on records and skill records, each list ending in a count member.
 */
using System;

[Serializable()]
public enum SkillAddDataEnum : System.Int32
{
    SKILL_ADD_DATA_TYPE_ID = 0,
    SKILL_ADD_DATA_ECARD_PNUM = 1,
    SKILL_ADD_DATA_EPOS = 2,
    SKILL_ADD_DATA_LV = 3,
	SKILL_ADD_DATA_PROTECT = 4,
	SKILL_ADD_DATA_ECARD_ID = 5,
	/// <summary>
	/// Six slots, 0 through 5.
	/// </summary>
	SKILL_ADD_DATA_ALLNUM = 6
} // enum SkillAddDataEnum

[Serializable()]
public enum SkillDataEnum : System.Int32
{
	SKILL_DATA_TYPE_ID = 0,
	SKILL_DATA_LV = 1,
	SKILL_DATA_ADD_ARR = 2,
	SKILL_DATA_PARAM_ARR = 3,
	SKILL_DATA_ID =4,
	/// <summary>
	/// Five slots, 0 through 4.
	/// </summary>
	SKILL_DATA_ALLNUM = 5
} // enum SkillDataEnum
