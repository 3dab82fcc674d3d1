using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spans a curved shield across every three blades that stick to the ball.
/// </summary>
public class ShieldSpawner : MonoBehaviour {
    [SerializeField]
    Material shieldMaterial;
    List<GameObject> swordObjects = new List<GameObject>();

    public void addSwordObject(GameObject sword) {
        // A blade that a bomb destroyed meanwhile compares equal to null and no longer counts.
        swordObjects.RemoveAll(s => s == null);
        swordObjects.Add(sword);
        if (swordObjects.Count < 3)
            return;

        Vector3[] points = UTILS.getPointsClockwise(swordObjects.ToArray());
        CurvatureMaker curvature = new CurvatureMaker(points[0], points[1], points[2], Statics.CURVATURE_RADIUS);
        Mesh mesh = new Mesh();
        mesh.vertices = curvature.getVertices();
        mesh.triangles = curvature.getTriangles();

        // The shell is built around the world origin, the ball's centre; as the ball's child it
        // turns with it.
        GameObject shield = new GameObject("Shield");
        shield.AddComponent<MeshFilter>().mesh = mesh;
        shield.AddComponent<MeshRenderer>().material = shieldMaterial;
        shield.transform.SetParent(transform);
        swordObjects.Clear();
    }
}
