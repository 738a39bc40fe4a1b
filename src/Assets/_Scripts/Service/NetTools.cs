// Network log helper.
using UnityEngine;

public static class NetTools
{
    public static void Log(string p_msg)
    {
        Debug.Log("[NET] " + p_msg);
    }
}
