// Stand-in for the DOTween tweening library (DG.Tweening), not its code: tweens that the engine
// stand-in's frame loop advances. Only the members that the game calls.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad }

    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class Tween
    {
        internal Ease ease = Ease.OutQuad;

        internal float Eval(float p)
        {
            return ease == Ease.Linear ? p : p * (2 - p);
        }
    }

    public class Tweener : Tween
    {
    }

    public static class DOTween
    {
        // The start value is read on the tween's first frame; the last frame sets the end value.
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            Tweener tween = new Tweener();
            float start = 0;
            float elapsed = -1;
            EngineLoop.Add(dt =>
            {
                if (elapsed < 0)
                {
                    start = getter();
                    elapsed = 0;
                }
                elapsed += dt;
                if (elapsed >= duration)
                {
                    setter(endValue);
                    return false;
                }
                setter(start + (endValue - start) * tween.Eval(elapsed / duration));
                return true;
            });
            return tween;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static readonly System.Random shakes = new System.Random();

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.position.x, x => target.position.x = x, endValue, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.position.y, y => target.position.y = y, endValue, duration);
        }

        /// <summary>
        /// Moves the target to vibrato points around where it stood, each up to strength away and
        /// turned from the last by half a turn give or take randomness degrees, fading out if asked;
        /// it ends where it started.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            Vector3 start = target.position;
            float elapsed = 0;
            int point = -1;
            double angle = shakes.NextDouble() * 2 * Math.PI;
            EngineLoop.Add(dt =>
            {
                elapsed += dt;
                if (elapsed >= duration)
                {
                    target.position = start;
                    return false;
                }
                int now = (int)(elapsed / duration * vibrato);
                if (now != point)
                {
                    point = now;
                    angle += Math.PI + (shakes.NextDouble() * 2 - 1) * randomness * Math.PI / 180;
                    float reach = strength * (fadeOut ? 1 - elapsed / duration : 1);
                    float x = start.x + reach * (float)Math.Cos(angle);
                    float y = start.y + reach * (float)Math.Sin(angle);
                    target.position = snapping ? new Vector3((float)Math.Round(x), (float)Math.Round(y), start.z) : new Vector3(x, y, start.z);
                }
                return true;
            });
            return new Tweener();
        }
    }
}
