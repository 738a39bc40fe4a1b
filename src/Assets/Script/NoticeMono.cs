/*
 * Drives one notice through its lifetime using server time and coroutines. SetData checks the date
 * window from starttime to overtime. Inside the window it arms EndTime and checks the daily
 * window; after the window it removes the notice; before the window it waits in StartTime.
 * IsInTime compares the server's hour and minute with starthour and endhour, then either shows at
 * once or waits m_waitTime seconds, and arms WaitForEndTime for the daily end. InvokeShow then
 * calls the add callback every interval seconds, and each ending path goes through DestroyObj.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class NoticeMono : MonoBehaviour
{
    NoticeData m_data;
    GameDelegate.StringCallBack m_addStringCallBack;
    GameDelegate.StringCallBack1 m_removeStringCallBace;
    protected Texture m_img;

    int m_waitTime = 0;
    int m_waitEndTime = 0;

    void Awake()
    {

    }

    public void SetData(NoticeData data, GameDelegate.StringCallBack addCall, GameDelegate.StringCallBack1 removeCall)
	{
        m_data = data;
        // Callbacks are combined with +=, so each SetData call adds another subscription.
        m_addStringCallBack += addCall;
        m_removeStringCallBace += removeCall;
        // Dividing by 1000 puts the server time in the same seconds units used for starttime and
        // overtime here.
        long now = Singleton<ServerConnection>.Instance.serverTime / 1000;
        if (now > m_data.starttime && now < m_data.overtime)
        {
            StartCoroutine("EndTime");
            IsInTime();
        }
        else if (now > m_data.overtime)
        {
            DestroyObj();
        }
        else
        {
            StartCoroutine("StartTime");
        }
        GetImg(data.image);
    }

    protected void IsInTime()
    {
        int[] nowhour = new int[2];
        string[] starthour = m_data.starthour.Split(':');
        string[] endhour = m_data.endhour.Split(':');
        nowhour[0] = Singleton<ServerConnection>.Instance.serverDate.Hour;
        nowhour[1] = Singleton<ServerConnection>.Instance.serverDate.Minute;
        // Example: start "9:30", end "18:00", server time 10:45:20. Hour 10 >= 9, minute 45 > 30
        // and 10 < 18, so the notice shows now and m_waitEndTime = 8*3600 - 45*60 - 20 = 26080
        // seconds.
        if (nowhour[0] >= int.Parse(starthour[0]))
        {
            if (nowhour[1] > int.Parse(starthour[1]))
            {
                if (nowhour[0] < int.Parse(endhour[0]))
                {
                    StartCoroutine("InvokeShow");
                    m_waitEndTime = (int.Parse(endhour[0]) - nowhour[0]) * 3600 + (int.Parse(endhour[1]) - nowhour[1]) * 60 - Singleton<ServerConnection>.Instance.serverDate.Second;
                    StartCoroutine("WaitForEndTime");
                }
                else if (nowhour[0] == int.Parse(endhour[0]))
                {
                    if (nowhour[1] < int.Parse(endhour[1]))
                    {
                        StartCoroutine("InvokeShow");
                        m_waitEndTime = (int.Parse(endhour[0]) - nowhour[0]) * 3600 + (int.Parse(endhour[1]) - nowhour[1]) * 60 - Singleton<ServerConnection>.Instance.serverDate.Second;
                        StartCoroutine("WaitForEndTime");
                    }
                    else
                    {
                        DestroyObj();
                    }
                }
                else
                {
                    DestroyObj();
                }
            }
            else
            {
                // This branch is reached whenever the current minute is not past the start minute,
                // even in a later hour. At 10:15 with start 9:30, m_waitTime is negative, the wait
                // ends on the next frame, and the notice shows almost at once.
                if (nowhour[0] < int.Parse(endhour[0]))
                {
                    m_waitTime = (int.Parse(starthour[0]) - nowhour[0]) * 3600 + (int.Parse(starthour[1]) - nowhour[1]) * 60 - Singleton<ServerConnection>.Instance.serverDate.Second;
                    StartCoroutine("WaitForTime");
                    m_waitEndTime = (int.Parse(endhour[0]) - nowhour[0]) * 3600 + (int.Parse(endhour[1]) - nowhour[1]) * 60 - Singleton<ServerConnection>.Instance.serverDate.Second;
                    StartCoroutine("WaitForEndTime");
                }
                else if (nowhour[0] == int.Parse(endhour[0]))
                {
                    if (nowhour[1] < int.Parse(endhour[1]))
                    {
                        m_waitTime = (int.Parse(starthour[0]) - nowhour[0]) * 3600 + (int.Parse(starthour[1]) - nowhour[1]) * 60 - Singleton<ServerConnection>.Instance.serverDate.Second;
                        StartCoroutine("WaitForTime");
                        m_waitEndTime = (int.Parse(endhour[0]) - nowhour[0]) * 3600 + (int.Parse(endhour[1]) - nowhour[1]) * 60 - Singleton<ServerConnection>.Instance.serverDate.Second;
                        StartCoroutine("WaitForEndTime");
                    }
                    else
                    {
                        DestroyObj();
                    }
                }
                else
                {
                    DestroyObj();
                }
            }
        }
        else
        {
            // Example: server time 8:50:00 with start 9:30 gives m_waitTime = 3600 - 1200 - 0 =
            // 2400 seconds.
            m_waitTime = (int.Parse(starthour[0]) - nowhour[0]) * 3600 + (int.Parse(starthour[1]) - nowhour[1]) * 60 - Singleton<ServerConnection>.Instance.serverDate.Second;
            StartCoroutine("WaitForTime");
            m_waitEndTime = (int.Parse(endhour[0]) - nowhour[0]) * 3600 + (int.Parse(endhour[1]) - nowhour[1]) * 60 - Singleton<ServerConnection>.Instance.serverDate.Second;
            StartCoroutine("WaitForEndTime");
        }
    }

    private void DestroyObj()
    {
        // The key title + content must match the one passed to the add callback so the receiver
        // can find the entry.
        m_removeStringCallBace(m_data.title + m_data.content);
        StopAllCoroutines();
        DestroyObject(gameObject);
    }

    IEnumerator StartTime()
    {
        // Waits the seconds left until starttime, then runs the same steps SetData uses inside the
        // window.
        yield return new WaitForSeconds(m_data.starttime - Singleton<ServerConnection>.Instance.serverTime / 1000);
        StartCoroutine("EndTime");
        IsInTime();
    }

    IEnumerator InvokeShow()
    {
        m_addStringCallBack(m_data.title + m_data.content, m_img);
        // InvokeShow restarts itself by name after each interval, so it repeats until
        // StopAllCoroutines; interval is parsed on every pass.
        yield return new WaitForSeconds(int.Parse(m_data.interval));
        StartCoroutine("InvokeShow");
    }

    IEnumerator WaitForTime()
    {
        yield return new WaitForSeconds(m_waitTime);
        m_waitTime = 0;
        StartCoroutine("InvokeShow");
    }

    IEnumerator WaitForEndTime()
    {
        yield return new WaitForSeconds(m_waitEndTime);
        StopAllCoroutines();
        DestroyObj();
    }

    IEnumerator EndTime()
    {
        yield return new WaitForSeconds(m_data.overtime - Singleton<ServerConnection>.Instance.serverTime / 1000);
        StopAllCoroutines();
        DestroyObj();
    }

    public void GetImg(string imgName)
    {
        // The image name is appended to the notice resource folder on NetProtocols.HOST.
        StartCoroutine(GETIMG("http://" + NetProtocols.HOST + "/hideseek/backstage/resource/notice/", imgName));
    }

    IEnumerator GETIMG(string url, string imgName)
    {
        WWW www = new WWW(url + imgName);
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
        }
        else
        {
            // m_img is set only on success; shows before the download finishes pass a null
            // texture.
            m_img = www.texture;
        }
    }
}
