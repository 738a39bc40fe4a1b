// Darkens the screen and brings it back: chained steps (fade in, pause, fade out) run one after the other.
using System.Collections.Generic;
using UnityEngine;

public class Fader : MonoBehaviour
{
    private static Fader _instance;
    private Queue<Vector2> _steps = new Queue<Vector2>(); // x: 要到达的不透明度, y: 用时
    /// <summary>
    /// _last is the target of the newest queued step, used by Pause; _from and _elapsed track the
    /// step at the front of the queue.
    /// </summary>
    private float _last, _from, _elapsed;

    /// <summary> 遮罩的不透明度: 0 看得见场景, 1 全黑 </summary>
    public float alpha { get; private set; }

    public static Fader Instance
    {
        get
        {
            if (_instance == null)
                _instance = new GameObject("Fader").AddComponent<Fader>();
            return _instance;
        }
    }

    /// <summary>
    /// Each step returns this Fader, so FadeIn(1).Pause(2).FadeOut(1) darkens over 1 s, holds 2 s,
    /// then clears over 1 s.
    /// </summary>
    public Fader FadeIn(float p_time)
    {
        return Add(1, p_time);
    }

    public Fader Pause(float p_time)
    {
        return Add(_last, p_time);
    }

    public Fader FadeOut(float p_time)
    {
        return Add(0, p_time);
    }

    private Fader Add(float p_alpha, float p_time)
    {
        // An idle queue means the new step starts from the current opacity; otherwise Update sets
        // _from as each step ends.
        if (_steps.Count == 0)
        {
            _from = alpha;
            _elapsed = 0;
        }
        _steps.Enqueue(new Vector2(p_alpha, p_time));
        _last = p_alpha;
        return this;
    }

    void Update()
    {
        if (_steps.Count == 0)
            return;
        Vector2 t_step = _steps.Peek();
        _elapsed += Time.deltaTime;
        // A zero-length step ends in one frame. Example: 0.5 s into a 2 s fade from 0 to 1 gives
        // t_p 0.25 and alpha 0.25.
        float t_p = t_step.y > 0 ? _elapsed / t_step.y : 1;
        alpha = Mathf.Lerp(_from, t_step.x, t_p);
        if (t_p >= 1)
        {
            _steps.Dequeue();
            _from = alpha;
            _elapsed = 0;
        }
    }
}
