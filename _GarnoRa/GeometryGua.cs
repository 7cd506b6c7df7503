/*
 * Plane geometry helpers on CPointF coordinates. Bearings use Atan2(dx, dy), so angle 0 points
 * along +Y and grows toward +X like a compass heading. The GetNewPointOrg methods place points
 * with sin for X and cos for Y, which applies the same convention in reverse, and the turn,
 * direction-change and heading-filter code all build on these bearings. Other members compute
 * bounding boxes, polygon areas, point-in-polygon tests, line intersections and distances to
 * lines, segments and polylines. The nested Angle class repeats the angle conversions and adds
 * heading smoothing and circular averages, some of which shift the caller's array in place.
 */
using System;
using System.Drawing;
using TypesPoint;

namespace _GarnoRa
{
    public static partial class GeometryGua
    {

        /// <summary>
        /// Signed turn from heading P0→P1 to heading P1→P2, wrapped into [-π, π]. For example,
        /// (0,0), (0,1), (1,1) give 0 then π/2, a turn of +π/2 toward +X. Headings of 350° then 10°
        /// give -5.93 rad, which adding 2π wraps to +0.35 rad (20°).
        /// </summary>
        public static float GetDeltaRadThreePoint0(CPointF P0, CPointF P1, CPointF P2)
        {
            float Rad01, Rad12, DeltaRad;
            Rad01 = GetRadianFromTwoPoint(P0, P1);//From 0 to 6.243
            Rad12 = GetRadianFromTwoPoint(P1, P2);
            DeltaRad = Rad12 - Rad01;
            if (DeltaRad > Math.PI)
            {
                DeltaRad = DeltaRad - (float)(2d * Math.PI);
            }
            else  if (DeltaRad < -Math.PI)
            {
                DeltaRad = DeltaRad + (float)(2d * Math.PI);
            }
            return DeltaRad;
        }

        /// <summary>
        /// Applies the same single wrap to two bearings in radians; when each input lies in [0, 2π)
        /// the result lands in [-π, π].
        /// </summary>
        public static float GetDeltaRadFromTwoAngle(float Current, float Last)
        {
            float  DeltaRad;
            DeltaRad = Current - Last;
            if (DeltaRad > Math.PI)
            {
                DeltaRad = DeltaRad - (float)(2d * Math.PI);
            }
            else if (DeltaRad < -Math.PI)
            {
                DeltaRad = DeltaRad + (float)(2d * Math.PI);
            }
            return DeltaRad;
        }

        /// <summary>
        /// Turn magnitude without its direction, in [0, π].
        /// </summary>
        public static float GetDeltaAbsRadThreePoint(CPointF P0, CPointF P1, CPointF P2)
        {
            float Rad01, Rad12, DeltaRad;
            Rad01 = GetRadianFromTwoPoint(P0, P1);//From 0 to 6.243
            Rad12 = GetRadianFromTwoPoint(P1, P2);
            DeltaRad = Rad12 - Rad01;
            if (DeltaRad>Math.PI)
            {
                DeltaRad = DeltaRad - (float)(2d * Math.PI);
            }
            else if (DeltaRad<-Math.PI)
            {
                DeltaRad = DeltaRad + (float)(2d * Math.PI);
            }
            return Math.Abs(DeltaRad);
        }

        /// <summary>
        /// Raw Atan2 bearing in (-π, π]; directions toward -X come out negative instead of above π.
        /// </summary>
        public static float GetRadianFromTwoPointSelfRange(CPointF Pa,CPointF Pb)
        {
            double Res = Math.Atan2(Pb.X - Pa.X, Pb.Y - Pa.Y);

            return (float)Res;
        }

        /// <summary>
        /// Bearing shifted into [0, 2π). From the origin, Pb = (1,0) gives π/2, (0,-1) gives π, and
        /// (-1,0) gives -π/2 + 2π = 3π/2. Identical points give Atan2(0,0) = 0.
        /// </summary>
        public static float GetRadianFromTwoPoint(CPointF Pa, CPointF Pb)
        {
            double Res = Math.Atan2(Pb.X - Pa.X, Pb.Y - Pa.Y);
            if (Res < 0)
            {
                Res = Res + 2 * Math.PI;
            }

            return (float)Res;
        }

        /// <summary>
        /// The same bearing as GetRadianFromTwoPoint expressed in degrees, so the range is [0,
        /// 360).
        /// </summary>
        public static float GetGradesFromTwoPoint(CPointF Pa, CPointF Pb)
        {
            double Res = Math.Atan2(Pb.X - Pa.X, Pb.Y - Pa.Y);
            if (Res < 0)
            {
                Res = Res + 2 * Math.PI;
            }

            Res = Res * (180d / Math.PI);

            return (float)Res;
        }


        /// <summary>
        /// Rotates so that the bearing of the point grows by grades: (0,1) rotated by 90 gives
        /// (1,0). The int cast truncates toward zero, so fractional coordinates are lost.
        /// </summary>
        public static Point RotatePoint(Point P, double grades)
        {
            double ang = grades * Math.PI / 180;
            return new Point
            {
                X = (int)(P.X * Math.Cos(ang) + P.Y * Math.Sin(ang)),
                Y = (int)(-P.X * Math.Sin(ang) + P.Y * Math.Cos(ang))
            };
        }

        /// <summary>
        /// The same rotation with a float angle; the int cast turns 2.7 into 2.
        /// </summary>
        public static Point RotatePoint(CPointF P, float grades)
        {
            float ang = grades * (float)Math.PI / 180;
            return new Point
            {
                X = (int)(P.X * Math.Cos(ang) + P.Y * Math.Sin(ang)),
                Y = (int)(-P.X * Math.Sin(ang) + P.Y * Math.Cos(ang))
            };
        }

