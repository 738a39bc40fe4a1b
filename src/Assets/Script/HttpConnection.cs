// HTTP GET through WWW on a coroutine of its own object, calling back when done.
using System.Collections;
using UnityEngine;

/// <summary>
/// HTTP GET 请求: 挂在隐藏物体上的协程, 完成后回调
/// </summary>
public class HttpConnection : MonoBehaviour
{
    private static HttpConnection _instance;
    public static HttpConnection Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject l_go = new GameObject("HttpConnection");
                DontDestroyOnLoad(l_go);
                _instance = l_go.AddComponent<HttpConnection>();
            }
            return _instance;
        }
    }

    public void Connect(string p_url, System.Action<WWW> p_callback)
    {
        StartCoroutine(Request(p_url, p_callback));
    }

    private IEnumerator Request(string p_url, System.Action<WWW> p_callback)
    {
        WWW l_www = new WWW(p_url);
        while (!l_www.isDone)
        {
            yield return null;
        }
        p_callback(l_www);
    }
}
