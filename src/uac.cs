/// <summary>
/// Has an empty body; its behavior is entirely that of GameTable&lt;uac&gt;.
/// </summary>
public class uac : GameTable<uac>
{
}
