public class golden_mode : ConfigTable
{
    static golden_mode m_instance;

    golden_mode() : base("golden_mode")
    {
    }

    public static golden_mode Instance()
    {
        if (m_instance == null)
            m_instance = new golden_mode();
        return m_instance;
    }
}
