/// <summary>
/// Has no members of its own; GameTable&lt;announcement&gt; supplies everything it does.
/// </summary>
public class announcement : GameTable<announcement>
{
}
