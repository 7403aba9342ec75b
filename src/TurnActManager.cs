using pvp;

public class TurnActManager
{
    static TurnActManager m_instance;
    public static TurnActManager Instance => m_instance ??= new TurnActManager();

    public TurntableActiveInfo TurnActivityInfo;
}
