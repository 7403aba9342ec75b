public class SdkManager
{
    static SdkManager m_instance;

    public static SdkManager GetInstance()
    {
        if (m_instance == null)
            m_instance = new SdkManager();
        return m_instance;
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
