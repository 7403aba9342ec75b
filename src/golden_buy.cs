public class golden_buy : ConfigTable
{
    static golden_buy m_instance;

    golden_buy() : base("golden_buy")
    {
    }

    public static golden_buy Instance()
    {
        if (m_instance == null)
            m_instance = new golden_buy();
        return m_instance;
    }
}
