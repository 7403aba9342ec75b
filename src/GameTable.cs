// The base of the generated table classes: each reads the CSV named after its class, once.
public class GameTable<T> : ConfigTable where T : GameTable<T>, new()
{
    static T m_instance;

    public GameTable() : base(typeof(T).Name)
    {
    }

    public static T Instance()
    {
        if (m_instance == null)
            m_instance = new T();
        return m_instance;
    }
}
