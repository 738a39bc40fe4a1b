// Stand-in for DOTween (DG.Tweening): tweens made by DOTween.To, run on Engine.OnFrame with Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public delegate void TweenCallback();

    /// <summary>
    /// Only float, Vector2 and Vector3 tweens can be made here, while DOTween.To also tweens other
    /// value types such as int and Color.
    /// </summary>
    public static class DOTween
    {
        internal static readonly List<Tweener> running = new List<Tweener>();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = getter();
            return Start(new Tweener(t => setter(from + (endValue - from) * t), duration));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            Vector2 from = getter();
            return Start(new Tweener(t => setter(from + (endValue - from) * t), duration));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 from = getter();
            return Start(new Tweener(t => setter(from + (endValue - from) * t), duration));
        }

        static Tweener Start(Tweener tween)
        {
            running.Add(tween);
            Engine.OnFrame -= Tick;
            Engine.OnFrame += Tick;
            return tween;
        }

        static void Tick()
        {
            foreach (Tweener tween in running.ToArray())
            {
                tween.Step(Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// Only OnComplete and Kill are kept, while DOTween's tweens also take settings such as
    /// SetEase, SetDelay and SetLoops, so here the ease always stays OutQuad and nothing loops or
    /// waits.
    /// </summary>
    public class Tweener
    {
        private readonly Action<float> _apply;
        private readonly float _duration;
        private float _elapsed;
        private TweenCallback _onComplete;

        internal Tweener(Action<float> apply, float duration)
        {
            _apply = apply;
            _duration = duration;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            _onComplete = action;
            return this;
        }

        // complete: jump to the end value and call OnComplete, as DOTween does.
        public void Kill(bool complete = false)
        {
            if (DOTween.running.Remove(this) && complete)
            {
                Finish();
            }
        }

        internal void Step(float deltaTime)
        {
            if (!DOTween.running.Contains(this))
            {
                return;
            }
            _elapsed += deltaTime;
            if (_elapsed < _duration)
            {
                float t = _elapsed / _duration;
                _apply(t * (2 - t)); // Ease.OutQuad, DOTween's default
            }
            else
            {
                Kill(true);
            }
        }

        private void Finish()
        {
            _apply(1);
            if (_onComplete != null)
            {
                _onComplete();
            }
        }
    }
}
