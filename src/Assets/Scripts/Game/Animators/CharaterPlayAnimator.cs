/*
 * Keeps a character cycling through idle animations. On the first loop pass it adds an end-of-clip
 * event to the Idle3 clip. Then, every 20 to 24 seconds, it cross-fades to Idle3 and, when Init
 * supplied a seek_list, schedules that entry's sound after seek_sound_time. When the event fires,
 * Idle3End resets the local position and fades into Idle4. PlayAudio and StopAudio only change
 * whether the next pass schedules sound.
 */
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using UnityEngine;

public class CharaterPlayAnimator : MonoBehaviour
{
    seek_list _seek;
    Animator _animator;
    GameObject t_sound;
    /// <summary>
    /// Starts true, so sound is scheduled unless StopAudio is called first.
    /// </summary>
    bool _playAudio = true;

    public void PlayAudio()
    {
        _playAudio = true;
    }
    public void StopAudio()
    {
        _playAudio = false;
    }
    public void Init(seek_list p_seek)
    {
        _seek = p_seek;
    }

    IEnumerator Start()
    {
        while (true)
        {
            if (_animator == null)
            {
                _animator = GetComponent<Animator>();

                for (int i = 0; i < _animator.runtimeAnimatorController.animationClips.Length; ++i)
                {
                    // Clips that already have events are skipped. If the same controller was set
                    // up earlier, Idle3 does not get a second Idle3End event.
                    if (_animator.runtimeAnimatorController.animationClips[i].events.Length > 0) continue;

                    if (_animator.runtimeAnimatorController.animationClips[i].name == "Idle3")
                    {
                        AnimationEvent evt = new AnimationEvent();
                        evt.time = _animator.runtimeAnimatorController.animationClips[i].length; //设置何时调用这个函数
                        evt.functionName = "Idle3End";  //设置要调用函数的名字
                        _animator.runtimeAnimatorController.animationClips[i].AddEvent(evt);  //在Idle3这个动画中添加事件
                    }
                }

                // Root motion lets the clip move the transform, and Idle3End undoes that drift.
                _animator.applyRootMotion = true;
                
            }

            _animator.CrossFade("Idle3", 0.05f, 0);

            if (_seek != null)
            {
                // Cancelling first keeps at most one pending StartPlayAudio call.
                if (IsInvoking("StartPlayAudio"))
                {
                    CancelInvoke("StartPlayAudio");
                }
                if (_playAudio)
                {
                    Invoke("StartPlayAudio", _seek.seek_sound_time);
                }
            }

            // The int overload of Random.Range excludes its upper bound, so the wait is 20 to 24
            // whole seconds.
            yield return new WaitForSeconds(Random.Range(20, 25));
        }
    }

    void StartPlayAudio()
    {
        // A new sound is built only when no earlier sound object is alive.
        if (t_sound == null)
        {
            t_sound = AudioBuilder.Instance.Build(_seek.seek_sound);
        }
    }
    void OnDestroy()
    {
        if (t_sound) GameObject.Destroy(t_sound);
    }
    void Idle3End()
    {
        transform.localPosition = Vector3.zero;
        _animator.CrossFade("Idle4", 0.05f, 0);
    }
}
