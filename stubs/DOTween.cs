// A small working replacement for the DOTween library, not the library itself: DOMove and DOJump
// tween a Transform on the engine's frames by Time.deltaTime, end on the end value and then call
// OnComplete once. A tween lives on its target's object, so a scene load drops it with the object.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener : MonoBehaviour
    {
        Vector3 start, end;
        float jumpPower, duration, elapsed;
        int numJumps;
        Action onComplete;

        public Tweener OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        internal static Tweener Create(Transform target, Vector3 end, float jumpPower, int numJumps, float duration)
        {
            var tween = target.gameObject.AddComponent<Tweener>();
            tween.start = target.position;
            tween.end = end;
            tween.jumpPower = jumpPower;
            tween.numJumps = numJumps;
            tween.duration = duration;
            return tween;
        }

        void Update()
        {
            elapsed = Math.Min(elapsed + Time.deltaTime, duration);
            float t = elapsed / duration;
            if (elapsed < duration)
            {
                float height = jumpPower * MathF.Abs(MathF.Sin(MathF.PI * numJumps * t));
                transform.position = Vector3.Lerp(start, end, t) + new Vector3(0, height, 0);
                return;
            }
            transform.position = end;
            gameObject.components.Remove(this);
            onComplete?.Invoke();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Create(target, endValue, 0, 0, duration);

        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration) =>
            Tweener.Create(target, endValue, jumpPower, numJumps, duration);
    }
}
