public class golden_mode : ConfigTable
{
    static golden_mode m_instance;
    golden_mode() : base("golden_mode") { }
    public static golden_mode Instance() => m_instance ??= new golden_mode();
}