        public static Point RotatePoint(float X, float Y, float grades)
        {
            float ang = grades * (float)Math.PI / 180;
            return new Point
            {
                X = (int)(X * Math.Cos(ang) + Y * Math.Sin(ang)),
                Y = (int)(-X * Math.Sin(ang) + Y * Math.Cos(ang))
            };
        }


        public static float ConvertRadToGrades(float Rad)
        {
            return (float)(Rad * 180 / Math.PI);
        }

        public static double ConvertRadToGrades(double Rad)
        {
            return Rad * 180 / Math.PI;
        }

        public static double ConvertGradesToRad(double G)
        {
            return G * Math.PI / 180;
        }

        public static float ConvertGradesToRad(float G)
        {
            return (float)(G * Math.PI / 180);
        }

        /// <summary>
        /// Adds one full turn to negative results, so inputs within (-360, 360) land in [0, 2π):
        /// -90 gives 3π/2.
        /// </summary>
        public static float ConvertGradesToRadFull(float G)
        {
            float ang = (float)(G * Math.PI) / 180f;
            if (ang < 0)
            {
                ang = ang + (float)(2d * Math.PI);
            }
            return ang;
        }


        /// <summary>
        /// Returns the two centre lines of the box, which split it into four quarters. Lva–Lvb is
        /// vertical at the centre X from Min.Y to Max.Y. Lha–Lhb is horizontal at the centre Y from
        /// Min.X to Max.X.
        /// </summary>
        public static void GetTwoLineFromRectBound(CPointF Min, CPointF Max, out CPointF Lva, out CPointF Lvb, out CPointF Lha, out CPointF Lhb)
        {
            Lva = new CPointF();
            Lvb = new CPointF();

            Lha = new CPointF();
            Lhb = new CPointF();

            float Centrex = (Max.X + Min.X) / 2;
            float Centrey = (Max.Y + Min.Y) / 2;

            Lva.X = Centrex;
            Lva.Y = Min.Y;

            Lvb.X = Centrex;
            Lvb.Y = Max.Y;

            Lha.X = Min.X;
            Lha.Y = Centrey;

            Lhb.X = Max.X;
            Lhb.Y = Centrey;
        }

        /// <summary>
        /// Adds the signed turns of each consecutive triple from Arr[0] onward. It returns true as
        /// soon as the running sum's magnitude exceeds AngleRef, which is given in degrees and
        /// converted once to radians. Turns in opposite directions cancel: +20° then -20° sum to
        /// zero, while +20° then +15° trip a 30° limit on the second triple. Fewer than three
        /// points give false.
        /// </summary>
        public static bool GetChangeGradeformArrayV0(CPointF[] Arr, float AngleRef)
        {
            //Determina el cambio de rumbo, que excede en un angulo AngleRef Expresado en grados

            //Arr es un arreglo de puntos que se extraen con el tiempo

            bool Res;
            Res = false;

  
            float DeltaRad = 0;
            float SumaRad = 0;

            float RefAngle;
            RefAngle = (float)ConvertGradesToRad(AngleRef);


            if (Arr.Length > 2)
            {
                for(int k=0;k<Arr.Length-2;k++)
                {
                    DeltaRad = GetDeltaRadThreePoint0(Arr[k],Arr[k+1],Arr[k+2]);
                    SumaRad=SumaRad + DeltaRad;
                    if (Math.Abs(SumaRad)>RefAngle)
                    {
                        Res = true;
                        break;
                    }

                }
            }

            return Res;
        }

        /// <summary>
        /// Works in degrees and starts at k = 1, so Arr[0] never enters the sum. Each step compares
        /// the bearing Arr[k]→Arr[k+1] with Arr[k+1]→Arr[k+2], and at least four points are
        /// required.
        /// </summary>
        public static bool GetChangeGradeformArrayV1(CPointF[] Arr, float AngleRef)
        {
            //Determina el cambio de rumbo, que excede en un angulo AngleRef Expresado en grados

            //Arr es un arreglo de puntos que se extraen con el tiempo
            //En este caso Arr[0] siempre es al última extraida y guardada, el resto de indices indica el pasado



            bool Res;
            Res = false;

            float AngleAbsM2, AngleAbsM1;
            float SumaRad;
            SumaRad = 0;

            if (Arr.Length > 3)
            {
                for (int k = 1; k < (Arr.Length - 2); k++)
                {
                    AngleAbsM2 = GetGradesFromTwoPoint(Arr[k], Arr[k + 1]);
                    AngleAbsM1 = GetGradesFromTwoPoint(Arr[k + 1], Arr[k + 2]);

                    float DeltaRad = AngleAbsM1 - AngleAbsM2;
                    // Wraps the degree difference into [-180, 180] so a change from 350° to 10°
                    // counts as +20° rather than -340°.
                    if (DeltaRad > 180) DeltaRad = DeltaRad - 360;
                    else if (DeltaRad < -180) DeltaRad = DeltaRad + 360;
                    SumaRad = SumaRad + DeltaRad;
                    if (Math.Abs(SumaRad) > AngleRef)
                    {
                        Res = true;
                        break;
                    }

                }
            }

            return Res;
        }

