public class hero : ConfigTable
{
    static hero m_instance;

    hero() : base("hero")
    {
    }

    public static hero Instance()
    {
        if (m_instance == null)
            m_instance = new hero();
        return m_instance;
    }
}
