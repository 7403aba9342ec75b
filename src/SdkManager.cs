public class SdkManager
{
    static SdkManager m_instance;

    public static SdkManager GetInstance()
    {
        return m_instance ?? (m_instance = new SdkManager());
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
