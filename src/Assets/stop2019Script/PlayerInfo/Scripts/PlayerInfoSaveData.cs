/*
 * Finds the current account's PlayerInfo in the saved setDat array and exposes its gift timestamps
 * and mail flags. GetPlayerInfo returns the entry whose uid matches; failing that, it claims the
 * first entry with uid 0; failing that, it appends a new entry and saves. The timestamp getters
 * turn stored milliseconds into seconds, and the setters store the raw value without saving.
 */
using System;
using UnityEngine;

public class PlayerInfoSaveData : Singleton<PlayerInfoSaveData>
{
    /// <summary>
    /// Captured once when the singleton is created. GetPlayerInfo writes the array back after
    /// resizing, because Array.Resize creates a new array.
    /// </summary>
    private PlayerInfo[] m_playerInfo = GameDataManager.gameData.setDat.playerInfo;

    #region
    public long FirstTime
    {
        get
        {
           PlayerInfo playerInfo  = GetPlayerInfo();
            long firstTime = 0;
            if (playerInfo != null)
            {
                firstTime = playerInfo.m_firstTime;
            }
            // Stored milliseconds become seconds. A stored 10 gives 0, so ActivityShowCtrl's day
            // check sees day 0.
            return firstTime / 1000;
        }
        set
        {
            PlayerInfo playerInfo = GetPlayerInfo();
            if (playerInfo != null)
            {
                playerInfo.m_firstTime = value;
            }
        }
    }

    public long SuperValueTime
    {
        get
        {
            PlayerInfo playerInfo = GetPlayerInfo();
            long superValueTime = 0;
            if (playerInfo != null)
            {
                superValueTime = playerInfo.m_superValueTime;
            }
            return superValueTime / 1000;
        }
        set
        {
            PlayerInfo playerInfo = GetPlayerInfo();
            if (playerInfo != null)
            {
                playerInfo.m_superValueTime = value;
            }
        }
    }
    #endregion

    #region Mail
    public void SetMailInfo(int mailCount)
    {
        PlayerInfo playerInfo = GetPlayerInfo();
        playerInfo.SetMailNum(mailCount);
    }

    public void RemoveMail(int index)
    {
        PlayerInfo playerInfo = GetPlayerInfo();
        playerInfo.RemoveMail(index);
    }

    public void SetMailIsWatch(int index)
    {
        PlayerInfo playerInfo = GetPlayerInfo();
        playerInfo.MailIsWatch(index);
    }

    public bool GetMailIsWatch(int index)
    {
        // Reads the flag directly, so index must be below 100.
        return GetPlayerInfo().m_mailInfo[index];
    }

    public int GetMailRedNum()
    {
        PlayerInfo playerInfo = GetPlayerInfo();

        int redNum = 0;

        // Counts unviewed flags among live mails only. A count of 3 with flags [true,false,false]
        // gives 2.
        for (int i = 0; i < playerInfo.m_mailCount; i++)
        {
            if (!playerInfo.m_mailInfo[i])
            {
                redNum++;
            }
        }

        return redNum;
    }

    public bool[] GetEmailInfo()
    {
        return GetPlayerInfo().m_mailInfo;
    }



    #endregion

    public PlayerInfo GetPlayerInfo()
    {
        PlayerInfo playerInfo = null;
        for (int i = 0; i < m_playerInfo.Length; i++)
        {
            // The scan stops at the first uid match or at the first uid 0 entry. It takes over a
            // uid 0 entry by writing the current uid into it.
            if (m_playerInfo[i].m_uid != 0)
            {
                if (m_playerInfo[i].m_uid == AccountSystem.Instance.uid)
                {
                    playerInfo = m_playerInfo[i];
                    break;
                }
            }
            else
            {
                m_playerInfo[i].m_uid = AccountSystem.Instance.uid;
                playerInfo = m_playerInfo[i];
                break;
            }
        }
        if (playerInfo == null)
        {
            Array.Resize(ref m_playerInfo, m_playerInfo.Length + 1);
            // The appended entry still has uid 0, so the next call claims it through the
            // empty-entry branch.
            m_playerInfo[m_playerInfo.Length - 1] = new PlayerInfo();
            playerInfo = m_playerInfo[m_playerInfo.Length - 1];
            GameDataManager.gameData.setDat.playerInfo = m_playerInfo;
            GameDataManager.GetInstance().Save();
        }
        return playerInfo;
    }  
}
