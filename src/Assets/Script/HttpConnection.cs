// HTTP GET, or POST of a form, through WWW on a coroutine of its own object, calling back when done.
using System.Collections;
using UnityEngine;

/// <summary>
/// HTTP GET (或表单 POST) 请求: 挂在隐藏物体上的协程, 完成后回调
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

    public void Connect(string p_url, System.Action<WWW> p_callback, WWWForm p_form = null)
    {
        StartCoroutine(Request(p_url, p_callback, p_form));
    }

    private IEnumerator Request(string p_url, System.Action<WWW> p_callback, WWWForm p_form)
    {
        WWW l_www = p_form == null ? new WWW(p_url) : new WWW(p_url, p_form);
        while (!l_www.isDone)
        {
            yield return null;
        }
        p_callback(l_www);
    }
}
