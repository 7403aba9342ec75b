/// <summary>
/// An empty subclass; all behavior is inherited from GameTable&lt;active_collect_local&gt;.
/// </summary>
public class active_collect_local : GameTable<active_collect_local>
{
}
