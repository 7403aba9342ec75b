/// <summary>
/// Empty body, so every member comes from GameTable&lt;golden_buy&gt;.
/// </summary>
public class golden_buy : GameTable<golden_buy>
{
}
