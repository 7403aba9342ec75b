public class uac : ConfigTable
{
    static uac m_instance;

    uac() : base("uac")
    {
    }

    public static uac Instance()
    {
        if (m_instance == null)
            m_instance = new uac();
        return m_instance;
    }
}
