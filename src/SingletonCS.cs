/// <summary>
/// Keeps one shared T per type argument, created with new T() on the first read of Instance and
/// returned on every later read.
/// </summary>
public class SingletonCS<T> where T : class, new()
{
    static T m_instance;

    public static T Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new T();
            return m_instance;
        }
    }
}
