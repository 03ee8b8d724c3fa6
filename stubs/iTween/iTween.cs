// Stand-in for the iTween plug-in: each tween is a component on its object, updated each frame, that moves, scales,
// punches or fades it (linear whatever the ease named).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each tween reads its start once its delay ends, moves toward the x, y, z or alpha arguments over
/// "time" seconds and removes itself; unlike the plug-in, it ignores callback keys such as
/// oncomplete.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { easeInStrong }

    string kind;
    Hashtable args;
    float begin, time;
    Vector3 from, to;
    float fromAlpha, toAlpha;
    bool running;

    public static Hashtable Hash(params object[] pairs)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
    public static void FadeFrom(GameObject target, Hashtable args)
    {
        GUITexture t = target.guiTexture;
        if (t == null) return;
        float alpha = t.color.a;
        Hashtable back = (Hashtable)args.Clone();
        back["alpha"] = alpha;
        SetAlpha(target, Number(args, "alpha", Number(args, "a", alpha)));
        Launch(target, "fade", back);
    }
    public static void Stop()
    {
        foreach (iTween t in Host.objects.SelectMany(g => g.components.OfType<iTween>()).ToList()) Destroy(t);
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        t.begin = Time.time + Number(args, "delay", 0);
        t.time = Number(args, "time", 1);
        Debug.Log("iTween " + kind + " " + target.name + " easetype " + args["easetype"]);
    }

    static float Number(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    static void SetAlpha(GameObject g, float a)
    {
        GUITexture t = g.guiTexture;
        if (t != null) t.color = new Color(t.color.r, t.color.g, t.color.b, a);
    }

    void Update()
    {
        if (Time.time < begin) return;
        Transform tr = transform;
        if (!running)
        {
            running = true;
            Vector3 now = kind == "move" ? tr.position : tr.localScale;
            from = now;
            to = new Vector3(Number(args, "x", kind == "punch" ? 0 : now.x), Number(args, "y", kind == "punch" ? 0 : now.y), Number(args, "z", kind == "punch" ? 0 : now.z));
            GUITexture g = guiTexture;
            fromAlpha = g == null ? 0 : g.color.a;
            toAlpha = Number(args, "alpha", Number(args, "a", fromAlpha));
        }
        float p = time <= 0 ? 1 : Mathf.Clamp01((Time.time - begin) / time);
        if (kind == "move") tr.position = Vector3.Lerp(from, to, p);
        else if (kind == "scale") tr.localScale = Vector3.Lerp(from, to, p);
        else if (kind == "punch") tr.localScale = from + to * Mathf.Sin(Mathf.PI * p);
        else SetAlpha(gameObject, Mathf.Lerp(fromAlpha, toAlpha, p));
        if (p >= 1) Destroy(this);
    }
}
