/*
 * Reads one mode's lock state and highest unlocked level from PlayerPrefs, keyed by its mode
 * number.
 */
using UnityEngine;

// One mode's saved progress in SaveManager.ModeGroup (index = mode id).
public class ModeData
{
    int m_mode;

    public ModeData(int mode)
    {
        m_mode = mode;
    }

    public int LockState
    {
        get { return PlayerPrefs.GetInt("lock_state_" + m_mode); }
    }

    public int GetUnlockLevel()
    {
        return PlayerPrefs.GetInt("unlock_level_" + m_mode, 1);
    }

    public bool GetlevelIsUnlock(int level)
    {
        // Levels at or below the saved highest level are open, so with no key only level 1 and
        // below are open.
        return level <= GetUnlockLevel();
    }
}
