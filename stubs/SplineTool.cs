// Stand-in for the SplineTool package (not its code): a Catmull-Rom spline through world-space control points.
using System;
using UnityEngine;

namespace SplineTool
{
    [Serializable]
    public class Spline
    {
        public Vector3[] points = new Vector3[0];
        public Spline() { }
        public Spline(params Vector3[] points) { this.points = points; }

        // t from 0 (first point) to 1 (last point), passing through every point.
        public Vector3 GetPointAtTime(float t)
        {
            int n = points.Length;
            if (n == 0) return Vector3.zero;
            if (n == 1) return points[0];
            float u = Mathf.Clamp01(t) * (n - 1);
            int i = Math.Min((int)u, n - 2);
            float s = u - i, s2 = s * s, s3 = s2 * s;
            Vector3 p0 = points[Math.Max(i - 1, 0)], p1 = points[i], p2 = points[i + 1], p3 = points[Math.Min(i + 2, n - 1)];
            return 0.5f * (2 * p1 + (p2 - p0) * s + (2 * p0 - 5 * p1 + 4 * p2 - p3) * s2 + (3 * p1 - p0 - 3 * p2 + p3) * s3);
        }
    }

    // Holds the spline from construction, so any Awake can read it.
    public class SplineWindow : MonoBehaviour
    {
        public Spline spline = new Spline();
    }
}
