// Working replacement of the iTween tween library: MoveTo along a path over game time, then the
// oncomplete message with its params, and the iTweenPath component that holds a path's nodes.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Supports only MoveTo along a path, in straight linear segments over the given time (1 second by
/// default); easetype and other keys are ignored.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    List<Vector3> points;
    float time, passed;
    Hashtable args;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.points = new List<Vector3> { target.transform.localPosition };
        tween.points.AddRange((Vector3[])args["path"]);
        tween.time = args.ContainsKey("time") ? (float)args["time"] : 1f;
        tween.args = args;
    }

    void Update()
    {
        passed += Time.deltaTime;
        float along = System.Math.Min(passed / time, 1f) * (points.Count - 1);
        int segment = System.Math.Max(System.Math.Min((int)along, points.Count - 2), 0);
        transform.localPosition = points.Count == 1 ? points[0] : points[segment] + (points[segment + 1] - points[segment]) * (along - segment);
        if (passed < time) return;
        Destroy(this);
        if (args["oncomplete"] is string message)
            ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message, args["oncompleteparams"]);
    }
}

public class iTweenPath : MonoBehaviour
{
    public List<Vector3> nodes = new List<Vector3>();
}
