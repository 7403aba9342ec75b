/// <summary>
/// Holds a single static boolean flag shared across the game, which is false at start.
/// </summary>
public class PresentModel
{
    public static bool m_isDeficiency;
}
