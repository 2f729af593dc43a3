// A small working replacement for DOTween (outside code), written from the game's calls alone:
// tweens advance with the engine's frames, ease their value over the duration, land on the end
// value, then call OnComplete once.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { OutQuad }

    public enum RotateMode { Fast, FastBeyond360 }

    public class Tweener
    {
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        TweenCallback onComplete;

        internal Tweener(float duration, Action<float> apply)
        {
            this.duration = duration;
            this.apply = apply;
            TweenRunner.Add(this);
        }

        /// <summary>OutQuad, the only ease the game uses, is also every tween's default.</summary>
        public Tweener SetEase(Ease ease) => this;

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>Moves on by deltaTime; true once the end value is set and OnComplete has run.</summary>
        internal bool Step(float deltaTime)
        {
            elapsed += deltaTime;
            float t = Math.Min(1, elapsed / duration);
            apply(t * (2 - t));
            if (t < 1) return false;
            onComplete?.Invoke();
            return true;
        }
    }

    /// <summary>The hidden object whose Update moves every tween.</summary>
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (!runner)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            runner.tweens.Add(tween);
        }

        void Update()
        {
            foreach (Tweener tween in tweens.ToArray())
                if (tween.Step(Time.deltaTime)) tweens.Remove(tween);
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>Writes the end text over the start text, a character at a time.</summary>
        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            string start = target.text;
            return new Tweener(duration, e =>
            {
                int n = (int)(e * endValue.Length + 0.5f);
                target.text = endValue.Substring(0, n) + (start.Length > n ? start.Substring(n) : "");
            });
        }

        /// <summary>Fast takes each angle's shortest way; FastBeyond360 keeps every full turn.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 a = target.eulerAngles, b = endValue;
            if (mode == RotateMode.Fast)
                b = new Vector3(Shortest(a.x, b.x), Shortest(a.y, b.y), Shortest(a.z, b.z));
            return new Tweener(duration, e =>
                target.eulerAngles = new Vector3(a.x * (1 - e) + b.x * e, a.y * (1 - e) + b.y * e, a.z * (1 - e) + b.z * e));
        }

        static float Shortest(float from, float to)
        {
            float d = ((to - from) % 360 + 540) % 360 - 180;
            return from + d;
        }
    }
}
