/*
 * Holds this session's notices, read from the notice table when the singleton is first created,
 * together with the Board transforms of opened notice popups.
 */
using System.Collections.Generic;
using UnityEngine;

public class NoticeBoardData : SingletonCS<NoticeBoardData>
{
    public class NoticeData
    {
        public string m_title;
        public string m_content;
    }

    public List<NoticeData> NoticeList = new List<NoticeData>();
    /// <summary>
    /// PopUiManager appends one Board transform here for each notice popup it opens.
    /// </summary>
    public List<Transform> NoticeBoardList = new List<Transform>();

    // This session's notices come from the notice table.
    public NoticeBoardData()
    {
        ConfigTable notice = new ConfigTable("notice");
        for (int i = 0; i < notice.num(); i++)
            NoticeList.Add(new NoticeData { m_title = notice.get(i, "title"), m_content = notice.get(i, "content") });
    }
}
