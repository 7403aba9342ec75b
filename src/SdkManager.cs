/// <summary>
/// Forwards the cheap-gift switch and the more-games action to ChannelSdk through a SingletonCS
/// instance.
/// </summary>
public class SdkManager
{
    public static SdkManager GetInstance()
    {
        return SingletonCS<SdkManager>.Instance;
    }

    public bool isShowCheap
    {
        get { return ChannelSdk.IsShowCheap(); }
    }

    public void MoreGame()
    {
        ChannelSdk.MoreGame();
    }
}
