// Stand-in for DOTween (DG.Tweening), not its code: linear tweens from the current value, advanced
// by a hidden object's Update; a zero duration applies the end value at once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        private readonly Action<float> _apply;
        private readonly float _duration;
        private float _elapsed;
        private TweenCallback _onComplete;

        internal Tween(Action<float> apply, float duration)
        {
            _apply = apply;
            _duration = duration;
            if (duration <= 0f)
                apply(1f);
            TweenRunner.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            _onComplete = action;
            return this;
        }

        // Returns true once the end value is reached and the callback made.
        internal bool Advance(float deltaTime)
        {
            _elapsed += deltaTime;
            float progress = _duration <= 0f ? 1f : Math.Min(_elapsed / _duration, 1f);
            _apply(progress);
            if (progress < 1f)
                return false;
            _onComplete?.Invoke();
            return true;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOFade(this AudioSource target, float endValue, float duration)
        {
            float from = target.volume;
            // Here t is applied as is; DOTween's own tweens ease with OutQuad unless another ease
            // is set.
            return new Tween(t => target.volume = from + (endValue - from) * t, duration);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return new Tween(t => target.localScale = Vector3.Lerp(from, endValue, t), duration);
        }
    }

    internal class TweenRunner : MonoBehaviour
    {
        private static TweenRunner _instance;
        private readonly List<Tween> _tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (!_instance)
                _instance = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            _instance._tweens.Add(tween);
        }

        private void Update()
        {
            foreach (var tween in _tweens.ToArray())
            {
                if (tween.Advance(Time.deltaTime))
                    _tweens.Remove(tween);
            }
        }
    }
}
