// The base of the generated table classes: each reads the CSV named after its class, once.
public class GameTable<T> : ConfigTable where T : GameTable<T>, new()
{
    public GameTable() : base(typeof(T).Name)
    {
    }

    public static T Instance()
    {
        return SingletonCS<T>.Instance;
    }
}
