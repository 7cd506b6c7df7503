/*
 * Helpers for lines stored as A·x + B·y + C = 0, each returning coefficients through ref
 * parameters or, for the intersection, as a new point.
 */
using TypesPoint;

namespace _GarnoRa {
    public static partial class GeometryGua
    {
        public static class Line
        {
            /// <summary>
            /// Swapping and negating the normal gives B·x − A·y + C' = 0, perpendicular to the
            /// input line, and C' makes P0 satisfy it.
            /// </summary>
            public static void GetLineCanPerpAndPoint(ref float ResuA, ref float ResuB, ref float ResuC, float A, float B, float C, CPointF P0)
            {
                ResuA = B;
                ResuB = -A;
                ResuC = A * P0.Y - B * P0.X;
            }

            public static void GetLineCanSlopeAndPoint(ref float ResuA, ref float ResuB, ref float ResuC, float A, float B, CPointF P0)
            {
                ResuA = A;
                ResuB = B;
                ResuC = -A * P0.X - B * P0.Y;
            }

            public static CPointF GetPointFromIntersectionTwoLine(float A1, float B1, float C1, float A2, float B2, float C2)
            {
                CPointF Res=new CPointF();
                // Cramer's rule: for x + y − 2 = 0 and x − y = 0, det = −2 and detX = detY = −2,
                // giving (1, 1); parallel lines give det zero.
                float det = A1 * B2 - A2 * B1;
                float detX = -C1 * B2 - -C2 * B1;
                float detY = A1 * -C2 - A2 * -C1;

                Res.X = detX / det;
                Res.Y = detY / det;

                return Res;

            }

            public static void GetLineCanFromTwopoint(ref float ResuA, ref float ResuB, ref float ResuC, CPointF Pa, CPointF Pb)
            {
                ResuA = Pa.Y - Pb.Y;
                ResuB = Pb.X - Pa.X;
                ResuC = (-Pa.Y * (Pb.X - Pa.X) - (Pa.Y - Pb.Y) * Pa.X);
            }
        }
    }
}
