// Small replacement of the DG.Tweening tween library, written for this project from what the game's scripts
// call: tweens on transforms, UI positions and colours, with delay, loops, relative values, a few ease curves,
// ids and callbacks. The engine steps every tween once a frame (DOTween.Step) in scaled time. Not the library.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutSine, OutQuad, OutBounce, InOutCirc, InOutBounce }
    public enum LoopType { Restart, Yoyo }
    /// <summary>Fast tweens the Euler angles to the given ones; LocalAxisAdd adds them to localEulerAngles.</summary>
    public enum RotateMode { Fast, LocalAxisAdd }

    /// <summary>
    /// One tween on one target. Nothing moves until the first Step: the start value is read when the delay
    /// is over, and each later Step writes the value for the time played so far.
    /// </summary>
    public sealed class Tweener
    {
        internal readonly Component target;
        internal readonly float duration;
        /// <summary>Reads the start value; then apply writes the value at an eased progress (0 start, 1 end).</summary>
        internal Action begin;
        internal Action<float> apply;
        internal object id;
        internal float delay, waited, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool relative, started, paused, killed;
        TweenCallback onStart, onComplete;

        internal Tweener(Component target, float duration)
        {
            this.target = target;
            this.duration = duration;
            DOTween.tweens.Add(this);
        }

        public Tweener SetDelay(float delay) { this.delay = delay; return this; }
        /// <summary>Plays the tween loops times (-1 forever); a Yoyo pass back counts as one loop.</summary>
        public Tweener SetLoops(int loops, LoopType loopType = LoopType.Restart)
        {
            this.loops = loops == 0 ? 1 : loops;
            this.loopType = loopType;
            return this;
        }
        /// <summary>The end value becomes the start value plus the given one.</summary>
        public Tweener SetRelative(bool isRelative = true) { relative = isRelative; return this; }
        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener SetId(object id) { this.id = id; return this; }
        public Tweener OnStart(TweenCallback action) { onStart = action; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        internal void Step(float dt)
        {
            if (target == null || target.gameObject == null) { killed = true; return; }
            if (paused) return;
            if (!started)
            {
                waited += dt;
                if (waited < delay - 1e-5f) return;
                dt = Math.Max(0, waited - delay);
                started = true;
                begin();
                Call(onStart);
                if (killed || paused) return;
            }
            elapsed += dt;
            if (duration <= 0 || loops > 0 && elapsed >= duration * loops - 1e-5f) { Finish(); return; }
            int pass = (int)(elapsed / duration);
            float t = elapsed / duration - pass;
            apply(Evaluate(ease, loopType == LoopType.Yoyo && pass % 2 == 1 ? 1 - t : t));
        }

        /// <summary>Jumps to where the last loop ends and kills the tween; one that loops forever is left where it is.</summary>
        internal void Complete()
        {
            if (killed || loops < 0) return;
            if (!started) { started = true; begin(); }
            Finish();
        }

        void Finish()
        {
            killed = true;
            apply(loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0 ? 0 : 1);
            Call(onComplete);
        }

        /// <summary>Back to the start value (if it has started) and the start of its delay, paused.</summary>
        internal void Rewind()
        {
            if (started) apply(0);
            waited = elapsed = 0;
            paused = true;
        }

        /// <summary>Runs a callback; what it throws is logged, and the other tweens go on.</summary>
        static void Call(TweenCallback callback)
        {
            try { callback?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            return ease switch
            {
                Ease.Linear => t,
                Ease.OutSine => MathF.Sin(t * MathF.PI / 2),
                Ease.OutBounce => Bounce(t),
                Ease.InOutCirc => t < 0.5f ? (1 - MathF.Sqrt(1 - 4 * t * t)) / 2 : (1 + MathF.Sqrt(1 - (2 - 2 * t) * (2 - 2 * t))) / 2,
                Ease.InOutBounce => t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2,
                _ => t * (2 - t),
            };
        }

        /// <summary>Four ever smaller bounces that land on 1.</summary>
        static float Bounce(float t)
        {
            const float k = 7.5625f, d = 2.75f;
            if (t < 1 / d) return k * t * t;
            if (t < 2 / d) { t -= 1.5f / d; return k * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return k * t * t + 0.9375f; }
            t -= 2.625f / d;
            return k * t * t + 0.984375f;
        }
    }

    public static class DOTween
    {
        /// <summary>The live tweens, in the order they were made (a later one writes last).</summary>
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        public static void Init() { }
        public static int Pause(object id) => Each(t => Equals(t.id, id), t => t.paused = true);
        /// <summary>Sends the tweens with that id back to their start values and leaves them paused.</summary>
        public static int Rewind(object id) => Each(t => Equals(t.id, id), t => t.Rewind());

        internal static int Each(Func<Tweener, bool> which, Action<Tweener> action)
        {
            var chosen = tweens.Where(t => !t.killed && which(t)).ToList();
            foreach (var t in chosen) if (!t.killed) action(t);
            return chosen.Count;
        }

        /// <summary>Moves every tween on by dt; tweens made or killed by callbacks meanwhile wait for the next step.</summary>
        internal static void Step(float dt)
        {
            foreach (var t in tweens.ToList()) if (!t.killed) t.Step(dt);
            tweens.RemoveAll(t => t.killed);
        }

        internal static void Clear() => tweens.Clear();
    }

    public static class ShortcutExtensions
    {
        static Tweener Make<T>(Component target, float duration, Func<T> get, Action<T> set, T end, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            var tween = new Tweener(target, duration);
            T from = default, to = default;
            tween.begin = () => { from = get(); to = tween.relative ? add(from, end) : end; };
            tween.apply = e => set(lerp(from, to, e));
            return tween;
        }
        static Tweener Float(Component target, float duration, Func<float> get, Action<float> set, float end) =>
            Make(target, duration, get, set, end, Mathf.Lerp, (a, b) => a + b);
        static Tweener Vector(Component target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end) =>
            Make(target, duration, get, set, end, Vector3.Lerp, (a, b) => a + b);
        static Tweener Colour(Component target, float duration, Func<Color> get, Action<Color> set, Color end) =>
            Make(target, duration, get, set, end, Color.Lerp, (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a));
        static Vector3 WithX(Vector3 v, float x) => new Vector3(x, v.y, v.z);
        static Vector3 WithY(Vector3 v, float y) => new Vector3(v.x, y, v.z);

        // Snapping (rounding to whole numbers) is taken but not done: every caller passes false.
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            Vector(t, duration, () => t.position, v => t.position = v, endValue);
        public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
            Float(t, duration, () => t.position.x, x => t.position = WithX(t.position, x), endValue);
        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            Float(t, duration, () => t.position.y, y => t.position = WithY(t.position, y), endValue);
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            Vector(t, duration, () => t.localPosition, v => t.localPosition = v, endValue);
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
            Float(t, duration, () => t.localPosition.x, x => t.localPosition.x = x, endValue);
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            Float(t, duration, () => t.localPosition.y, y => t.localPosition.y = y, endValue);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            Vector(t, duration, () => t.localScale, v => t.localScale = v, endValue);
        public static Tweener DOScaleX(this Transform t, float endValue, float duration) =>
            Float(t, duration, () => t.localScale.x, x => t.localScale.x = x, endValue);
        public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
            Float(t, duration, () => t.localScale.y, y => t.localScale.y = y, endValue);
        /// <summary>The scale goes out by punch and back to where it started, over the duration.</summary>
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration)
        {
            var tween = new Tweener(t, duration);
            Vector3 from = default;
            tween.begin = () => from = t.localScale;
            tween.apply = e => t.localScale = from + punch * MathF.Sin(e * MathF.PI);
            return tween;
        }

        /// <summary>Tweens the world Euler angles number by number (no shortest way round).</summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            mode == RotateMode.LocalAxisAdd ? t.DOLocalRotate(endValue, duration, mode)
                : Vector(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, endValue);
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Vector(t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, endValue).SetRelative(mode == RotateMode.LocalAxisAdd);

        public static Tweener DOAnchorPos(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) =>
            Vector(t, duration, () => t.anchoredPosition, v => t.anchoredPosition = v, endValue);
        public static Tweener DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping = false) =>
            Float(t, duration, () => t.anchoredPosition.x, x => t.anchoredPosition = WithX(t.anchoredPosition, x), endValue);
        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false) =>
            Float(t, duration, () => t.anchoredPosition.y, y => t.anchoredPosition = WithY(t.anchoredPosition, y), endValue);
        /// <summary>Moves to endValue while y arcs up by jumpPower, numJumps times.</summary>
        public static Tweener DOJumpAnchorPos(this RectTransform t, Vector2 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            var tween = new Tweener(t, duration);
            Vector2 from = default, to = default;
            tween.begin = () => { from = t.anchoredPosition; to = tween.relative ? from + endValue : endValue; };
            tween.apply = e => t.anchoredPosition = Vector2.Lerp(from, to, e) + new Vector2(0, jumpPower * MathF.Abs(MathF.Sin(e * numJumps * MathF.PI)));
            return tween;
        }

        public static Tweener DOColor(this SpriteRenderer r, Color endValue, float duration) =>
            Colour(r, duration, () => r.color, c => r.color = c, endValue);
        public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration) =>
            Float(r, duration, () => r.color.a, a => r.color.a = a, endValue);
        public static Tweener DOFade(this Image image, float endValue, float duration) =>
            Float(image, duration, () => image.color.a, a => image.color.a = a, endValue);

        /// <summary>Pauses the tweens on this target; they keep their values.</summary>
        public static int DOPause(this Component target) => DOTween.Each(t => ReferenceEquals(t.target, target), t => t.paused = true);
        /// <summary>Kills the tweens on this target, first sending each to its end when complete is true.</summary>
        public static int DOKill(this Component target, bool complete = false) =>
            DOTween.Each(t => ReferenceEquals(t.target, target), t => { if (complete) t.Complete(); t.killed = true; });
    }
}
