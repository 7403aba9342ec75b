public class announcement : ConfigTable
{
    static announcement m_instance;

    announcement() : base("announcement")
    {
    }

    public static announcement Instance()
    {
        if (m_instance == null)
            m_instance = new announcement();
        return m_instance;
    }
}