        public static bool GetChangeGradeformArrayV2(CPointF[] Arr, float AngleRef)
        {
            //Determina el cambio de rumbo, que excede en un angulo AngleRef Expresado en grados
            //Arr es un arreglo de puntos que se extraen con el tiempo
            //En este caso Arr[0] siempre es al última extraida y guardada, el resto de indices indica el pasado
            //Controla que el rumbo debe ser de aceleración con un mismo sentido

            bool Res;
            Res = false;

            float DeltaRad = 0;
            float SumaRad = 0;

            if (Arr.Length > 3)
            {
                // Starting at k = 2 skips Arr[0] and Arr[1]. Because k + 2 must stay inside the
                // array, a four-point array runs no iterations and five points yield a single turn
                // built from Arr[2], Arr[3] and Arr[4].
                for (int k = 2; k < (Arr.Length - 2); k++)
                {
                    float AngleAbsM3 = GetGradesFromTwoPoint(Arr[k], Arr[k + 1]);//Hace 2
                    float AngleAbsM2 = GetGradesFromTwoPoint(Arr[k + 1], Arr[k + 2]);//Hace 2

                    DeltaRad = AngleAbsM2 - AngleAbsM3;
                    
                    if (DeltaRad>180)
                    {
                        DeltaRad = DeltaRad - 360;
                    }
                    else if (DeltaRad < -180)
                    {
                        DeltaRad = DeltaRad + 360;
                    }

                    SumaRad = SumaRad +DeltaRad;
                    if (Math.Abs(SumaRad) > AngleRef)
                    {
                        Res = true;
                        break;
                    }
                }
            }

            return Res;
        }

        public static CPointF FindMidpoint(CPointF p1, CPointF p2)
        {
            float x = (p1.X + p2.X) / 2;
            float y = (p1.Y + p2.Y) / 2;
            return new CPointF(x, y);
        }

        /// <summary>
        /// Polygon[0] seeds the box, so an empty array throws. The box test rejects far points
        /// before the crossing count runs.
        /// </summary>
        public static bool IsPointInPolygonV0(CPointF p, CPointF[] Polygon)
        {
            float minX = Polygon[0].X;
            float maxX = Polygon[0].X;
            float minY = Polygon[0].Y;
            float maxY = Polygon[0].Y;
            for (int i = 1; i < Polygon.Length; i++)
            {
                CPointF q = Polygon[i];
                minX = Math.Min(q.X, minX);
                maxX = Math.Max(q.X, maxX);
                minY = Math.Min(q.Y, minY);
                maxY = Math.Max(q.Y, maxY);
            }

            if (p.X < minX || p.X > maxX || p.Y < minY || p.Y > maxY)
            {
                return false;
            }

            bool inside = false;
            // Even-odd rule: a horizontal ray from p toward +X flips inside at each edge it
            // crosses. j trails i, so the first edge joins the last vertex to the first and the
            // polygon closes without repeating a point.
            for (int i = 0, j = Polygon.Length - 1; i < Polygon.Length; j = i++)
            {
                // The division only runs when the edge straddles p.Y, so the edge's two Y values
                // differ and the divisor is never zero. The right-hand side is the X where the
                // edge meets the ray's line, and p must lie to the left of it.
                if ((Polygon[i].Y > p.Y) != (Polygon[j].Y > (double)p.Y) &&
                     p.X < (Polygon[j].X - Polygon[i].X) * (p.Y - Polygon[i].Y) / (Polygon[j].Y - Polygon[i].Y) + Polygon[i].X)
                {
                    inside = !inside;
                }
            }

            return inside;
        }

        /// <summary>
        /// The same crossing count without the bounding-box pre-check.
        /// </summary>
        public static bool IsPointInPolygonV1(CPointF p, CPointF[] Polygon)
        {
            bool inside = false;
            for (int i = 0, j = Polygon.Length - 1; i < Polygon.Length; j = i++)
            {
                if ((Polygon[i].Y > p.Y) != (Polygon[j].Y > (double)p.Y) &&
                     p.X < (Polygon[j].X - Polygon[i].X) * (p.Y - Polygon[i].Y) / (Polygon[j].Y - Polygon[i].Y) + Polygon[i].X)
                {
                    inside = !inside;
                }
            }

            return inside;
        }

        /// <summary>
        /// Straight-line interpolation through (X1, Y1) and (X2, Y2), measured back from the second
        /// point. For X1=0, Y1=0, X2=10, Y2=100 and X=4 it gives 100 - 6·100/10 = 40. An X outside
        /// the range extrapolates, and equal X1 and X2 divide by zero.
        /// </summary>
        public static float InterpolationsFloat(float Y2, float Y1, float X2, float X1, float X)
        {
            float Yy2y1 = Y2 - Y1;
            float Xx2x1 = X2 - X1;
            float Xx2x = X2 - X;

            float ResInt;

            float Tmp = Xx2x * Yy2y1 / Xx2x1;

            ResInt = Y2 - Tmp;

            return ResInt;
        }

        /// <summary>
        /// Moving average over a shift buffer. Entries 0..Count-2 move up one place, dropping the
        /// one at Count-1, and NewRad goes into slot 0. The mean of the first Count entries is
        /// returned. The caller's array is changed in place and must hold at least Count items; a
        /// Count of zero gives a non-finite result.
        /// </summary>
        public static float AverageStdFloat(float[] ArrayGrados, int Count, float NewRad)
        {
            float TotalRad = 0;
            int ktmp;

            for (ktmp = (Count - 1); ktmp > 0; ktmp--)
            {
                ArrayGrados[ktmp] = ArrayGrados[ktmp - 1];
                TotalRad = TotalRad + ArrayGrados[ktmp];
            }
            ArrayGrados[0] = NewRad;
            TotalRad = TotalRad + ArrayGrados[0];

            TotalRad = TotalRad / Count;
            return TotalRad;
        }

        /// <summary>
        /// Returns only the determinant a1·b2 - a2·b1, which equals the cross product of the
        /// directions A→B and C→D; zero means the lines are parallel. A→B = (1,0) with C→D = (0,1)
        /// gives 1, and swapping the two gives -1.
        /// </summary>
        public static float IntersectTwoLines(CPointF PointA, CPointF PointB, CPointF PointC, CPointF PointD)
        {
            float a1, b1;
            float a2, b2;

            a1 = PointA.Y - PointB.Y;
            b1 = PointB.X - PointA.X;

            a2 = PointC.Y - PointD.Y;
            b2 = PointD.X - PointC.X;

            float aux1, aux2;

            aux1 = a1 * b2;
            aux2 = a2 * b1;

            float delta;
                    
            delta = aux1 - aux2;
            return delta;
        }

