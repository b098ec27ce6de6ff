// Small replacement of the tween library's scene components (DOTweenAnimation, DOTweenPath) and of iTween's
// RotateBy, written for this project on top of the tweens in DOTween.cs. Not the libraries themselves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// One local-move tween that the scene sets up under an id; an object may carry several. Nothing plays
    /// until DOPlayById names its id.
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public string id = "";
        public Vector3 endValue;
        public float duration = 1;
        public bool isRelative;
        [NonSerialized] Tweener tween;

        /// <summary>Plays every DOTweenAnimation on this object with that id; one still playing goes on.</summary>
        public void DOPlayById(string id)
        {
            foreach (var a in gameObject.components.OfType<DOTweenAnimation>().Where(a => a.id == id).ToList())
            {
                if (a.tween != null && !a.tween.killed) a.tween.paused = false;
                else a.tween = a.transform.DOLocalMove(a.endValue, a.duration).SetRelative(a.isRelative);
            }
        }
    }

    /// <summary>Moves the object from where it is through wayPoints (local positions), equal time per segment.</summary>
    public class DOTweenPath : MonoBehaviour
    {
        public List<Vector3> wayPoints = new List<Vector3>();
        public float duration = 1;
        [NonSerialized] Tweener tween;

        /// <summary>Back to where the path last started from, paused.</summary>
        public void DORewind() => tween?.Rewind();

        /// <summary>Goes on with a paused path, else starts one from the current position.</summary>
        public void DOPlay()
        {
            if (tween != null && !tween.killed) { tween.paused = false; return; }
            var t = transform;
            var points = new List<Vector3>();
            tween = new Tweener(t, duration).SetEase(Ease.Linear);
            tween.begin = () => { points = new List<Vector3> { t.localPosition }; points.AddRange(wayPoints); };
            tween.apply = e =>
            {
                int segments = points.Count - 1;
                if (segments < 1) return;
                int i = Math.Min((int)(e * segments), segments - 1);
                t.localPosition = Vector3.Lerp(points[i], points[i + 1], e * segments - i);
            };
        }
    }
}

public class iTween
{
    public enum EaseType { linear }

    /// <summary>A table from pairs: key, value, key, value...</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Turns the object's local z angle by "z" whole turns (z x 360 degrees) over "time" seconds, linearly for EaseType.linear.</summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        target.transform.DOLocalRotate(new Vector3(0, 0, Convert.ToSingle(args["z"]) * 360), Convert.ToSingle(args["time"]), RotateMode.LocalAxisAdd)
            .SetEase(args["easetype"] is EaseType.linear ? Ease.Linear : Ease.OutQuad);
    }
}
