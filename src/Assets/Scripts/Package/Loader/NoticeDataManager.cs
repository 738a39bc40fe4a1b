/*
 * Queues notice strings with matching textures for a notice panel, and spawns a NoticeMono object
 * for each notice record. AddNoticeData stores each record. Once EnterGame is true, each record
 * gets a new GameObject whose NoticeMono receives AddString and RemoveString as callbacks.
 * AddString adds to two parallel queues and opens the panel if none exists. GetShowString and
 * GetShowTexture each remove and return the front item of their own list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NoticeDataManager : Singleton<NoticeDataManager>
{
    /// <summary>
    /// Setting EnterGame to true opens the panel at once, but only when strings are already queued
    /// and no scene object is named "NoticePanel".
    /// </summary>
    protected bool m_enterGame = false;
    public bool EnterGame
    {
        get { return m_enterGame; }
        set
        {
            m_enterGame = value;
            if (m_enterGame && m_allData.Count > 0 && !GameObject.Find("NoticePanel"))
            {
                NoticePanel panel = BasePanelManager.CreatePanel<NoticePanel>("NoticePanel");
            }
        }
    }
    /// <summary>
    /// m_allData and m_allTexture are parallel lists: AddString and RemoveString change both at the
    /// same index, while the two getters each pop only their own list.
    /// </summary>
    protected List<string> m_allData = new List<string>();
    protected List<NoticeData> m_allNotice = new List<NoticeData>();
    protected List<Texture> m_allTexture = new List<Texture>();
    /// <summary>
    /// Once 50 strings are held, AddString drops new strings, but it still runs the panel check.
    /// </summary>
    protected int m_maxNum = 50;

    public void AddNoticeData(NoticeData data)
    {
        m_allNotice.Add(data);
        if (m_enterGame)
        {
            GameObject go = new GameObject(data.title);
            NoticeMono mono = go.AddComponent<NoticeMono>();
            mono.SetData(data, AddString, RemoveString);
        }
    }

    /// <summary>
    /// Spawns one NoticeMono for every stored record whatever EnterGame is; spawned objects are not
    /// tracked, so each call spawns a full set again.
    /// </summary>
    public void AddNoticeData()
    {
        for (int i = 0; i < m_allNotice.Count; i++)
        {
            GameObject go = new GameObject(m_allNotice[i].title);
            NoticeMono mono = go.AddComponent<NoticeMono>();
            mono.SetData(m_allNotice[i], AddString, RemoveString);
        }
    }

    public void AddString(string str, Texture img)
    {
        if (m_allData.Count < m_maxNum)
        {
            m_allData.Add(str);
            m_allTexture.Add(img);
        }
        if (m_enterGame)
        {
            if (!GameObject.Find("NoticePanel"))
            {
                NoticePanel panel = BasePanelManager.CreatePanel<NoticePanel>("NoticePanel");
            }
        }
    }


    public void RemoveString(string str)
    {
        // Walks backward so RemoveAt does not shift entries that are still unvisited; every equal
        // string is removed along with the texture at the same index.
        for (int i = m_allData.Count - 1; i >= 0; i--)
        {
            if (m_allData[i] == str)
            {
                m_allData.RemoveAt(i);
                m_allTexture.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Returns null when empty. The texture is popped separately by GetShowTexture, so a caller
    /// keeps the pair aligned by calling both once per item.
    /// </summary>
    public string GetShowString()
    {
        string r = null;
        if (m_allData.Count > 0)
        {
            r = m_allData[0];
            m_allData.RemoveAt(0);
        }
        return r;
    }

    public Texture GetShowTexture()
    {
        Texture r = null;
        if (m_allTexture.Count > 0)
        {
            r = m_allTexture[0];
            m_allTexture.RemoveAt(0);
        }

        return r;
    }
}
