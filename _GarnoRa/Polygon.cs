/*
 * Tests segments and points against a polygon given as an ordered vertex list, closed implicitly
 * by joining the last vertex back to the first. The segment tests build on DoSegmentsIntersect,
 * which solves the two supporting lines and then checks that the crossing lies inside both
 * bounding boxes. The point test is a separate even-odd ray cast. Each test has a List overload
 * and an array overload with identical logic, and an empty polygon yields false or zero.
 */
using System;
using System.Collections.Generic;
using TypesPoint;

namespace _GarnoRa {
    public static partial class GeometryGua
    {
        public static class Polygon
        {

            public static bool DoSegmentsIntersect(CPointF p1, CPointF q1, CPointF p2, CPointF q2)
            {
                float A1 = q1.Y - p1.Y;
                float B1 = p1.X - q1.X;

                // Each segment becomes A·x + B·y = C with (A, B) normal to it, so the crossing
                // solves a 2×2 system.
                float C1 = A1 * p1.X + B1 * p1.Y;
                float A2 = q2.Y - p2.Y;
                float B2 = p2.X - q2.X;
                float C2 = A2 * p2.X + B2 * p2.Y;

                float det = A1 * B2 - A2 * B1;

                // float.Epsilon is the smallest positive float, so this catches an exactly zero
                // determinant; collinear overlapping segments land here too and are reported as
                // not intersecting.
                if (Math.Abs(det) < float.Epsilon)
                {
                    // las líneas son paralelas
                    return false;
                }

                float x = (B2 * C1 - B1 * C2) / det;
                float y = (A1 * C2 - A2 * C1) / det;

                // en segmentos alineados con los ejes se usa la coordenada exacta
                if (B1 == 0) x = p1.X;
                if (A1 == 0) y = p1.Y;
                if (B2 == 0) x = p2.X;
                if (A2 == 0) y = p2.Y;

                // The bounds are inclusive, so segments that only touch at an endpoint count as
                // intersecting.
                if (x < Math.Min(p1.X, q1.X) || x > Math.Max(p1.X, q1.X))
                {
                    return false;
                }

                if (x < Math.Min(p2.X, q2.X) || x > Math.Max(p2.X, q2.X)) {
                    return false;
                }

                if (y < Math.Min(p1.Y, q1.Y) || y > Math.Max(p1.Y, q1.Y))
                {
                    return false;
                }

                if (y < Math.Min(p2.Y, q2.Y) || y > Math.Max(p2.Y, q2.Y))
                {
                    return false;
                }

                return true;
            }

            public static bool DoesSegmentIntersectPolygon(CPointF p1, CPointF p2, List<CPointF> polygon)
            {
                for (int i = 0; i < polygon.Count; i++)
                {
                    CPointF p3 = polygon[i];
                    // The modulo wraps the last index to 0 so the closing edge is tested; a
                    // one-vertex polygon gives a zero-length edge whose det is zero, so it never
                    // matches.
                    CPointF p4 = polygon[(i + 1) % polygon.Count];

                    if (DoSegmentsIntersect(p1, p2, p3, p4))
                    {
                        return true;
                    }
                }
                return false;
            }

            public static bool DoesSegmentIntersectPolygon(CPointF p1, CPointF p2, CPointF[] polygon)
            {
                for (int i = 0; i < polygon.Length; i++)
                {
                    CPointF p3 = polygon[i];
                    CPointF p4 = polygon[(i + 1) % polygon.Length];

                    if (DoSegmentsIntersect(p1, p2, p3, p4))
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Casts a ray toward negative X and flips inside on each edge crossed left of the
            /// point; for the square (0,0),(2,0),(2,2),(0,2) and the point (1,1), only the edge
            /// from (0,2) to (0,0) crosses, at x = 0, so the result is true.
            /// </summary>
            public static bool IsPointInsidePolygon(CPointF point, List<CPointF> polygon)
            {
                int n = polygon.Count;
                int j = n - 1;
                bool inside = false;
                for (int i = 0; i < n; i++)
                {
                    // One endpoint strictly below and the other at or above the point's Y counts a
                    // shared vertex once and skips horizontal edges, which keeps the divisor below
                    // nonzero.
                    if ((polygon[i].Y < point.Y && polygon[j].Y >= point.Y) || (polygon[j].Y < point.Y && polygon[i].Y >= point.Y))
                    {
                        // If both endpoints lie right of the point, the crossing cannot be left of
                        // it.
                        if (polygon[i].X <= point.X || polygon[j].X <= point.X)
                        {
                            if (polygon[i].X + (point.Y - polygon[i].Y) / (polygon[j].Y - polygon[i].Y) * (polygon[j].X - polygon[i].X)
                                < point.X)
                            {
                                inside = !inside;
                            }
                        }
                    }
                    j = i;
                }
                return inside;

            }

            public static bool IsPointInsidePolygon(CPointF point, CPointF[] polygon)
            {
                int n = polygon.Length;
                int j = n - 1;
                bool inside = false;
                for (int i = 0; i < n; i++)
                {
                    if ((polygon[i].Y < point.Y && polygon[j].Y >= point.Y) || (polygon[j].Y < point.Y && polygon[i].Y >= point.Y))
                    {
                        if (polygon[i].X <= point.X || polygon[j].X <= point.X)
                        {
                            if (polygon[i].X + (point.Y - polygon[i].Y) / (polygon[j].Y - polygon[i].Y) * (polygon[j].X - polygon[i].X)
                                < point.X)
                            {
                                inside = !inside;
                            }
                        }
                    }
                    j = i;
                }
                return inside;

            }

            /// <summary>
            /// Counts edges touched rather than distinct points, so because the bounds are
            /// inclusive, a crossing exactly through a vertex can be counted once for each of the
            /// two edges meeting there.
            /// </summary>
            public static int CountSegmentPolygonIntersections(CPointF start, CPointF end, List<CPointF> polygon)
            {
                int count = 0;
                for (int i = 0; i < polygon.Count; i++)
                {
                    int next = (i + 1) % polygon.Count;
                    CPointF p1 = polygon[i];
                    CPointF p2 = polygon[next];

                    if (DoSegmentsIntersect(start, end, p1, p2))
                    {
                        count++;
                    }
                }
                return count;
            }

            public static int CountSegmentPolygonIntersections(CPointF start, CPointF end, CPointF[] polygon)
            {
                int count = 0;
                for (int i = 0; i < polygon.Length; i++)
                {
                    int next = (i + 1) % polygon.Length;
                    CPointF p1 = polygon[i];
                    CPointF p2 = polygon[next];

                    if (DoSegmentsIntersect(start, end, p1, p2))
                    {
                        count++;
                    }
                }
                return count;
            }

        }
    }
}
