/*
 * Per-account saved record holding the uid, two gift dismissal timestamps in milliseconds, and 100
 * mail viewed flags. Flag slot i matches mail index i, and m_mailCount counts the live entries.
 * The mail methods keep that alignment and save after a change.
 */
using UnityEngine;

public class PlayerInfo
{
    /// <summary>
    /// 玩家ID
    /// </summary>
    public long m_uid;
    /// <summary>
    /// 首发Gift
    /// </summary>
    public long m_firstTime;
    /// <summary>
    /// 超级值Gift
    /// </summary>
    public long m_superValueTime;
    /// <summary>
    /// 邮件数量
    /// </summary>
    public int m_mailCount;
    /// <summary>
    /// 邮件状态
    /// </summary>
    public bool[] m_mailInfo;

    public PlayerInfo()
    {
        m_uid = 0;
        m_firstTime = 0;
        m_superValueTime = 0;
        m_mailCount = 0;
        // The mail methods index this array without resizing, so a mail index above 99 has no
        // slot.
        m_mailInfo = new bool[100];
        for (int i = 0; i < 100; i++)
        {
            m_mailInfo[i] = false;
        }
    }

    public PlayerInfo(long uid, long firstTime, long superValueTime)
    {
        m_uid = uid;
        m_firstTime = firstTime;
        m_superValueTime = superValueTime;
    }

    /// <summary>
    /// 移除邮件
    /// </summary>
    /// <param name="index"></param>
    public void RemoveMail(int index)
    {
        // Shifts later flags down one and clears slot 99. Removing index 1 from [a,b,c,...] leaves
        // [a,c,...].
        for (int i = index; i < 99; i++)
        {
            m_mailInfo[i] = m_mailInfo[i + 1];
        }
        m_mailInfo[99] = false;
        m_mailCount--;
        GameDataManager.GetInstance().Save();
    }

    /// <summary>
    /// 设置邮件数量(逻辑数据)
    /// </summary>
    /// <param name="mailCount"></param>
    public void SetMailNum(int mailCount)
    {
        if (mailCount > m_mailCount)
        {
            // Growing from 3 to 5 mails resets slots 3 and 4 to unviewed. The loop stops at 100,
            // and the line after the if clamps the count to 100.
            for (int i = m_mailCount; i < mailCount && i < 100; i++)
            {
                m_mailInfo[i] = false;
            }
            m_mailCount = mailCount;
            GameDataManager.GetInstance().Save();
        }
        m_mailCount = mailCount > 100 ? 100 : mailCount;   
    }

    /// <summary>
    /// 邮件已经查看
    /// </summary>
    /// <param name="index"></param>
    public void MailIsWatch(int index)
    {
        // Saves only when the flag actually changes.
        if (!m_mailInfo[index])
        {
            m_mailInfo[index] = true;
            GameDataManager.GetInstance().Save();
        }
    }
}
