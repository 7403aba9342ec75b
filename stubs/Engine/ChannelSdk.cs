// Stand-in for the channel SDK (ads, "more games" page): logs each call; the cheap gift shows when CHANNEL_SHOW_CHEAP=1.
public static class ChannelSdk
{
    public static bool ShowCheap = System.Environment.GetEnvironmentVariable("CHANNEL_SHOW_CHEAP") == "1";

    public static void MoreGame()
    {
        UnityEngine.Debug.Log("channel sdk: more games page");
    }

    public static bool IsShowCheap()
    {
        UnityEngine.Debug.Log("channel sdk: show cheap gift " + ShowCheap);
        return ShowCheap;
    }
}
