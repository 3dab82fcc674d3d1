/*
 * Geometry helpers. One finds the Z rotation that aims an object's up axis back toward the origin.
 * The other orders three end points and adds a thickness-offset copy of them for a shield mesh.
 */
using UnityEngine;

public class UTILS
{
    /// <summary>
    /// Returns the Z angle in degrees that turns a transform's up axis from v toward the origin.
    /// For example, v=(1,0,0) gives 0+90 = 90, v=(0,1,0) gives atan(+∞)+90 = 180, and v=(-1,0,0)
    /// gives -90.
    /// </summary>
    public static float getZAngle(Vector3 v) {
        if (v.x >= 0 && v.y >= 0) {
            return Mathf.Atan((v.y) / (v.x)) * 180 / Mathf.PI + 90;
        }else if (v.x <= 0 && v.y >= 0) {
            return -90 + Mathf.Atan((v.y) / (v.x)) * 180 / Mathf.PI;
        }else if (v.x >= 0 && v.y <= 0) {
            return Mathf.Atan((v.y) / (v.x)) * 180 / Mathf.PI + 90;
        }else if (v.x <= 0 && v.y <= 0) {
            return Mathf.Atan((v.y) / (v.x)) * 180 / Mathf.PI - 90;
        }

        return 0;
    }

    /// <summary>
    /// Reads the first three objects. Each point is the object's position moved back along its up
    /// axis by its Y scale. Points 1 and 2 are swapped when the signed angle about the normal is
    /// negative, so the triangle winds positively about l.
    /// </summary>
    public static Vector3[] getPointsClockwise(GameObject[] gobj) {
        Vector3[] vectors = new Vector3[(gobj.Length) * 2];
        for(int i = 0; i < gobj.Length; i++) {
            vectors[i] = gobj[i].transform.position - gobj[i].transform.up * gobj[i].transform.lossyScale.y;
        }
        Vector3 v = vectors[1] - vectors[0];
        Vector3 u = vectors[2] - vectors[0];
        Vector3 l = Vector3.Cross(v, u).normalized;
        float angle = Vector3.SignedAngle(v, u, l);
        if(angle < 0) {
            Vector3 temp = vectors[1];
            vectors[1] = vectors[2];
            vectors[2] = temp;
            l *= -1;
        }
        // The last three are copies moved the shield's thickness against the normal, giving a thin
        // second layer.
        vectors[3] = vectors[0 ] - l * Statics.CURVATURE_THICKNESS;
        vectors[4] = vectors[1] - l * Statics.CURVATURE_THICKNESS;
        vectors[5] = vectors[2] - l * Statics.CURVATURE_THICKNESS;

        return vectors;
    }
}
