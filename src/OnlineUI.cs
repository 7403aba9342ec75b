public class OnlineUI
{
    /// <summary>
    /// Values start at 1, so an unset 0 is neither state.
    /// </summary>
    public enum Online_State { LOCK = 1, KEY = 2 }
}
