// A small working replacement for the DOTween plug-in: tweens change their target's value every
// frame by Time.deltaTime, a sequence plays its tweens one after another, and a hidden object of
// its own keeps them ticking.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad, InOutQuad, Flash }

    public abstract class Tween
    {
        internal object target;
        internal int loops = 1;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool killed;

        /// <summary>
        /// Advances the tween; true once it has ended.
        /// </summary>
        internal abstract bool Update(float deltaTime);

        internal abstract void Complete();

        internal virtual bool Targets(object obj)
        {
            return target == obj;
        }

        internal bool TargetGone()
        {
            return target is UnityEngine.Object obj && !obj;
        }

        internal void Ended()
        {
            try
            {
                onComplete?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }

    public class Tweener : Tween
    {
        readonly float duration;
        readonly Action begin;
        readonly Action<float> apply;
        float elapsed;
        int loopsDone;
        bool begun;

        internal Tweener(object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
        }

        internal override bool Update(float deltaTime)
        {
            if (!begun)
            {
                begun = true;
                begin();
            }
            elapsed += deltaTime;
            apply(Eased(duration <= 0 ? 1 : Math.Min(elapsed / duration, 1)));
            if (elapsed < duration)
            {
                return false;
            }
            loopsDone++;
            elapsed = 0;
            return loops != -1 && loopsDone >= loops;
        }

        internal override void Complete()
        {
            if (!begun)
            {
                begin();
            }
            apply(1);
            Ended();
        }

        /// <summary>
        /// Flash moves as Linear in this replacement.
        /// </summary>
        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.OutQuad:
                    return -t * (t - 2);
                case Ease.InOutQuad:
                    return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
                default:
                    return t;
            }
        }
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<Tween> items = new List<Tween>();
        int index;

        internal override bool Update(float deltaTime)
        {
            Tween current = items[index];
            if (current.TargetGone())
            {
                killed = true;
                return false;
            }
            if (current.Update(deltaTime))
            {
                current.Ended();
                index++;
            }
            return index >= items.Count;
        }

        internal override void Complete()
        {
            for (; index < items.Count; index++)
            {
                items[index].Complete();
            }
            Ended();
        }

        internal override bool Targets(object obj)
        {
            return items.Any(t => t.Targets(obj));
        }
    }

    class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Tick(Time.deltaTime);
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent ticker;

        internal static T Add<T>(T tween) where T : Tween
        {
            if (ticker == null)
            {
                tweens.Clear();
                ticker = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
                UnityEngine.Object.DontDestroyOnLoad(ticker.gameObject);
            }
            tweens.Add(tween);
            return tween;
        }

        internal static void Remove(Tween tween)
        {
            tweens.Remove(tween);
        }

        internal static void Tick(float deltaTime)
        {
            foreach (Tween tween in tweens.ToList())
            {
                if (tween.killed || tween.TargetGone())
                {
                    tween.killed = true;
                }
                else if (tween.Update(deltaTime))
                {
                    tween.killed = true;
                    tween.Ended();
                }
            }
            tweens.RemoveAll(t => t.killed);
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        /// <summary>
        /// Stops the tweens of the target, and with complete first sets their end values.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            List<Tween> found = tweens.Where(t => !t.killed && t.Targets(targetOrId)).ToList();
            foreach (Tween tween in found)
            {
                tween.killed = true;
                if (complete)
                {
                    tween.Complete();
                }
            }
            return found.Count;
        }

        public static bool IsTweening(object targetOrId, bool alsoCheckIfIsPlaying = false)
        {
            return tweens.Any(t => !t.killed && t.Targets(targetOrId));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }

        public static T SetLoops<T>(this T tween, int loops) where T : Tween
        {
            tween.loops = loops;
            return tween;
        }

        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        /// <summary>
        /// The tween leaves the running list and plays in the sequence after the ones before it.
        /// </summary>
        public static Sequence Append(this Sequence sequence, Tween tween)
        {
            DOTween.Remove(tween);
            sequence.items.Add(tween);
            return sequence;
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener To<T>(object target, Func<T> get, Action<T> set, Func<T, float, T> at, float duration)
        {
            T start = default(T);
            return DOTween.Add(new Tweener(target, duration, () => start = get(), t => set(at(start, t))));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localPosition, v => target.localPosition = v, (s, t) => Vector3.LerpUnclamped(s, endValue, t), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localScale, v => target.localScale = v, (s, t) => Vector3.LerpUnclamped(s, endValue, t), duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// Swings the scale around where it was, the swing dying away, and ends where it began.
        /// </summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            // elasticity is ignored in this stub, unlike DOTween, where it sets how far the scale
            // swings past its start, in the opposite direction from the punch, as it springs back.
            return To(target, () => target.localScale, v => target.localScale = v,
                (s, t) => s + punch * (Mathf.Sin(t * Mathf.PI * Math.Max(vibrato, 1)) * (1 - t)), duration).SetEase(Ease.Linear);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return To(target, () => target.color.a, a => target.color.a = a, (s, t) => s + (endValue - s) * t, duration);
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return To(target, () => target.color, c => target.color = c, (s, t) => Color.LerpUnclamped(s, endValue, t), duration);
        }
    }
}