        /// <summary>
        /// Solves p1 + t1·(p2 - p1) on the line through p3 and p4; parallel lines make the
        /// denominator zero and the returned point NaN. For example, p1=(0,0), p2=(2,0), p3=(1,-1),
        /// p4=(1,1) give denominator -4, t1 = -2 / -4 = 0.5, and the point (1,0).
        /// </summary>
        public static CPointF FindIntersection(CPointF p1, CPointF p2, CPointF p3, CPointF p4)
        {
            float dx12 = p2.X - p1.X;
            float dy12 = p2.Y - p1.Y;
            float dx34 = p4.X - p3.X;
            float dy34 = p4.Y - p3.Y;
            float denominator = (dy12 * dx34 - dx12 * dy34);

            float t1 = ((p1.X - p3.X) * dy34 + (p3.Y - p1.Y) * dx34) / denominator;
            if (Single.IsInfinity(t1))
            {
                // The lines are parallel (or close enough to it).
                return new CPointF(Single.NaN, Single.NaN);
            }

            // Find the point of intersection.
            return new CPointF(p1.X + dx12 * t1, p1.Y + dy12 * t1);
        }

        /// <summary>
        /// delta is the raw denominator, and zero means parallel. intersection lies on the infinite
        /// lines, while segments_intersect needs both parameters within [0, 1]. close_p1 and
        /// close_p2 clamp each parameter to [0, 1], which gives the segment end nearest the
        /// crossing when the crossing lies outside that segment.
        /// </summary>
        public static void FindIntersection(CPointF p1, CPointF p2, CPointF p3, CPointF p4, out bool lines_intersect, out bool segments_intersect, out CPointF intersection, out CPointF close_p1, out CPointF close_p2, out float delta)
        {
            // Get the segments' parameters.
            float dx12 = p2.X - p1.X;
            float dy12 = p2.Y - p1.Y;
            float dx34 = p4.X - p3.X;
            float dy34 = p4.Y - p3.Y;
            float denominator = (dy12 * dx34 - dx12 * dy34);

            delta = denominator;

            // Solve for t1 and t2
            float t1 = ((p1.X - p3.X) * dy34 + (p3.Y - p1.Y) * dx34) / denominator;
            if (Single.IsInfinity(t1))
            {
                // The lines are parallel (or close enough to it).
                lines_intersect = false;
                segments_intersect = false;
                intersection = new CPointF(Single.NaN, Single.NaN);
                close_p1 = new CPointF(Single.NaN, Single.NaN);
                close_p2 = new CPointF(Single.NaN, Single.NaN);
                return;
            }
            lines_intersect = true;

            // t2 is the matching parameter along p3→p4. With p1=(0,0), p2=(2,0), p3=(3,-1),
            // p4=(3,1), the denominator is -4 and t1 = -6 / -4 = 1.5, which puts the crossing at
            // (3,0) beyond p2; t2 = 2 / 4 = 0.5.
            float t2 = ((p3.X - p1.X) * dy12 + (p1.Y - p3.Y) * dx12) / -denominator;

            // Find the point of intersection.
            intersection = new CPointF(p1.X + dx12 * t1, p1.Y + dy12 * t1);

            // The segments intersect if t1 and t2 are between 0 and 1.
            segments_intersect =
                ((t1 >= 0) && (t1 <= 1) &&
                 (t2 >= 0) && (t2 <= 1));

            // Find the closest points on the segments.
            if (t1 < 0)
            {
                t1 = 0;
            }
            else if (t1 > 1)
            {
                t1 = 1;
            }

            if (t2 < 0)
            {
                t2 = 0;
            }
            else if (t2 > 1)
            {
                t2 = 1;
            }

            // In the example above, t1 is clamped from 1.5 to 1, so close_p1 becomes p2 = (2,0)
            // while close_p2 stays at (3,0), and segments_intersect is false.
            close_p1 = new CPointF(p1.X + dx12 * t1, p1.Y + dy12 * t1);
            close_p2 = new CPointF(p3.X + dx34 * t2, p3.Y + dy34 * t2);
        }

        /// <summary>
        /// The inverse of GetRadianFromTwoPoint: moves Length along bearing Rad, using sin for X
        /// and cos for Y. Rad = π/2 and Length 5 from (1,1) give about (6,1).
        /// </summary>
        public static CPointF GetNewPointOrgRadLong (CPointF Pa, float Rad, float Length)
        {
            CPointF Pn = new CPointF
            {
                X = Pa.X + (float)Math.Sin(Rad) * Length,
                Y = Pa.Y + (float)Math.Cos(Rad) * Length
            };
            return Pn;
        }

        /// <summary>
        /// The same with a double angle; the product is computed in double and cast once.
        /// </summary>
        public static CPointF GetNewPointOrgRadLong(CPointF Pa, double Rad, float Length)
        {
            CPointF Pn = new CPointF
            {
                X = Pa.X + (float)(Math.Sin(Rad) * Length),
                Y = Pa.Y + (float)(Math.Cos(Rad) * Length)
            };

            return Pn;
        }


        /// <summary>
        /// The bearing is given in degrees: 0 moves along +Y and 90 along +X.
        /// </summary>
        public static CPointF GetNewPointOrgAngleLong(CPointF Pa, float Grade, float Length)
        {
            CPointF Pb = new CPointF();



            float Angle2;
            Angle2 = (float)(Grade * Math.PI / 180d);

            Pb.X = Pa.X + (float)Math.Sin(Angle2) * Length;
            Pb.Y = Pa.Y + (float)Math.Cos(Angle2) * Length;

            return Pb;
        }


