// Stand-in for DOTween (DG.Tweening). Not the real library: a DOMove tween moves its transform from
// where it was to the target over the duration as the frames pass, with Linear or the default OutQuad
// ease; Kill, KillAll and DOPause stop or pause tweens.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad }

    public class Tween
    {
        internal Transform target;
        internal Vector3 from, to;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal bool paused, killed;

        public void Kill()
        {
            killed = true;
            DOTween.Active.Remove(this);
        }

        internal void Step(float deltaTime)
        {
            if (paused || killed) return;
            if (!target) { Kill(); return; }
            elapsed += deltaTime;
            float t = duration <= 0 ? 1f : Mathf.Clamp01(elapsed / duration);
            float eased = ease == Ease.Linear ? t : 1 - (1 - t) * (1 - t);
            target.position = from + (to - from) * eased;
            if (t >= 1f) Kill();
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        internal static readonly List<Tween> Active = new List<Tween>();

        public static void Kill(object targetOrId)
        {
            foreach (var t in Active.Where(t => t == targetOrId || (object)t.target == targetOrId).ToArray()) t.Kill();
        }

        public static void KillAll()
        {
            foreach (var t in Active.ToArray()) t.Kill();
        }

        internal static void Step(float deltaTime)
        {
            foreach (var t in Active.ToArray()) t.Step(deltaTime);
        }

        internal static void Clear() => Active.Clear();
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored in this stub, unlike DOTween, which rounds the tweened
        /// values to whole numbers when snapping is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var tween = new Tweener { target = target, from = target.position, to = endValue, duration = duration };
            DOTween.Active.Add(tween);
            return tween;
        }

        /// <summary>
        /// Returns nothing in this stub, while DOTween's DOPause returns the number of tweens it
        /// paused.
        /// </summary>
        public static void DOPause(this Component target)
        {
            foreach (var t in DOTween.Active.Where(t => t.target == (object)target)) t.paused = true;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }
    }
}
