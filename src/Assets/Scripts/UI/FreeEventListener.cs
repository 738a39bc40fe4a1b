/*
 * Keeps an ordered list of listener delegates and calls each with the arguments of SendEvent.
 * Those arguments are kept, so a listener added later can be called with them at once. Every call
 * goes through reflection, which matches the arguments to the listener's parameters by position.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 游戏事件: 添加/移除监听, 发出事件时以事件参数调用每个监听
/// </summary>
public class FreeEventListener
{
    private List<Delegate> _listeners = new List<Delegate>();

    /// <summary> 上一次事件的参数 </summary>
    private object[] _lastArgs = new object[0];

    /// <summary>
    /// 添加监听
    /// </summary>
    /// <param name="p_action">监听方法</param>
    /// <param name="p_callNow">是否立即以上一次事件的参数调用一次</param>
    public void AddListener(Delegate p_action, bool p_callNow = false)
    {
        // An equal delegate, with the same method and target, is not added twice.
        if (!_listeners.Contains(p_action))
        {
            _listeners.Add(p_action);
        }
        if (p_callNow)
        {
            // Before any SendEvent the stored arguments are empty, so every parameter gets its
            // default.
            Call(p_action, _lastArgs);
        }
    }

    public void RemoveListener(Delegate p_action)
    {
        _listeners.Remove(p_action);
    }

    public void Clear()
    {
        _listeners.Clear();
    }

    public void SendEvent(params object[] p_args)
    {
        _lastArgs = p_args;
        // The copy lets listeners add or remove listeners during a send without upsetting the
        // loop.
        Delegate[] l_listeners = _listeners.ToArray();
        for (int i = 0; i < l_listeners.Length; i++)
        {
            Call(l_listeners[i], p_args);
        }
    }

    /// <summary> 参数多则截去, 少则补默认值 </summary>
    private static void Call(Delegate p_action, object[] p_args)
    {
        System.Reflection.ParameterInfo[] l_params = p_action.Method.GetParameters();
        object[] l_args = new object[l_params.Length];
        for (int i = 0; i < l_params.Length; i++)
        {
            Type l_type = l_params[i].ParameterType;
            // A null or missing argument becomes the default: for (int a, string b), args (5) give
            // (5, null), and (null) gives (0, null).
            l_args[i] = i < p_args.Length && p_args[i] != null ? p_args[i] : (l_type.IsValueType ? Activator.CreateInstance(l_type) : null);
        }
        p_action.DynamicInvoke(l_args);
    }
}
