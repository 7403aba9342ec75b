/// <summary>
/// Declares no members; what it does is inherited from GameTable&lt;hero&gt;.
/// </summary>
public class hero : GameTable<hero>
{
}
