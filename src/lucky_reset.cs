public class lucky_reset : ConfigTable
{
    static lucky_reset m_instance;

    lucky_reset() : base("lucky_reset")
    {
    }

    public static lucky_reset Instance()
    {
        if (m_instance == null)
            m_instance = new lucky_reset();
        return m_instance;
    }
}