        /// <summary>
        /// Adds π to go the opposite way: bearing 90 with Length 2 from (0,0) lands near (-2,0).
        /// </summary>
        public static CPointF GetNewPointOrgAngleInvLong(CPointF Pa, float Grade, float Length)
        {
            CPointF Pb = new CPointF();

            float Angle2;
            Angle2 = (float)(Grade * Math.PI / 180d);

            Angle2 = (float)(Angle2 + Math.PI);

            Pb.X = Pa.X + (float)Math.Sin(Angle2) * Length;
            Pb.Y = Pa.Y + (float)Math.Cos(Angle2) * Length;

            return Pb;
        }

        /// <summary>
        /// Continues the direction Pa→Pb past Pb by Length: Pa=(0,0), Pb=(0,1) and Length 2 give
        /// (0,3). Equal Pa and Pb give bearing 0, so the new point moves along +Y.
        /// </summary>
        public static CPointF GetNewPointToExtend(CPointF Pa, CPointF Pb, float Length)
        {
            /*
            Crea un nuevo Punto partiendo de una direccion establecida por los dos anteriores
            */

            CPointF Pc = new CPointF();
            float Rad = GetRadianFromTwoPoint(Pa, Pb);
            Pc.X = Pb.X + (float)Math.Sin(Rad) * Length;
            Pc.Y = Pb.Y + (float)Math.Cos(Rad) * Length;

            return Pc;
        }

        /// <summary>
        /// Axis-aligned bounding box; an empty array leaves Min and Max as newly constructed
        /// points.
        /// </summary>
        public static void GetTwoPointBoundFromArray(CPointF[] Arr, out CPointF Min, out CPointF Max)
        {
            Max = new CPointF();
            Min = new CPointF();

            if (Arr.Length > 0)
            {
                Min.X = Arr[0].X;
                Min.Y = Arr[0].Y;
                Max.X = Arr[0].X;
                Max.Y = Arr[0].Y;
                for (int i = 0; i < Arr.Length; i++)
                {
                    if (Arr[i].X < Min.X)
                    {
                        Min.X = Arr[i].X;
                    }
                    if (Arr[i].Y < Min.Y)
                    {
                        Min.Y = Arr[i].Y;
                    }
                    if (Arr[i].X > Max.X)
                    {
                        Max.X = Arr[i].X;
                    }
                    if (Arr[i].Y > Max.Y)
                    {
                        Max.Y = Arr[i].Y;
                    }

                }
            }
        }

        /// <summary>
        /// Corners run around the box: Pa (minX, minY), Pb (maxX, minY), Pc (maxX, maxY), Pd (minX,
        /// maxY). Center is the midpoint of Min and Max.
        /// </summary>
        public static void GetFourPointBoundAndCenterFromArray(CPointF[] Arr, out CPointF Pa, out CPointF Pb, out CPointF Pc, out CPointF Pd, out CPointF Center)
        {
            CPointF Max = new CPointF();
            CPointF Min = new CPointF();

            Pa = new CPointF();
            Pb = new CPointF();
            Pc = new CPointF();
            Pd = new CPointF();
            Center = new CPointF();

            if (Arr.Length > 0)
            {
                Min.X = Arr[0].X;
                Min.Y = Arr[0].Y;
                Max.X = Arr[0].X;
                Max.Y = Arr[0].Y;
                for (int i = 0; i < Arr.Length; i++)
                {
                    if (Arr[i].X < Min.X)
                    {
                        Min.X = Arr[i].X;
                    }
                    if (Arr[i].Y < Min.Y)
                    {
                        Min.Y = Arr[i].Y;
                    }
                    if (Arr[i].X > Max.X)
                    {
                        Max.X = Arr[i].X;
                    }
                    if (Arr[i].Y > Max.Y)
                    {
                        Max.Y = Arr[i].Y;
                    }
                }
            }

            Pa.X = Min.X;
            Pa.Y = Min.Y;

            Pb.X = Max.X;
            Pb.Y = Min.Y;

            Pc.X = Max.X;
            Pc.Y = Max.Y;

            Pd.X = Min.X;
            Pd.Y = Max.Y;

            Center.X  = (Min.X + Max.X) / 2;
            Center.Y = (Min.Y + Max.Y) / 2;

        }

        /// <summary>
        /// The same corners as GetFourPointBoundAndCenterFromArray, without the centre.
        /// </summary>
        public static void GetFourPointBoundFromArray(CPointF[] Arr, out CPointF Pa, out CPointF Pb, out CPointF Pc, out CPointF Pd)
        {
            CPointF Max = new CPointF();
            CPointF Min = new CPointF();

            Pa = new CPointF();
            Pb = new CPointF();
            Pc = new CPointF();
            Pd = new CPointF();

            if (Arr.Length > 0)
            {
                Min.X = Arr[0].X;
                Min.Y = Arr[0].Y;
                Max.X = Arr[0].X;
                Max.Y = Arr[0].Y;
                for (int i = 0; i < Arr.Length; i++)
                {
                    if (Arr[i].X < Min.X)
                    {
                        Min.X = Arr[i].X;
                    }
                    if (Arr[i].Y < Min.Y)
                    {
                        Min.Y = Arr[i].Y;
                    }
                    if (Arr[i].X > Max.X)
                    {
                        Max.X = Arr[i].X;
                    }
                    if (Arr[i].Y > Max.Y)
                    {
                        Max.Y = Arr[i].Y;
                    }
                }
            }

            Pa.X = Min.X;
            Pa.Y = Min.Y;

            Pb.X = Max.X;
            Pb.Y = Min.Y;

            Pc.X = Max.X;
            Pc.Y = Max.Y;

            Pd.X = Min.X;
            Pd.Y = Max.Y;
        }

