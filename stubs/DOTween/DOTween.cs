// Stand-in for DOTween (DG.Tweening): only the tweens that the game's scripts start. They really
// change their values over the stand-in engine's frames, linearly, and call OnComplete at the end.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Only Linear exists here; DOTween's Ease has many more values.
    /// </summary>
    public enum Ease { Linear }

    public enum RotateMode { Fast, FastBeyond360 }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal Component target;
        internal float duration;
        internal Func<Action<float>> begin;
        private Action<float> apply;
        private TweenCallback onComplete;
        private float delay;
        private float elapsed;
        private int loops = 1;

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>
        /// The ease is ignored, and every tween runs linearly, whereas DOTween applies the chosen
        /// ease, OutQuad by default.
        /// </summary>
        public Tweener SetEase(Ease ease) => this;

        /// <summary>
        /// -1 loops for ever; each loop starts again from the start value.
        /// </summary>
        public Tweener SetLoops(int loops)
        {
            this.loops = loops;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        /// <summary>
        /// False once the tween is over, or its target is gone.
        /// </summary>
        internal bool update(float deltaTime)
        {
            elapsed += deltaTime;
            float t = elapsed - delay;
            if (target == null || t < 0)
            {
                return target != null;
            }
            if (loops >= 0 && t >= duration * loops - 0.0001f)
            {
                complete();
                return false;
            }
            apply ??= begin();
            apply(t % duration / duration);
            return true;
        }

        internal void complete()
        {
            apply ??= begin();
            apply(1);
            onComplete?.Invoke();
        }
    }

    /// <summary>
    /// DOTween's own object, which runs the tweens on each frame.
    /// </summary>
    public class DOTweenComponent : MonoBehaviour
    {
        private static DOTweenComponent instance;
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        internal static Tweener add(Component target, float duration, Func<Action<float>> begin)
        {
            if (instance == null)
            {
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenComponent>();
            }
            var tween = new Tweener { target = target, duration = duration, begin = begin };
            tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            foreach (Tweener tween in tweens.ToList())
            {
                if (tweens.Contains(tween) && !tween.update(Time.deltaTime))
                {
                    tweens.Remove(tween);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration) => DOTweenComponent.add(target, duration, () =>
        {
            Vector3 from = target.localScale;
            return p => target.localScale = Vector3.Lerp(from, new Vector3(endValue, endValue, endValue), p);
        });

        /// <summary>
        /// The mode is ignored: the Euler angles are lerped component by component, whereas
        /// DOTween's Fast mode takes the shortest way round and FastBeyond360 may turn past 360
        /// degrees.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => DOTweenComponent.add(target, duration, () =>
        {
            Vector3 from = target.localEulerAngles;
            return p => target.localEulerAngles = Vector3.Lerp(from, endValue, p);
        });

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) => DOTweenComponent.add(target, duration, () =>
        {
            Vector3 from = target.position;
            return p => target.position = Vector3.Lerp(from, endValue, p);
        });

        public static Tweener DOFade(this Graphic target, float endValue, float duration) => DOTweenComponent.add(target, duration, () =>
        {
            float from = target.color.a;
            return p => target.color = new Color(target.color.r, target.color.g, target.color.b, from + (endValue - from) * p);
        });

        /// <summary>
        /// Stops the target's tweens; with complete they jump to their end and call OnComplete.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            List<Tweener> killed = DOTweenComponent.tweens.Where(t => t.target == target).ToList();
            foreach (Tweener tween in killed)
            {
                DOTweenComponent.tweens.Remove(tween);
                if (complete)
                {
                    tween.complete();
                }
            }
            return killed.Count;
        }
    }
}
