/*
 * Pairs a position with an integer label, which CurvatureMaker uses as the vertex's index in its
 * vertex list.
 */
using UnityEngine;

public class Point
{
    Vector3 coordinates;
    int label;

    public Point(Vector3 newCoordinates, int newLabel) {
        this.coordinates = newCoordinates;
        this.label = newLabel;
    }

    public int getLabel() {
        return label;
    }

    public Vector3 getCoordinates() {
        return coordinates;
    }
}