        /// <summary>
        /// Shoelace formula; the modulo index closes the polygon by pairing the last vertex with
        /// the first. The absolute value makes the result independent of winding: the square (0,0),
        /// (2,0), (2,2), (0,2) sums 0+4+4+0 = 8, giving 4. Fewer than three points give 0.
        /// </summary>
        public static float PolygonArea(CPointF[] polygon)
        {
            int i, j;
            float area = 0;

            for (i = 0; i < polygon.Length; i++)
            {
                j = (i + 1) % polygon.Length;
                area += polygon[i].X * polygon[j].Y;
                area -= polygon[i].Y * polygon[j].X;
            }

            area /= 2f;
            return (area < 0) ? -area : area;
        }

        /// <summary>
        /// The shoelace sum unrolled for exactly four vertices, taken in the order P0 to P3.
        /// </summary>
        public static float PolygonArea4Point(CPointF P0, CPointF P1, CPointF P2, CPointF P3)
        {
            float res = 0;
            res = res + (P0.X * P1.Y);
            res = res - (P0.Y * P1.X);

            res = res + (P1.X * P2.Y);
            res = res - (P1.Y * P2.X);

            res = res + (P2.X * P3.Y);
            res = res - (P2.Y * P3.X);

            res = res + (P3.X * P0.Y);
            res = res - (P3.Y * P0.X);
            res /= 2f;
            return (res < 0) ? -res : res;
        }

        /// <summary>
        /// Trapezoid form of the same area, where each edge adds its Δx times the sum of its Y
        /// values. The unit square (0,0), (1,0), (1,1), (0,1) sums 0+0-2+0 = -2, and abs(-2/2)
        /// gives 1.
        /// </summary>
        public static float PolygonArea4PointV0(CPointF P0, CPointF P1, CPointF P2, CPointF P3)
        {
            float res = 0;
            res += (P1.X - P0.X) * (P1.Y + P0.Y);
            res += (P2.X - P1.X) * (P2.Y + P1.Y);
            res += (P3.X - P2.X) * (P3.Y + P2.Y);
            res += (P0.X - P3.X) * (P0.Y + P3.Y);

            return Math.Abs(res/2);
        }

        /// <summary>
        /// Sums the absolute areas of the triangles formed by each run of three consecutive
        /// vertices, reusing one three-point buffer. The square (0,0), (1,0), (1,1), (0,1) gives
        /// 0.5 + 0.5 = 1, and fewer than three points give 0.
        /// </summary>
        public static float PolygonAreaByTriangule(CPointF[] polygon)
        {
            CPointF[] P = new CPointF[3];
            int i;
            float area = 0;
            if (polygon.Length > 2)
            {
                for (i = 0; i < polygon.Length - 2; i++)
                {
                    P[0] = polygon[i];
                    P[1] = polygon[i+1];
                    P[2] = polygon[i + 2];

                    area = area + PolygonArea(P);
                }
            }
            return area;
        }

        /// <summary>
        /// Projects P0 onto the segment PA→PB, where t from 0 to 1 lies inside it. With PA=(0,0)
        /// and PB=(10,0), P0=(4,3) gives t = 0.4 and distance 3 from the line, while P0=(15,3)
        /// gives t = 1.5 and the distance to PB, √34 ≈ 5.83. A zero-length segment falls back to
        /// the distance to PA before any division.
        /// </summary>
        public static float GetDistanceAbsToSegment(CPointF P0, CPointF PA, CPointF PB)
        {
            float segX = PB.X - PA.X;
            float segY = PB.Y - PA.Y;
            float lenSquare = segX * segX + segY * segY;
            if (lenSquare == 0)
                return GetDistanceTwoAbsPointF(P0, PA);
            float t = ((P0.X - PA.X) * segX + (P0.Y - PA.Y) * segY) / lenSquare;
            if (t <= 0)
                return GetDistanceTwoAbsPointF(P0, PA);
            if (t >= 1)
                return GetDistanceTwoAbsPointF(P0, PB);
            return GetDistanceAbsToRect(P0, PA, PB);
        }

        /// <summary>
        /// Perpendicular distance to the infinite line through Pa and Pb: the cross product of
        /// Pa−Pb and Pb−P divided by |Pa−Pb|. Equal Pa and Pb divide by zero.
        /// </summary>
        public static float GetDistanceAbsToRect(CPointF P, CPointF Pa, CPointF Pb)
        {
            double         Res;
            double         Aux;
            double         Aux1,Aux2;

            Aux  = ((Pa.X - Pb.X) * (Pb.Y - P.Y) - (Pb.X - P.X) * (Pa.Y - Pb.Y));
            Aux1 = Math.Pow((Pa.X - Pb.X), 2f) + Math.Pow((Pa.Y - Pb.Y), 2f);
            Aux2 = Math.Sqrt(Aux1);

            Res = Aux / Aux2;
            Res = Math.Abs(Res);
            return (float)Res;
        }

        /// <summary>
        /// Signed version of the distance. With Pa=(0,0) and Pb=(10,0), P=(4,3) gives +3 and
        /// P=(4,-3) gives -3, so the sign tells which side of Pa→Pb the point lies on.
        /// </summary>
        public static float GetDistanceToRect(CPointF P, CPointF Pa, CPointF Pb)
        {
            double Res;
            double Aux;
            double Aux1, Aux2;

            Aux = ((Pa.X - Pb.X) * (Pb.Y - P.Y) - (Pb.X - P.X) * (Pa.Y - Pb.Y));
            Aux1 = Math.Pow((Pa.X - Pb.X), 2f) + Math.Pow((Pa.Y - Pb.Y), 2f);
            Aux2 = Math.Sqrt(Aux1);

            Res = Aux / Aux2;
            return (float)Res;
        }

        public static float DistanceTwoPointF(CPointF P1, CPointF P2)
        {
            return (float)Math.Sqrt(Math.Pow((P1.Y - P2.Y), 2) + Math.Pow((P1.X - P2.X), 2));
        }

