using UnityEngine;

/// <summary>
/// A line stored as a start point p and a direction v.
/// </summary>
public class Line {
    Vector3 p, v;
    public Line(Vector3 p1, Vector3 p2) {
        v = p2 - p1;
        p = p1;
    }

    public Vector3 intersection(Line l) {
        Vector3 ii = new Vector3();

        // The dot product keeps the sign, so a crossing behind p gives a negative a; parallel
        // lines give a zero divisor.
        float a = Vector3.Dot(Vector3.Cross(l.p - p, l.v), Vector3.Cross(v, l.v)) / Vector3.Cross(v, l.v).sqrMagnitude;
        ii = p + v*a;
        
        // A zero divisor yields NaN or infinity; it is only logged and the value is still
        // returned.
        if (float.IsNaN(ii.x) || float.IsNaN(ii.y) || float.IsNaN(ii.z)) {
            Debug.Log("LINE 1:");
            Debug.Log(p + " " + v);
            Debug.Log("LINE 2:");
            Debug.Log(l.p + " " + l.v);
            Debug.Log("intersection:");
            Debug.Log(ii);
        }
        if(float.IsInfinity(ii.x) || float.IsInfinity(ii.y) || float.IsInfinity(ii.z)) {
            Debug.Log("LINE 1:");
            Debug.Log(p + " " + v);
            Debug.Log("LINE 2:");
            Debug.Log(l.p + " " + l.v);
            Debug.Log("intersection:");
            Debug.Log(ii);
        }

        return ii;
    }
}
