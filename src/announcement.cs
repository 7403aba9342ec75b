public class announcement : ConfigTable
{
    static announcement m_instance;
    announcement() : base("announcement") { }
    public static announcement Instance() => m_instance ??= new announcement();
}