        public static float DistanceTwoPointF(float P1_x, float P1_y, float P2_x, float P2_y)
        {
            return (float)Math.Sqrt(Math.Pow((P1_y - P2_y), 2) + Math.Pow((P1_x - P2_x), 2));
        }

        public static float GetDistanceTwoAbsPointF(CPointF P1, CPointF P2)
        {
            double Distance;

            Distance = (Math.Sqrt(Math.Pow((P1.Y - P2.Y), 2) + Math.Pow((P1.X - P2.X), 2)));
            return (float)Math.Abs(Distance);
        }

        /// <summary>
        /// Minimum of the segment distances along the polyline, with the first segment seeding Res.
        /// Null or fewer than two points return -1, which callers must test for before comparing
        /// distances.
        /// </summary>
        public static float GetDistanceAbsToCurve(CPointF P, CPointF[] Curve)
        {
            float Res = 0;
            if (Curve == null) return -1;
            if (Curve.Length < 2) return -1;

            for (int k = 0; k < (Curve.Length - 1); k++)
            {
                float DistTmp;
                DistTmp = GetDistanceAbsToSegment(P, Curve[k], Curve[k + 1]);

                if (k == 0)
                {
                    Res = DistTmp;
                }
                else
                {
                    if (DistTmp < Res)
                    {
                        Res = DistTmp;
                    }
                }
            }

            return Res;
        }


        /// <summary>
        /// Heading smoothing and circular averages, plus copies of the outer conversions and
        /// bearing helpers.
        /// </summary>
        public static class Angle
        {
            /// <summary>
            /// Exponential smoothing of a heading in degrees, where alpha (clamped to [0, 1])
            /// weights the previous value. When the two headings are more than 180° apart, both are
            /// turned by 180° before blending and the result is turned back, so the blend goes the
            /// short way. For example, last 350 and new 10 with alpha 0.5 become 170 and 190, blend
            /// to 180, and return 0 instead of 180. NaN inputs are treated as 0.
            /// </summary>
            public static double HeadingFilter(double lastHeadingValue, double newHeadingValue, double alpha)
            {
                if (Double.IsNaN(lastHeadingValue))
                {
                    lastHeadingValue = 0;
                }
                if (Double.IsNaN(newHeadingValue))
                {
                    newHeadingValue = 0;
                }
                alpha = alpha < 0f ? 0f : alpha > 1f ? 1f : alpha;

                bool is180Crossed = false;
                double diff = Math.Abs(lastHeadingValue - newHeadingValue);
                if (diff > 180)
                {
                    lastHeadingValue += 180;
                    if (lastHeadingValue >= 360)
                        lastHeadingValue -= 360;
                    newHeadingValue += 180;
                    if (newHeadingValue >= 360)
                        newHeadingValue -= 360;

                    is180Crossed = true;
                }
                lastHeadingValue = (alpha * lastHeadingValue) + (1f - alpha) * newHeadingValue;
                if (is180Crossed)
                {
                    lastHeadingValue -= 180;
                    if (lastHeadingValue < 0)
                        lastHeadingValue += 360;

                }
                return lastHeadingValue;
            }

            /// <summary>
            /// Float version of the same filter.
            /// </summary>
            public static float HeadingFilter(float lastHeadingValue, float newHeadingValue, float alpha)
            {
                if (float.IsNaN(lastHeadingValue))
                {
                    lastHeadingValue = 0;
                }
                if (float.IsNaN(newHeadingValue))
                {
                    newHeadingValue = 0;
                }
                alpha = alpha < 0 ? 0 : alpha > 1.0 ? 1.0f : alpha;

                bool is180Crossed = false;
                float diff = Math.Abs(lastHeadingValue - newHeadingValue);
                if (diff > 180)
                {
                    lastHeadingValue += 180;
                    if (lastHeadingValue >= 360)
                        lastHeadingValue -= 360;
                    newHeadingValue += 180;
                    if (newHeadingValue >= 360)
                        newHeadingValue -= 360;

                    is180Crossed = true;
                }
                lastHeadingValue = (alpha * lastHeadingValue) + (1 - alpha) * newHeadingValue;
                if (is180Crossed)
                {
                    lastHeadingValue -= 180;
                    if (lastHeadingValue < 0)
                        lastHeadingValue += 360;

                }
                return lastHeadingValue;
            }



            /// <summary>
            /// Circular mean in degrees over a shift buffer. The caller's array moves up one place
            /// and NewRad, which is in degrees here, goes into slot 0. The first Count entries are
            /// then summed as unit vectors, with cosines into Xmeans and sines into Ymeans. Atan2
            /// of the sums, shifted into [0, 2π), is returned in degrees, so 350 and 10 average to
            /// 0 rather than the arithmetic 180. The array must hold at least Count items.
            /// </summary>
            public static float AverageGrade360(float[] ArrayGrados, int Count, float NewRad)
            {
                float Tot_Rad;
                int k;


                float Xmeans, Ymeans;

                Xmeans = 0;
                Ymeans = 0;

                //Calcula el nuevo promedio
                for (k = (Count - 1); k > 0; k--)
                {
                    ArrayGrados[k] = ArrayGrados[k - 1];//Antiguo
                }
                ArrayGrados[0] = NewRad;


                for (k = 0; k < Count; k++)
                {
                    float Ang = GeometryGua.ConvertGradesToRadFull(ArrayGrados[k]);
                    float SinAux = (float)Math.Cos(Ang);
                    float cos = (float)Math.Sin(Ang);

                    Xmeans = Xmeans + SinAux;
                    Ymeans = Ymeans + cos;
                }

                Tot_Rad = (float)Math.Atan2(Ymeans, Xmeans);
                if (Tot_Rad < 0)
                {
                    Tot_Rad = (float)(Tot_Rad + (2d * Math.PI));
                }

                Tot_Rad = GeometryGua.ConvertRadToGrades(Tot_Rad);


                return Tot_Rad;
            }

