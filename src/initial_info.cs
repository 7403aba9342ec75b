public class initial_info : ConfigTable
{
    static initial_info m_instance;
    initial_info() : base("initial_info") { }
    public static initial_info Instance() => m_instance ??= new initial_info();
}
