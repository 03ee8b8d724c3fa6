// Stand-in for the LeanTween plug-in: LeanTween.move slides an LTRect to a point over a time (linear whatever the ease).
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { easeOutQuad }

public class LTRect
{
    public Rect rect;
    public LTRect(float x, float y, float width, float height) { rect = new Rect(x, y, width, height); }
}

public class LeanTween : MonoBehaviour
{
    class Tween { public LTRect target; public Vector2 from, to; public float begin, time; }
    static readonly List<Tween> tweens = new List<Tween>();
    static LeanTween runner;

    public static void move(LTRect target, Vector2 to, float time, object[] options)
    {
        if (!runner)
        {
            tweens.Clear();
            runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
        }
        tweens.RemoveAll(t => t.target == target);
        tweens.Add(new Tween { target = target, from = new Vector2(target.rect.x, target.rect.y), to = to, begin = Time.time, time = time });
    }

    void Update()
    {
        foreach (Tween t in tweens.ToArray())
        {
            float p = t.time <= 0 ? 1 : Mathf.Clamp01((Time.time - t.begin) / t.time);
            t.target.rect.x = Mathf.Lerp(t.from.x, t.to.x, p);
            t.target.rect.y = Mathf.Lerp(t.from.y, t.to.y, p);
            if (p >= 1) tweens.Remove(t);
        }
    }
}
