/*
 * Turns two longitude/latitude points in degrees (X longitude, Y latitude) into metre-style
 * offsets from P0 to P1, returned through the ref parameters, whose input values are ignored.
 * Northing scales the latitude difference linearly, while easting uses a transverse-Mercator-style
 * series evaluated at P0's latitude with the 0.9996 scale factor.
 */
using System;
using TypesPoint;

namespace _GarnoRa
{


    public static partial class GeometryGua
    {

        public static class Gis
        {
            public static void GetDeltaTowPoint(ref float Easting, ref float Norting, CPointD P0, CPointD P1)
            {
                // Multiplying degrees by 60 gives minutes, so a 0.01° difference is 0.6 minutes
                // and Norting becomes 0.6 × 1849.1 ≈ 1109.5.
                float DifLatitude = (float)(P1.Y - P0.Y) * 60f;
                Norting = DifLatitude * 0.18491f * 10000f;

                float DifLongitude = (float)(P1.X - P0.X) * 60f;
                float DifLongitudeRad = DifLongitude / 3437.7468f;//1Rad igual 3437.7468 Min


                float lat1;
                float R;
                const double eccsq = 0.006694380193948746;

                lat1 = (float)(P0.Y / 57.29578f);

                // Radius of curvature from the semi-major axis and eccentricity squared at P0's
                // latitude.
                R = (float)(6378137 / Math.Sqrt(1 - eccsq * Math.Sin(lat1) * Math.Sin(lat1)));

                float Tetxa;
                float param1sin2;
                float param1 = 0.0067394967f;


                Tetxa = (float)(Math.Tan(lat1) * Math.Tan(lat1));
                param1sin2 = (float)(param1 * Math.Cos(lat1) * Math.Cos(lat1));

                float b;
                float bcub;
                float param3;
                float Eprima;

                b = (float)(Math.Cos(lat1) * DifLongitudeRad);
                bcub = b * b * b;

                param3 = 5f - 18f * Tetxa + Tetxa * Tetxa + 72f * param1sin2 - 58f * param1;
                Eprima = b + (1f - Tetxa + param1sin2) * bcub / 6f + param3 * bcub * b * b / 120f;

                Easting = 0.9996f * R * Eprima;
            }
        }
    }
}
