// A working replacement of iTween (the tweening library), written from its callers here (MoveSample, RotateSample):
// Hash builds the argument table; MoveBy/RotateBy add a tween that moves position.x by "x" units or turns
// eulerAngles.x by "x" turns, frame by frame, after "delay", over "time" (1 s), eased by "easeType", "loopType" pingPong.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool rotate, pingPong, begun;
    float amount, time, delay, elapsed;
    string ease;
    Vector3 from;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, false); }

    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, true); }

    static void Launch(GameObject target, Hashtable args, bool rotate)
    {
        var t = target.AddComponent<iTween>();
        t.rotate = rotate;
        t.amount = Num(args, "x", 0) * (rotate ? 360 : 1);
        t.time = Num(args, "time", 1);
        t.delay = Num(args, "delay", 0);
        t.ease = "" + args["easeType"];
        t.pingPong = "" + args["loopType"] == "pingPong";
    }

    static float Num(Hashtable args, string key, float def)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key], CultureInfo.InvariantCulture) : def;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun) { begun = true; from = rotate ? transform.eulerAngles : transform.position; }
        float p = (elapsed - delay) / time;
        if (pingPong) { p %= 2; if (p > 1) p = 2 - p; } // there and back, for as long as the object lives
        else if (p > 1) p = 1;
        var v = new Vector3(from.x + amount * Ease(p), from.y, from.z);
        if (rotate) transform.eulerAngles = v; else transform.position = v;
    }

    // Progress 0..1 to eased fraction 0..1 (other names: linear).
    float Ease(float t)
    {
        if (ease == "easeInOutExpo") return Expo(t);
        if (ease == "easeInOutBack")
        {
            const float s = 1.70158f * 1.525f; // overshoot of about 10% at each end
            t *= 2;
            if (t < 1) return t * t * ((s + 1) * t - s) / 2;
            t -= 2;
            return (t * t * ((s + 1) * t + s) + 2) / 2;
        }
        return t;
    }

    // 2^(20t-10)/2 on the first half, mirrored on the second, shifted and scaled to run exactly 0..1.
    static float Expo(float t)
    {
        const double k = 1 / 1024.0;
        return t < .5f ? (float)((Math.Pow(2, 20 * t - 10) - k) / (2 - 2 * k)) : 1 - Expo(1 - t);
    }
}
