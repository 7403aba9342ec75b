using UnityEngine;

// Missions in Config/mission.csv (id, type, target); a mission is done when its saved progress reaches the target.
public class MissionManager : SingletonCS<MissionManager>
{
    ConfigTable m_table = new ConfigTable("mission");

    public bool IsAnyMissionCompleteNotGetByType(MissionDataManager.EN_MissionType type)
    {
        for (int i = 0; i < m_table.num(); i++)
        {
            string id = m_table.get(i, "id");
            if ((type == MissionDataManager.EN_MissionType.e_null || m_table.getInt(i, "type") == (int)type)
                && PlayerPrefs.GetInt("mission_progress_" + id) >= m_table.getInt(i, "target") && PlayerPrefs.GetInt("mission_taken_" + id) == 0)
                return true;
        }
        return false;
    }
}
