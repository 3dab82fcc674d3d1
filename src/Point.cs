using UnityEngine;

/// <summary>
/// A vertex position with its index in the mesh under construction.
/// </summary>
public class Point
{
    Vector3 co_ordinations;
    int label;

    public Point(Vector3 newCo_ordination, int newLabel) {
        this.co_ordinations = newCo_ordination;
        this.label = newLabel;
    }

    public int getLabel() {
        return label;
    }

    public Vector3 getCorinates() {
        return co_ordinations;
    }
}
