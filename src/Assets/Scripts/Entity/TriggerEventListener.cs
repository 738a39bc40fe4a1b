// Forwards the trigger messages of the object it sits on to delegates, so that code elsewhere hears what touches it.
using UnityEngine;

public class TriggerEventListener : MonoBehaviour
{
    public delegate void TriggerDelegate(Collider p_other);

    public TriggerDelegate mTriggerEnter;
    public TriggerDelegate mTriggerExit;

    /// <summary> 取物体上的监听, 没有时添加 </summary>
    public static TriggerEventListener Get(GameObject p_obj)
    {
        TriggerEventListener t_listener = p_obj.GetComponent<TriggerEventListener>();
        if (t_listener == null)
            t_listener = p_obj.AddComponent<TriggerEventListener>();
        return t_listener;
    }

    void OnTriggerEnter(Collider p_other)
    {
        if (mTriggerEnter != null)
            mTriggerEnter(p_other);
    }

    void OnTriggerExit(Collider p_other)
    {
        if (mTriggerExit != null)
            mTriggerExit(p_other);
    }
}
