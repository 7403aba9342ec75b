public class lucky_reset : ConfigTable
{
    static lucky_reset m_instance;
    lucky_reset() : base("lucky_reset") { }
    public static lucky_reset Instance() => m_instance ??= new lucky_reset();
}
