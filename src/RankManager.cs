/*
 * Turns a reward row's awards text into ObjectInfo records.
 */
using System;

// Award lists from Config/reward.csv: "type:id:num" entries split by '|', type = GameDefine.EN_UnitType.
public class RankManager : SingletonCS<RankManager>
{
    ConfigTable m_table = new ConfigTable("reward");

    public GameDefine.ObjectInfo[] GetReward(int id)
    {
        // For example, "0:0:100|3:1101:1" gives 100 gold and one weapon 1101, while a missing id
        // or a short entry throws.
        return Array.ConvertAll(m_table.getById(id.ToString(), "awards").Split('|'), award =>
        {
            string[] part = award.Split(':');
            return new GameDefine.ObjectInfo { m_type = (GameDefine.EN_UnitType)int.Parse(part[0]), m_id = int.Parse(part[1]), m_num = int.Parse(part[2]) };
        });
    }
}
