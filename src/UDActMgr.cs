using System;
using System.Collections.Generic;
using UnityEngine;

// Daily activities from Config/ud_act.csv (id = ACT_MODE, days = open weekdays 0 Sunday..6, target = task goal).
public class UDActMgr : SingletonCS<UDActMgr>
{
    public enum ACT_MODE { ACT_DAY_TURN = 1, ACT_DOUBLE_PROB }

    public class Act
    {
        public int m_mode;
        public int m_target;
        public int m_progress;
        public bool m_taken;
    }

    ConfigTable m_table = new ConfigTable("ud_act");
    public List<Act> m_openActList;

    public void OpenAct()
    {
        m_openActList = new List<Act>();
        string today = ((int)DateTime.Now.DayOfWeek).ToString();
        for (int i = 0; i < m_table.num(); i++)
        {
            if (Array.IndexOf(m_table.get(i, "days").Split('|'), today) >= 0)
                m_openActList.Add(new Act { m_mode = m_table.getInt(i, "id"), m_target = m_table.getInt(i, "target") });
        }
    }

    // Task progress belongs to one day: on another day it starts again.
    public void InitTaskState()
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (PlayerPrefs.GetString("act_day") == today)
            return;
        PlayerPrefs.SetString("act_day", today);
        for (int i = 0; i < m_table.num(); i++)
        {
            PlayerPrefs.DeleteKey("act_progress_" + m_table.get(i, "id"));
            PlayerPrefs.DeleteKey("act_taken_" + m_table.get(i, "id"));
        }
    }

    public void RefreshTaskState()
    {
        foreach (Act act in m_openActList)
        {
            act.m_progress = PlayerPrefs.GetInt("act_progress_" + act.m_mode);
            act.m_taken = PlayerPrefs.GetInt("act_taken_" + act.m_mode) == 1;
        }
    }

    // A task of the open activity is done and its reward not taken.
    public static bool CheckActTask(int mode, Act act)
    {
        return act != null && act.m_mode == mode && act.m_progress >= act.m_target && !act.m_taken;
    }

    public static Act GetActByMode(int mode)
    {
        return Instance.m_openActList.Find(act => act.m_mode == mode);
    }
}