            /// <summary>
            /// The same shift-buffer circular mean with the angles and result in radians; the shift
            /// and the sums share one loop. Opposite angles such as 0 and π cancel, leaving Atan2
            /// of near-zero sums.
            /// </summary>
            public static float AverageRadian360(float[] ArrayRad, int Count, float NewRad)
            {
                float Tot_Sin, Tot_Cos;
                int k;


                Tot_Sin = 0;
                Tot_Cos = 0;

                //Calcula el nuevo promedio
                for (k = (Count - 1); k > 0; k--)
                {
                    ArrayRad[k] = ArrayRad[k - 1];//Antiguo
                    Tot_Sin = Tot_Sin + (float)Math.Sin(ArrayRad[k]);
                    Tot_Cos = Tot_Cos + (float)Math.Cos(ArrayRad[k]);
                }
                ArrayRad[0] = NewRad;
                Tot_Sin = Tot_Sin + (float)Math.Sin(ArrayRad[0]);
                Tot_Cos = Tot_Cos + (float)Math.Cos(ArrayRad[0]);

                float Res;

                Res = (float)Math.Atan2(Tot_Sin, Tot_Cos);
                if (Res < 0)
                {
                    Res = (float)(Res + (2d * Math.PI));
                }

                return Res;
            }

            public static  void CalculeAverage(float[] ArrayGrados, int Count)
            {

            }

            public static void CalculeAverage(float NewGrade, int Count)
            {

            }

            public static float ConvertRadToGrades(float Rad)
            {
                return (float)(Rad * 180 / Math.PI);
            }

            public static double ConvertRadToGrades(double Rad)
            {
                return Rad * 180 / Math.PI;
            }

            public static double ConvertGradesToRad(double G)
            {
                return G * Math.PI / 180;
            }

            public static float ConvertGradesToRad(float G)
            {
                return (float)(G * Math.PI / 180);
            }

            public static float ConvertGradesToRadFull(float G)
            {
                float ang = (float)(G * Math.PI) / 180f;
                if (ang < 0)
                {
                    ang = ang + (float)(2d * Math.PI);
                }
                return ang;
            }

            public static float GetDeltaRadThreePoint0(CPointF P0, CPointF P1, CPointF P2)
            {
                float Rad01, Rad12, DeltaRad;
                Rad01 = GetRadianFromTwoPoint(P0, P1);//From 0 to 6.243
                Rad12 = GetRadianFromTwoPoint(P1, P2);
                DeltaRad = Rad12 - Rad01;
                if (DeltaRad > Math.PI)
                {
                    DeltaRad = DeltaRad - (float)(2d * Math.PI);
                }
                else if (DeltaRad < -Math.PI)
                {
                    DeltaRad = DeltaRad + (float)(2d * Math.PI);
                }
                return DeltaRad;
            }

            public static float GetDeltaRadFromTwoAngle(float Current, float Last)
            {
                float DeltaRad;
                DeltaRad = Current - Last;
                if (DeltaRad > Math.PI)
                {
                    DeltaRad = DeltaRad - (float)(2d * Math.PI);
                }
                else if (DeltaRad < -Math.PI)
                {
                    DeltaRad = DeltaRad + (float)(2d * Math.PI);
                }
                return DeltaRad;
            }

            /// <summary>
            /// Smallest unsigned gap between two degree headings: 350 and 10 differ by 340, which
            /// is reported as 20. For inputs in [0, 360) the result lies in [0, 180].
            /// </summary>
            public static float GetDeltaDegreed360FromTwoAngleAbs(float An1, float An2)
            {
                float DelGrd;

                DelGrd = An1 - An2;
                DelGrd = Math.Abs(An1 - An2);

                if (DelGrd>180)
                {
                    DelGrd = 360 - DelGrd;
                }
                return DelGrd;
            }

            public static float GetDeltaAbsRadThreePoint(CPointF P0, CPointF P1, CPointF P2)
            {
                float Rad01, Rad12, DeltaRad;
                Rad01 = GetRadianFromTwoPoint(P0, P1);//From 0 to 6.243
                Rad12 = GetRadianFromTwoPoint(P1, P2);
                DeltaRad = Rad12 - Rad01;
                if (DeltaRad > Math.PI)
                {
                    DeltaRad = DeltaRad - (float)(2d * Math.PI);
                }
                else if (DeltaRad < -Math.PI)
                {
                    DeltaRad = DeltaRad + (float)(2d * Math.PI);
                }
                return Math.Abs(DeltaRad);
            }

            public static float GetRadianFromTwoPointSelfRange(CPointF Pa, CPointF Pb)
            {
                double Res = Math.Atan2(Pb.X - Pa.X, Pb.Y - Pa.Y);

                return (float)Res;
            }

            public static float GetRadianFromTwoPoint(CPointF Pa, CPointF Pb)
            {
                double Res = Math.Atan2(Pb.X - Pa.X, Pb.Y - Pa.Y);
                if (Res < 0)
                {
                    Res = Res + 2 * Math.PI;
                }

                return (float)Res;
            }

            public static float GetGradesFromTwoPoint(CPointF Pa, CPointF Pb)
            {
                double Res = Math.Atan2(Pb.X - Pa.X, Pb.Y - Pa.Y);
                if (Res < 0)
                {
                    Res = Res + 2 * Math.PI;
                }
                Res = Res * (180d / Math.PI);
                return (float)Res;
            }

            /// <summary>
            /// Reverse heading within [0, 360): 270 gives 90 and 90 gives 270.
            /// </summary>
            public static float InvertAngle360(float An)
            {
                float Res;

                Res = An + 180;
                if (Res >= 360)
                {
                    Res = Res - 360;
                }

                return Res;
            }

        }

    }
}
