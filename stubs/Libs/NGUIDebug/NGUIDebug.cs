// Stand-in for NGUI's NGUIDebug: logs its arguments, joined by ", ", like Debug.Log.
using UnityEngine;

public class NGUIDebug
{
    public static void Log(params object[] objs)
    {
        Debug.Log(string.Join(", ", objs));
    }
}
