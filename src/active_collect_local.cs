public class active_collect_local : ConfigTable
{
    static active_collect_local m_instance;

    active_collect_local() : base("active_collect_local")
    {
    }

    public static active_collect_local Instance()
    {
        if (m_instance == null)
            m_instance = new active_collect_local();
        return m_instance;
    }
}
