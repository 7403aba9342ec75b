// Stand-in for the game server: the settings its replies are computed from.
using System;

public class GameServerOptions
{
    public TimeSpan m_clockOffset;
    public int m_collectState = 1;
    public int m_collectId = 1;
    public int m_turnState = 1;
    public int m_turnId = 1;
    public int m_qqState = 0;

    public DateTime Now { get { return DateTime.Now + m_clockOffset; } }

    // The clock shows this time now and runs on from it.
    public void SetClock(DateTime time)
    {
        m_clockOffset = time - DateTime.Now;
    }
}
