public class hero : ConfigTable
{
    static hero m_instance;
    hero() : base("hero") { }
    public static hero Instance() => m_instance ??= new hero();
}
