/*
 * Converts geographic positions in degrees (X longitude, Y latitude) to metres.
 * ConvertGradeToUtmV0 gives east/north offsets from a reference point through GeometryGua.Gis.
 * ConvertGradeToUTMAbsolute computes absolute UTM coordinates in closed form on the WGS84
 * ellipsoid. Both methods are independent and keep no state.
 */
using System;
using TypesPoint;
using _GarnoRa;

namespace _ShpSupport
{
    /// <summary>Conversiones de coordenadas geograficas de los mapas de aplicacion.</summary>
    public static class ShpSupport
    {
        /// <summary>Metros este/norte del punto respecto a la referencia (ambos en grados).</summary>
        public static CPointF ConvertGradeToUtmV0(CPointD Reference, CPointD Point)
        {
            float Easting = 0, Norting = 0;
            GeometryGua.Gis.GetDeltaTowPoint(ref Easting, ref Norting, Reference, Point);
            return new CPointF(Easting, Norting);
        }

        /// <summary>Coordenadas UTM absolutas (X este, Y norte, metros) de un punto en grados (X longitud, Y latitud), WGS84.</summary>
        public static CPointD ConvertGradeToUTMAbsolute(CPointD Grade)
        {
            const double a = 6378137.0, e2 = 0.006694380193948746, k0 = 0.9996;
            double ep2 = e2 / (1 - e2);
            double lat = Grade.Y * Math.PI / 180.0;
            // The zone comes from longitude in 6° bands starting at -180°; e.g. X = -58 gives
            // floor(122/6)+1 = 21 and a central meridian of 20·6-180+3 = -57°.
            double zone = Math.Floor((Grade.X + 180.0) / 6.0) + 1;
            double lon0 = ((zone - 1) * 6 - 180 + 3) * Math.PI / 180.0;
            double N = a / Math.Sqrt(1 - e2 * Math.Sin(lat) * Math.Sin(lat));
            double T = Math.Tan(lat) * Math.Tan(lat);
            double C = ep2 * Math.Cos(lat) * Math.Cos(lat);
            double A = Math.Cos(lat) * (Grade.X * Math.PI / 180.0 - lon0);
            double M = a * ((1 - e2 / 4 - 3 * e2 * e2 / 64 - 5 * e2 * e2 * e2 / 256) * lat
                - (3 * e2 / 8 + 3 * e2 * e2 / 32 + 45 * e2 * e2 * e2 / 1024) * Math.Sin(2 * lat)
                + (15 * e2 * e2 / 256 + 45 * e2 * e2 * e2 / 1024) * Math.Sin(4 * lat)
                - (35 * e2 * e2 * e2 / 3072) * Math.Sin(6 * lat));
            // The 500000 m false easting keeps eastings positive on both sides of the zone's
            // central meridian.
            double Easting = k0 * N * (A + (1 - T + C) * A * A * A / 6
                + (5 - 18 * T + T * T + 72 * C - 58 * ep2) * A * A * A * A * A / 120) + 500000.0;
            double Northing = k0 * (M + N * Math.Tan(lat) * (A * A / 2 + (5 - T + 9 * C + 4 * C * C) * A * A * A * A / 24
                + (61 - 58 * T + T * T + 600 * C - 330 * ep2) * A * A * A * A * A * A / 720));
            // Southern latitudes get a 10000000 m false northing so northings stay positive; the
            // zone number is not returned with the point.
            if (lat < 0) Northing += 10000000.0;
            return new CPointD(Easting, Northing);
        }
    }
}
