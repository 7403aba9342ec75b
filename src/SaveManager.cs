using System;
using System.Linq;
using UnityEngine;

// The saved game: every call reads or writes PlayerPrefs, so clearing them starts a new game.
// Keys (missing key = the default in brackets); <mode> is E_Golden1..E_Golden4:
//   golden_times_<mode>        attempts left in a golden mode today [1]
//   golden_buy_count_<mode>    attempts bought today + 1 [1]
//   golden_enter_time_<mode>   last entry date-time, e.g. 2026-12-10 08:00:00 [none]
//   unlock_level_<id>          highest unlocked level of mode id (1 normal battle, 2..5 golden) [1]
//   lock_state_<id>            -1 = mode locked [0]
//   online_state_<slot>        online reward slot state: 0 not started, 1 counting, 2 claimable, 3 taken [0]
//   online_time                seconds played online today [0]
//   sign_in_date               date of the last sign-in, yyyy-MM-dd [none]
//   role                       1 male, 2 female [1];  have_role_2: 1 = female owned [0]
//   drone                      drone id in use, 0 none [0];  notice: 1 shows the base upgrade icon [0]
//   luck_value_<kind>          turntable luck, 1 diamond, 2 gold [0]
//   collect_drop_id            collection activity drop id [1];  qq_exchanged: 1 = QQ reward taken [0]
//   uid [0], turn_act_id [0], qq_time (first QQ activity timestamp) [none]
// Kept by the other managers: diamonds, gold [0], hero_level [1], weapons (owned ids, "1001|1101") [1001],
//   weapon_level_<id>, equip_level_<0..3> [1], item_<id> [0], bought_<BuyManager.EN_KindType> (1 = bought),
//   vip, mission_progress_<id>, mission_taken_<id>, guide_step (0 = no tutorial running),
//   act_day (yyyy-MM-dd the act_ keys belong to; cleared on another day), act_progress_<mode>, act_taken_<mode>,
//   money_activity_open, money_activity_rmb, last_version, collect_act_id, march_score.
public class SaveManager : SingletonCS<SaveManager>
{
    public ModeData[] ModeGroup = Enumerable.Range(0, 6).Select(i => new ModeData(i)).ToArray();
    public int[] m_onlineCondition;

    public SaveManager()
    {
        ConfigTable online = new ConfigTable("online_reward");
        m_onlineCondition = Enumerable.Range(0, online.num()).Select(i => online.getInt(i, "time")).ToArray();
    }

    static DateTime LoadDate(string key)
    {
        DateTime.TryParse(PlayerPrefs.GetString(key), out DateTime date);
        return date;
    }

    public int LoadGoldenTimes(EN_MODETYPE type)
    {
        return PlayerPrefs.GetInt("golden_times_" + type, 1);
    }

    public void SaveGoldenTimes(EN_MODETYPE type, int times)
    {
        PlayerPrefs.SetInt("golden_times_" + type, times);
    }

    public int LoadGoldenTimesBuyCount(EN_MODETYPE type)
    {
        return PlayerPrefs.GetInt("golden_buy_count_" + type, 1);
    }

    public void SaveGoldenTimesBuyCount(EN_MODETYPE type, int count)
    {
        PlayerPrefs.SetInt("golden_buy_count_" + type, count);
    }

    public DateTime LoadGoldenTimesEnterTime(EN_MODETYPE type)
    {
        return LoadDate("golden_enter_time_" + type);
    }

    public void SaveGoldenTimesEnterTime(EN_MODETYPE type, string time)
    {
        PlayerPrefs.SetString("golden_enter_time_" + type, time);
    }

    public void ResetGoldenTimes()
    {
        for (EN_MODETYPE type = EN_MODETYPE.E_Golden1; type <= EN_MODETYPE.E_Golden4; type++)
        {
            SaveGoldenTimes(type, 1);
            SaveGoldenTimesBuyCount(type, 1);
        }
    }

    public int[] OnlineStates
    {
        get { return Enumerable.Range(0, m_onlineCondition.Length).Select(i => PlayerPrefs.GetInt("online_state_" + i)).ToArray(); }
    }

    public void SetOnlineStates(int slot, int state)
    {
        PlayerPrefs.SetInt("online_state_" + slot, state);
    }

    public int OnlineTime
    {
        get { return PlayerPrefs.GetInt("online_time"); }
    }

    public DateTime loadSignInDate()
    {
        return LoadDate("sign_in_date");
    }

    public bool IsAttToday()
    {
        return loadSignInDate().Date == (SignInManager.m_serverDate == DateTime.MinValue ? DateTime.Now : SignInManager.m_serverDate).Date;
    }

    public void ClearSignInDate()
    {
        PlayerPrefs.DeleteKey("sign_in_date");
    }

    public bool HaveRole(int role)
    {
        return role == 1 || PlayerPrefs.GetInt("have_role_" + role) == 1;
    }

    public int LoadRole()
    {
        return PlayerPrefs.GetInt("role", 1);
    }

    public void SaveRole(int role)
    {
        PlayerPrefs.SetInt("role", role);
    }

    public int GetMaxLevel()
    {
        return ModeGroup[1].GetUnlockLevel();
    }

    public int GetNotice()
    {
        return PlayerPrefs.GetInt("notice");
    }

    public void ResetLuckValue(int kind)
    {
        PlayerPrefs.DeleteKey("luck_value_" + kind);
    }

    public int CurDrone()
    {
        return PlayerPrefs.GetInt("drone");
    }

    public int GetCollectDropID()
    {
        return PlayerPrefs.GetInt("collect_drop_id", 1);
    }

    public bool IsQQExchanged()
    {
        return PlayerPrefs.GetInt("qq_exchanged") == 1;
    }

    public int GetUID()
    {
        return PlayerPrefs.GetInt("uid");
    }

    public int GetTurnActID()
    {
        return PlayerPrefs.GetInt("turn_act_id");
    }

    public void SaveTurnActID(int id)
    {
        PlayerPrefs.SetInt("turn_act_id", id);
    }

    public string GetQQtTime()
    {
        return PlayerPrefs.GetString("qq_time");
    }

    public void SaveQQTime(string time)
    {
        PlayerPrefs.SetString("qq_time", time);
    }

    public void ClearAllData()
    {
        PlayerPrefs.DeleteAll();
    }
}
