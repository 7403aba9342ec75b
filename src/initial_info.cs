public class initial_info : ConfigTable
{
    static initial_info m_instance;

    initial_info() : base("initial_info")
    {
    }

    public static initial_info Instance()
    {
        if (m_instance == null)
            m_instance = new initial_info();
        return m_instance;
    }
}
