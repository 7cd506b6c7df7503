using System;
using TypesPoint;

namespace _GarnoRa
{


    public static partial class GeometryGua
    {
        public static class GeetsForGeeks
        {
            // Given three collinear points p, q, r, 
            // the function checks if point q lies 
            // on line segment 'pr'
            public static bool onSegment(CPointF p, CPointF q, CPointF r)
            {
                if (q.X <= Math.Max(p.X, r.X) &&
                    q.X >= Math.Min(p.X, r.X) &&
                    q.Y <= Math.Max(p.Y, r.Y) &&
                    q.Y >= Math.Min(p.Y, r.Y))
                {
                    return true;
                }

                return false;
            }

            // To find orientation of ordered triplet (p, q, r).
            // The function returns following values
            // 0 --> p, q and r are collinear
            // 1 --> Clockwise
            // 2 --> Counterclockwise
            public static int orientation(CPointF p, CPointF q, CPointF r)
            {
                float val = (q.Y - p.Y) * (r.X - q.X) -
                        (q.X - p.X) * (r.Y - q.Y);

                float mi= Math.Abs(val);
                if (mi < 0.00001f)
                {
                    return 0;  // collinear
                }

                return (val > 0.0f) ? 1 : 2; // clock or counterclock wise
            }

            // The main function that returns true if 
            // the line segment 'p1q1' and 'p2q2' intersect.
            public static bool doIntersect(CPointF p1, CPointF q1, CPointF p2, CPointF q2)
            {
                // Find the four orientations needed for 
                // general and special cases
                int o1 = orientation(p1, q1, p2);
                int o2 = orientation(p1, q1, q2);
                int o3 = orientation(p2, q2, p1);
                int o4 = orientation(p2, q2, q1);

                // General case
                if (o1 != o2 && o3 != o4)
                {
                    return true;
                }

                // Special Cases
                // p1, q1 and p2 are collinear and 
                // p2 lies on segment p1q1
                if (o1 == 0 && onSegment(p1, p2, q1))                   { return true; }

                // p1, q1 and q2 are collinear and 
                // q2 lies on segment p1q1
                if (o2 == 0 && onSegment(p1, q2, q1))                   { return true; }

                // p2, q2 and p1 are collinear and 
                // p1 lies on segment p2q2
                if (o3 == 0 && onSegment(p2, p1, q2))                   { return true; }

                // p2, q2 and q1 are collinear and 
                // q1 lies on segment p2q2
                if (o4 == 0 && onSegment(p2, q1, q2))                   { return true; }

                return false;   // Doesn't fall in any of the above cases
            }
        }
    }
}
