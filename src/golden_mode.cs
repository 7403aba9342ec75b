/// <summary>
/// Adds nothing to GameTable&lt;golden_mode&gt;; all behavior is inherited from it.
/// </summary>
public class golden_mode : GameTable<golden_mode>
{
}
