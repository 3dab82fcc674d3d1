/*
 * Checks the geometry helpers on their own: the z angle that aims a throw at the origin, the
 * two-layer shell mesh, and where two lines meet.
 */
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GeometryTests {
    [Theory]
    [InlineData(2, 1)]
    [InlineData(-2, 1)]
    [InlineData(-2, -1)]
    [InlineData(2, -1)]
    [InlineData(2, 0)]
    [InlineData(0, 2)]
    [InlineData(-2, 0)]
    [InlineData(0, -2)]
    public void zAngleAimsAThrowFromThePointAtTheOrigin(float x, float y) {
        // Every quadrant and axis direction is tried; for (2, 0) the rotated up vector must be
        // (-1, 0, 0).
        Vector3 point = new Vector3(x, y, 0);
        Vector3 aim = Quaternion.Euler(0, 0, UTILS.getZAngle(point)) * Vector3.up;
        Assert.True((aim + point.normalized).magnitude < 1e-4f, aim.ToString());
    }

    [Fact]
    public void curvatureIsATwoLayerShellOfShortEdgesAroundTheOrigin() {
        CurvatureMaker maker = new CurvatureMaker(new Vector3(1.3f, 0.2f, 0), new Vector3(0, 1.3f, 0.3f),
            new Vector3(0.2f, 0.3f, 1.3f), Statics.CURVATURE_RADIUS);
        Vector3[] v = maker.getVertices();
        int[] t = maker.getTriangles();
        // Vertices come as n inner, n outer, then the origin; triangles split into an inner and an
        // outer half.
        int n = (v.Length - 1) / 2, half = t.Length / 2;
        Assert.True(half > 3);
        for (int i = 0; i < n; i++) {
            Assert.Equal(Statics.CURVATURE_RADIUS, v[i].magnitude, 4);
            Assert.Equal(Statics.CURVATURE_RADIUS + Statics.CURVATURE_THICKNESS, v[i + n].magnitude, 4);
        }
        Assert.Equal(0, v[v.Length - 1].magnitude);
        for (int i = 0; i < half; i += 3) {
            for (int k = 0; k < 3; k++)
                Assert.True((v[t[i + k]] - v[t[i + (k + 1) % 3]]).sqrMagnitude < Statics.CURVATURE_LENGTH_THRESHOLD);
            // Each outer triangle repeats an inner one on the outer layer with two corners
            // swapped, reversing its winding.
            Assert.Equal(new[] { t[i + 1] + n, t[i] + n, t[i + 2] + n }, new[] { t[half + i], t[half + i + 1], t[half + i + 2] });
        }
    }

    [Fact]
    public void linesThatCrossBehindTheStartPointMeetThere() {
        Vector3 crossing = new Line(Vector3.zero, new Vector3(1, 0, 0)).intersection(new Line(new Vector3(-1, -1, 0), new Vector3(-1, 1, 0)));
        // The point (-1, 0, 0) lies behind the first line's start, so the result is not limited to
        // one side.
        Assert.True((crossing - new Vector3(-1, 0, 0)).magnitude < 1e-5f, crossing.ToString());
    }
}
