public class SingletonCS<T> where T : class, new()
{
    static T m_instance;

    public static T Instance
    {
        get { return m_instance ?? (m_instance = new T()); }
    }
}
