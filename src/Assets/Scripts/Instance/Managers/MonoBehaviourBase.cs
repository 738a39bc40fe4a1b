/*
 * Runs, queries and cancels delayed calls named by a delegate; only its method name reaches
 * Unity's Invoke, so that method must exist on this component.
 */
using UnityEngine;

/// <summary>
/// MonoBehaviour基类: 以委托代替方法名的延时调用
/// </summary>
public class MonoBehaviourBase : MonoBehaviour
{
    public void InvokeFunc(System.Action p_func, float p_time)
    {
        Invoke(p_func.Method.Name, p_time);
    }

    public bool IsInvokingFunc(System.Action p_func)
    {
        return IsInvoking(p_func.Method.Name);
    }

    public void CancelInvokeFunc(System.Action p_func)
    {
        CancelInvoke(p_func.Method.Name);
    }
}
