/// <summary>
/// Adds no code; every behavior comes from its base GameTable&lt;lucky_reset&gt;.
/// </summary>
public class lucky_reset : GameTable<lucky_reset>
{
}
