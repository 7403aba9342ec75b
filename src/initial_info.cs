/// <summary>
/// An empty GameTable&lt;initial_info&gt; subclass, so everything it does is inherited.
/// </summary>
public class initial_info : GameTable<initial_info>
{
}
