// Small replacement for the iTween tween helper: MoveBy adds a tween to the target that moves it by "x", "y"
// and "z" at "speed" units a second after "delay", eased by "easeType", then sends it "oncomplete".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, by;
    float delay, duration, elapsed;
    string easeType, oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (var i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.by = new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z"));
        tween.duration = (float)Math.Sqrt(tween.by.x * tween.by.x + tween.by.y * tween.by.y + tween.by.z * tween.by.z) / Number(args, "speed");
        tween.delay = Number(args, "delay");
        tween.easeType = args["easeType"] as string;
        tween.oncomplete = args["oncomplete"] as string;
    }

    static float Number(Hashtable args, string key) => Convert.ToSingle(args[key] ?? 0);

    void Update()
    {
        elapsed += Time.deltaTime;
        var t = Math.Clamp((elapsed - delay) / duration, 0, 1);
        transform.position = from + by * (easeType == "easeInOutExpo" ? InOutExpo(t) : t);
        if (t < 1) return;
        Destroy(this);
        if (oncomplete != null) gameObject.SendMessage(oncomplete);
    }

    static float InOutExpo(float t) =>
        t == 0 || t == 1 ? t : t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, 10 - 20 * t)) / 2;
}
