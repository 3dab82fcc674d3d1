/*
 * Builds a curved, two-layer mesh over a triangle. The triangle is split until every edge,
 * measured between its points projected onto a sphere of the given radius about the origin, is
 * below the threshold. All vertices are then pushed onto that sphere and onto one slightly larger.
 * The constructor does all the work, and getVertices and getTriangles return the finished arrays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CurvatureMaker
{
    Vector3[] vertices;
    int[] triangles;
    ArrayList verticesList = new ArrayList();
    ArrayList triangleList = new ArrayList();
    /// <summary>
    /// Compared directly against squared edge lengths, so the configured value acts as a squared
    /// length.
    /// </summary>
    float lengthThresholdSqr;
    /// <summary>
    /// Next free vertex index. Each new Point's label equals its position in verticesList because
    /// the counter and the list advance together.
    /// </summary>
    int totalNumberOfVertices;
    float curvRadius;

    public CurvatureMaker(Vector3 p1, Vector3 p2, Vector3 p3, float radius) {
        this.curvRadius = radius;
        lengthThresholdSqr = Statics.CURVATURE_LENGTH_THRESHOLD;
        Point v1 = new Point(p1, totalNumberOfVertices++);
        Point v2 = new Point(p2, totalNumberOfVertices++);
        Point v3 = new Point(p3, totalNumberOfVertices++);

        verticesList.Add(v1.getCoordinates());
        verticesList.Add(v2.getCoordinates());
        verticesList.Add(v3.getCoordinates());

        fillVertexAndTriangleArrays_rec(v1, v2, v3);

        vertices = new Vector3[verticesList.Count];
        triangles = new int[triangleList.Count];
        verticesList.CopyTo(vertices);
        triangleList.CopyTo(triangles);

        handleCurvature(vertices, triangles);
    }

    public Vector3[] getVertices() {
        return this.vertices;
    }

    public int[] getTriangles() {
        return this.triangles;
    }

    /// <summary>
    /// Recursively bisects the longest projected edge at its straight-line midpoint and recurses
    /// into both halves. Leaf triangles keep the winding order of the original p1, p2, p3. On ties
    /// the later branches win: if d12 equals d23, the d23 &gt; d31 test decides.
    /// </summary>
    private void fillVertexAndTriangleArrays_rec(Point p1, Point p2, Point p3) {
        float d12 = (p1.getCoordinates().normalized * curvRadius - p2.getCoordinates().normalized * curvRadius).sqrMagnitude;
        float d23 = (p2.getCoordinates().normalized * curvRadius - p3.getCoordinates().normalized * curvRadius).sqrMagnitude;
        float d31 = (p1.getCoordinates().normalized * curvRadius - p3.getCoordinates().normalized * curvRadius).sqrMagnitude;

        if (d12 < lengthThresholdSqr && d23 < lengthThresholdSqr && d31 < lengthThresholdSqr) {
            triangleList.Add(p1.getLabel());
            triangleList.Add(p2.getLabel());
            triangleList.Add(p3.getLabel());
            return;
        }

        if (d12 > d23 && d12 > d31) {
            Vector3 midPoint = (p1.getCoordinates() + p2.getCoordinates()) / 2;
            Point newPoint = new Point(midPoint, totalNumberOfVertices++);
            verticesList.Add(newPoint.getCoordinates());

            fillVertexAndTriangleArrays_rec(newPoint, p2, p3);
            fillVertexAndTriangleArrays_rec(p1, newPoint, p3);
        }else if (d23 > d31) {
            Vector3 midPoint = (p2.getCoordinates() + p3.getCoordinates()) / 2;
            Point newPoint = new Point(midPoint, totalNumberOfVertices++);
            verticesList.Add(newPoint.getCoordinates());

            fillVertexAndTriangleArrays_rec(p1, p2, newPoint);
            fillVertexAndTriangleArrays_rec(p1, newPoint, p3);
        } else {
            Vector3 midPoint = (p1.getCoordinates() + p3.getCoordinates()) / 2;
            Point newPoint = new Point(midPoint, totalNumberOfVertices++);
            verticesList.Add(newPoint.getCoordinates());

            fillVertexAndTriangleArrays_rec(p1, p2, newPoint);
            fillVertexAndTriangleArrays_rec(newPoint, p2, p3);
        }
    }

    private void handleCurvature(Vector3[] vertices, int[] triangles) {
        // With n vertices, slots 0 to n-1 hold the inner shell at curvRadius and slots n to 2n-1
        // the outer shell, thicker by CURVATURE_THICKNESS. A final extra slot is set to the
        // origin, and no triangle refers to it.
        Vector3[] newVertices = new Vector3[vertices.Length * 2+1];
        int[] newTriangles = new int[triangles.Length * 2];
        for(int i = 0; i < vertices.Length; i++) {
            newVertices[i] = vertices[i].normalized*curvRadius;
            newVertices[i + vertices.Length] = vertices[i].normalized * (curvRadius+Statics.CURVATURE_THICKNESS);
        }

        for(int i = 0; i < triangles.Length; i++) {
            newTriangles[i] = triangles[i];
            // Outer triangles reuse the inner index pattern shifted by n. For example, with 20
            // vertices the triangle (0,5,7) becomes (20,25,27).
            newTriangles[i + triangles.Length] = triangles[i] + vertices.Length;
        }

        // Swapping the first two indices of each outer triangle reverses its winding, so the two
        // shells face opposite ways.
        for(int i = triangles.Length; i < newTriangles.Length; i+=3) {
            int temp = newTriangles[i];
            newTriangles[i] = newTriangles[i+1];
            newTriangles[i+1] = temp;
        }

        newVertices[newVertices.Length - 1] = new Vector3(0, 0, 0);
        this.vertices = newVertices;
        this.triangles = newTriangles;
    }
}
