/*
 * Defines shared enums and the award record ObjectInfo, with its type, id and count, plus the
 * yearly date check for the Valentine activity.
 */
using System;

public class GameDefine
{
    public enum EN_UnitType { UnitGold, UnitDiamond, UnitItem, UnitWeapon }
    public enum EN_GoodType { GoodWeapen, GoodCheap }
    public enum EN_PresentType { BiePreLimit, JJPre, BestPreLimit }
    public enum CHARACTER { C_Male, C_FEMALE }

    public class ObjectInfo
    {
        public EN_UnitType m_type;
        public int m_id;
        public int m_num;
    }

    // The Valentine activity runs from 10 February 00:00 to 16 February 23:59:59, every year.
    public const int VALENTINE_MONTH = 2, VALENTINE_FIRST_DAY = 10, VALENTINE_LAST_DAY = 16;

    public static bool CheckActive(DateTime time)
    {
        // Only month and day are compared, so the year and time of day never matter; 16 February
        // at 23:00 is active and 17 February is not.
        return time.Month == VALENTINE_MONTH && time.Day >= VALENTINE_FIRST_DAY && time.Day <= VALENTINE_LAST_DAY;
    }
}
