public class uac : ConfigTable
{
    static uac m_instance;
    uac() : base("uac") { }
    public static uac Instance() => m_instance ??= new uac();
}
