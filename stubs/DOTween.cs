// Stand-in for DOTween (DG.Tweening): tweens that the frame loop advances, interpolating for real
// from the value at their start to their end value, with delays, loops, eases and onComplete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum Ease
    {
        OutQuad,
        Linear
    }

    public class Tweener
    {
        internal static readonly List<Tweener> all = new List<Tweener>();

        public TweenCallback onComplete;
        internal readonly UnityEngine.Object target;
        readonly Func<Action<float>> begin;
        readonly float duration;
        Action<float> apply;
        float delay;
        float elapsed;
        int loops = 1;
        LoopType loopType;
        Ease ease;
        bool playing = true;
        bool killed;

        /// <summary>
        /// begin reads the start value when the tween starts and gives what sets the value at a
        /// point from 0 to 1.
        /// </summary>
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            all.Add(this);
        }

        internal static void UpdateAll(float deltaTime)
        {
            foreach (Tweener t in all.ToList())
            {
                t.Update(deltaTime);
            }
            all.RemoveAll(t => t.killed);
        }

        void Update(float deltaTime)
        {
            if (target == null)
            {
                killed = true;
            }
            if (killed || !playing)
            {
                return;
            }
            elapsed += deltaTime;
            float time = elapsed - delay;
            if (time < 0)
            {
                return;
            }
            if (apply == null)
            {
                apply = begin();
            }
            int loop = (int)(time / duration);
            if (loops >= 0 && loop >= loops)
            {
                Complete(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
                return;
            }
            float position = time / duration - loop;
            apply(Eased(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - position : position));
        }

        float Eased(float position)
        {
            return ease == Ease.Linear ? position : position * (2 - position);
        }

        void Complete(float position)
        {
            (apply ?? (apply = begin()))(position);
            killed = true;
            onComplete?.Invoke();
        }

        public Tweener SetLoops(int loops, LoopType loopType = LoopType.Restart)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public void Pause()
        {
            playing = false;
        }

        public void Play()
        {
            playing = true;
        }

        /// <summary>
        /// Goes back to the start value and plays again.
        /// </summary>
        public void Restart(bool includeDelay = true, float changeDelayTo = -1)
        {
            if (changeDelayTo >= 0)
            {
                delay = changeDelayTo;
            }
            elapsed = includeDelay ? 0 : delay;
            apply?.Invoke(0);
            playing = true;
        }

        public bool IsPlaying()
        {
            return playing && !killed;
        }

        public void Kill(bool complete = false)
        {
            if (complete && !killed)
            {
                Complete(1);
            }
            killed = true;
        }

        internal static Tweener To(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = get();
                return t => set(Vector3.Lerp(from, to, t));
            });
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Kills the tweens of the target, completing them first (their onComplete included) when
        /// asked.
        /// </summary>
        public static void DOKill(this Component target, bool complete = false)
        {
            // Returns nothing, unlike DOTween's DOKill, which gives the number of tweens it
            // killed.
            foreach (Tweener t in Tweener.all.Where(w => w.target == target).ToList())
            {
                t.Kill(complete);
            }
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 to, float duration)
        {
            return Tweener.To(t, () => t.localPosition, v => t.localPosition = v, to, duration);
        }

        public static Tweener DOLocalMoveX(this Transform t, float x, float duration)
        {
            return new Tweener(t, duration, () =>
            {
                float from = t.localPosition.x;
                return p => t.localPosition = new Vector3(from + (x - from) * p, t.localPosition.y, t.localPosition.z);
            });
        }

        public static Tweener DOMove(this Transform t, Vector3 to, float duration)
        {
            return Tweener.To(t, () => t.position, v => t.position = v, to, duration);
        }

        public static Tweener DOScale(this Transform t, float to, float duration)
        {
            return Tweener.To(t, () => t.localScale, v => t.localScale = v, Vector3.one * to, duration);
        }

        public static Tweener DORotate(this Transform t, Vector3 to, float duration)
        {
            // This is a straight lerp of the local Euler angles, and DOLocalRotate below shares
            // it; DOTween's DORotate tweens the world rotation and by default never turns beyond
            // 360 degrees.
            return Tweener.To(t, () => t.localEulerAngles, v => t.localEulerAngles = v, to, duration);
        }

        public static Tweener DOLocalRotate(this Transform t, Vector3 to, float duration)
        {
            return DORotate(t, to, duration);
        }

        public static Tweener DOSizeDelta(this RectTransform t, Vector2 to, float duration)
        {
            return Tweener.To(t, () => t.sizeDelta, v => t.sizeDelta = v, to, duration);
        }

        public static Tweener DOColor(this Graphic g, Color to, float duration)
        {
            return new Tweener(g, duration, () =>
            {
                Color from = g.color;
                return t => g.color = Color.Lerp(from, to, t);
            });
        }
    }
}
