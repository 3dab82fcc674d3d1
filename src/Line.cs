/*
 * Represents an infinite line as a start point and direction and finds where it meets another
 * line. The result is logged when any component is NaN or infinite, then returned unchanged.
 */
using UnityEngine;

public class Line {
    Vector3 p, v;
    public Line(Vector3 p1, Vector3 p2) {
        v = p2 - p1;
        p = p1;
    }

    /// <summary>
    /// Solves p + a*v using a = ((l.p - p) × l.v)·(v × l.v) / |v × l.v|². For example, with
    /// p=(0,0,0), v=(1,0,0), l.p=(2,-1,0) and l.v=(0,1,0), this gives a = 2 and the point (2,0,0).
    /// </summary>
    public Vector3 intersection(Line l) {
        // The dot product keeps the sign, so a crossing behind p gives a negative a; parallel
        // lines give a zero divisor.
        float a = Vector3.Dot(Vector3.Cross(l.p - p, l.v), Vector3.Cross(v, l.v)) / Vector3.Cross(v, l.v).sqrMagnitude;
        Vector3 intersectionPoint = p + v*a;
        
        if (float.IsNaN(intersectionPoint.x) || float.IsNaN(intersectionPoint.y) || float.IsNaN(intersectionPoint.z)) {
            Debug.Log("LINE 1:");
            Debug.Log(p + " " + v);
            Debug.Log("LINE 2:");
            Debug.Log(l.p + " " + l.v);
            Debug.Log("intersection:");
            Debug.Log(intersectionPoint);
        }
        if(float.IsInfinity(intersectionPoint.x) || float.IsInfinity(intersectionPoint.y) || float.IsInfinity(intersectionPoint.z)) {
            Debug.Log("LINE 1:");
            Debug.Log(p + " " + v);
            Debug.Log("LINE 2:");
            Debug.Log(l.p + " " + l.v);
            Debug.Log("intersection:");
            Debug.Log(intersectionPoint);
        }

        return intersectionPoint;
    }
}
