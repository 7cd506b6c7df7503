/*
 * GPS module of the main window: parses the NMEA sentences it is handed (RMC, VTG, GGA, GSA),
 * keeps the position in degrees and in metres east/north of the job's reference point, the UTC
 * date and time, the averaged speed in km/h and the smoothed heading, the distance and side to
 * the active guide segment for the lightbar, and the recorded-file simulator.
 */
using System;
using System.Globalization;
using System.IO;
using TypesPoint;
using _GarnoRa;

namespace _Gps
{
    public static class Gps
    {
        const float KnotsToKmH = 1.852f;
        const int MinSatellitesForSign = 4;
        const int MillisecondsEdge = 3000;

        static readonly string[] TypesFix = { "", "GPS", "DGPS", "PPS", "RTK", "RTK F", "EST", "MAN", "SIM" };

        static HeadingSmoother heading = new HeadingSmoother();
        static MovingAverage speedAverage = new MovingAverage();
        static CPointF pointEdgeLast;
        static int ticksEdgeLast = Environment.TickCount;
        static CPointD pointReferenceGrade;
        static bool directionAB = true;
        static float trajectoryGrades;

        #region Configuracion
        public static bool ReadGradesEnableWithSpeed = false;
        public static double ReadGradesConditionSpeed = 0;
        public static float AnchoLabor = 0;
        public static int SpeedAverageCount = 1;
        public static double Apertura = 90;
        public static string PathWorks = "";
        public static bool FiltroSpeedCeroEnable = false;
        public static float SpeedUmbralMin = 0;
        public static float DistanceOutReference = 0;
        public static bool ToForceInitFvc = true;
        public static bool PlayMapeo = false;
        public static float PointOffsetAntenaX = 0;
        public static float PointOffsetAntenaY = 0;

        /// <summary>Gain of the heading filter (0 = no smoothing, 1 = frozen).</summary>
        public static float DegreesAlfa
        {
            get { return heading.GetSmoothing(); }
            set { heading.SetSmoothing(value); }
        }
        #endregion

        #region Estado
        public static bool IsSignAvailable = false;
        public static string TypeSignAvailable = "";
        public static int NumberOfGpsUsed = 0;
        public static string HorizontalDilutionPresicion = "";
        public static CPointD PointCurrentGradesAbolute;
        public static CPointF PointCurrentUtmRelativeFiltered;
        public static float Speed = 0;
        public static int TimeAnio, TimeMes, TimeDia, TimeHora, TimeMin, TimeSeg;
        public static bool ReferenceActive = false;
        public static bool ReferenceDistanceOk = true;
        public static CPointF CorrectionAcum;
        public static CPointF PointSpeedEdgeDelta;
        #endregion

        /// <summary>
        /// Reference point (longitude X, latitude Y) of the local metres; setting it, here or from a
        /// job file, makes the reference active.
        /// </summary>
        public static CPointD PointReferenceGrade
        {
            get { return pointReferenceGrade; }
            set
            {
                pointReferenceGrade = value;
                ReferenceActive = true;
                UpdatePointRelative();
            }
        }

        public static void SetPointReference()
        {
            PointReferenceGrade = PointCurrentGradesAbolute;
        }

        /// <summary>
        /// A shift (metres east/north) found on the guide line: it is added to CorrectionAcum, which
        /// is taken off every position from then on.
        /// </summary>
        public static CPointF Correction
        {
            get { return correction; }
            set
            {
                correction = value;
                CorrectionAcum.X += value.X;
                CorrectionAcum.Y += value.Y;
                UpdatePointRelative();
            }
        }
        static CPointF correction;

        #region NMEA
        // Fields of the sentence between '$' and '*', or null when it has fewer than Count.
        static string[] GetFields(string Msn, int Count)
        {
            if (Msn == null)
                return null;
            string[] fields = Msn.Split('*')[0].Split(',');
            if (fields.Length < Count)
                return null;
            return fields;
        }

        static bool ParseDouble(string Dato, out double Value)
        {
            return double.TryParse(Dato, NumberStyles.Float, CultureInfo.InvariantCulture, out Value);
        }

        // ddmm.mmmm (or dddmm.mmmm) and its hemisphere to signed degrees.
        static bool ParseGrades(string Dato, string Hemisferio, out double Grades)
        {
            Grades = 0;
            double v;
            if (!ParseDouble(Dato, out v))
                return false;
            double g = Math.Floor(v / 100.0);
            Grades = g + (v - g * 100.0) / 60.0;
            if (Hemisferio == "S" || Hemisferio == "W")
                Grades = -Grades;
            else if (Hemisferio != "N" && Hemisferio != "E")
                return false;
            return true;
        }

        /// <summary>
        /// $--RMC,hhmmss.ss,A,llll.ll,a,yyyyy.yy,a,knots,course,ddmmyy,...: position, date and time,
        /// speed and heading. A sentence with no fix or a field that does not read leaves every value
        /// as it was.
        /// </summary>
        public static void ProcessMsnRMC(string Msn)
        {
            string[] f = GetFields(Msn, 10);
            if (f == null || f[2] != "A" || f[1].Length < 6 || f[9].Length != 6)
                return;
            double hms, lat, lon, knots, dmy;
            if (!ParseDouble(f[1], out hms) || !ParseDouble(f[9], out dmy) ||
                !ParseGrades(f[3], f[4], out lat) || !ParseGrades(f[5], f[6], out lon) ||
                !ParseDouble(f[7], out knots))
                return;
            double course = double.NaN;
            if (f[8].Length > 0 && !ParseDouble(f[8], out course))
                return;

            int t = (int)hms;
            TimeHora = t / 10000;
            TimeMin = (t / 100) % 100;
            TimeSeg = t % 100;
            int d = (int)dmy;
            TimeDia = d / 10000;
            TimeMes = (d / 100) % 100;
            TimeAnio = 2000 + d % 100;

            PointCurrentGradesAbolute = new CPointD(lon, lat);
            UpdateSpeedAndHeading((float)knots * KnotsToKmH, course);
            UpdatePointRelative();
        }

        /// <summary>$--VTG,course,T,course,M,knots,N,kmh,K: speed and heading.</summary>
        public static void ProcessMsnVTG(string Msn)
        {
            string[] f = GetFields(Msn, 8);
            if (f == null)
                return;
            double kmh;
            double course = double.NaN;
            if (!ParseDouble(f[7], out kmh) || (f[1].Length > 0 && !ParseDouble(f[1], out course)))
                return;
            UpdateSpeedAndHeading((float)kmh, course);
        }

        /// <summary>
        /// $--GGA,hhmmss,llll.ll,a,yyyyy.yy,a,quality,sats,hdop,...: fix quality, satellites in use
        /// and HDOP. The signal counts as available with a fix and enough satellites.
        /// </summary>
        public static void ProcessMsnGGA(string Msn)
        {
            string[] f = GetFields(Msn, 9);
            int quality, sats;
            double hdop;
            if (f == null || !int.TryParse(f[6], out quality) || !int.TryParse(f[7], out sats) ||
                !ParseDouble(f[8], out hdop))
                return;
            NumberOfGpsUsed = sats;
            HorizontalDilutionPresicion = hdop.ToString("F1", CultureInfo.InvariantCulture);
            TypeSignAvailable = (quality >= 0 && quality < TypesFix.Length) ? TypesFix[quality] : quality.ToString();
            IsSignAvailable = (quality > 0) && (sats >= MinSatellitesForSign);
        }

        /// <summary>
        /// $--GSA,mode,fix,prn x12,pdop,hdop,vdop: HDOP, and fix type 1 (none) drops the signal.
        /// </summary>
        public static void ProcessMsnGSA(string Msn)
        {
            string[] f = GetFields(Msn, 17);
            int fix;
            double hdop;
            if (f == null || !int.TryParse(f[2], out fix) || !ParseDouble(f[16], out hdop))
                return;
            HorizontalDilutionPresicion = hdop.ToString("F1", CultureInfo.InvariantCulture);
            if (fix < 2)
                IsSignAvailable = false;
        }

        // Speed averaged over SpeedAverageCount readings, below SpeedUmbralMin taken as 0 when the
        // zero filter is on; the course is read (NaN: none given) only above the speed condition.
        static void UpdateSpeedAndHeading(float SpeedKmH, double Course)
        {
            if (ToForceInitFvc)
            {
                speedAverage.WindowSize = Math.Max(1, Math.Min(15, SpeedAverageCount));
                speedAverage.IsFilled = false;
                speedAverage.Update();
                speedAverage.IsFilled = true;
            }
            speedAverage.Average = SpeedKmH;
            speedAverage.Update();
            Speed = speedAverage.Average;
            if (FiltroSpeedCeroEnable && Speed < SpeedUmbralMin)
                Speed = 0;

            if (!double.IsNaN(Course) && !(ReadGradesEnableWithSpeed && Speed < ReadGradesConditionSpeed))
            {
                if (ToForceInitFvc)
                    heading.Heading = (float)Course;
                else
                    heading.Filter((float)Course);
            }
            ToForceInitFvc = false;
        }

        public static float GetHeadingDegrees()
        {
            return heading.Heading;
        }
        #endregion

        #region Posicion local
        // Metres east/north of the reference, moved by the antenna offset (X to the right, Y ahead of
        // the heading) and less the accumulated correction.
        static void UpdatePointRelative()
        {
            float e = 0, n = 0;
            GeometryGua.Gis.GetDeltaTowPoint(ref e, ref n, pointReferenceGrade, PointCurrentGradesAbolute);
            ReferenceDistanceOk = !ReferenceActive || Math.Sqrt(e * e + n * n) <= DistanceOutReference;

            double h = GeometryGua.ConvertGradesToRad((double)heading.Heading);
            e += (float)(PointOffsetAntenaX * Math.Cos(h) + PointOffsetAntenaY * Math.Sin(h));
            n += (float)(PointOffsetAntenaY * Math.Cos(h) - PointOffsetAntenaX * Math.Sin(h));
            PointCurrentUtmRelativeFiltered = new CPointF(e - CorrectionAcum.X, n - CorrectionAcum.Y);
        }

        /// <summary>Every 3 s: PointSpeedEdgeDelta is how far the point moved since the last time.</summary>
        public static void UpdatePointEach3Sencod()
        {
            if (Environment.TickCount - ticksEdgeLast < MillisecondsEdge)
                return;
            ticksEdgeLast = Environment.TickCount;
            PointSpeedEdgeDelta = new CPointF(PointCurrentUtmRelativeFiltered.X - pointEdgeLast.X, PointCurrentUtmRelativeFiltered.Y - pointEdgeLast.Y);
            pointEdgeLast = PointCurrentUtmRelativeFiltered;
        }
        #endregion

        #region Guia
        public static CPointF GuiePointA;
        public static CPointF GuiePointB;
        /// <summary>Metres from the active segment's line, positive to the right of A→B.</summary>
        public static double DistanciaBar = 0;
        /// <summary>True when the machine is to the right of the line as it drives (steer left).</summary>
        public static bool SignBar = false;

        public static void LoadNewRect(CPointF PointA, CPointF PointB, float Grades, float Radian)
        {
            GuiePointA = PointA;
            GuiePointB = PointB;
            trajectoryGrades = Grades;
        }

        /// <summary>
        /// Whether the machine drives along A→B (true) or against it, from the heading. Within
        /// Apertura degrees of either way the way is taken; in between it stays as it was.
        /// </summary>
        public static bool GetSignDirection()
        {
            float delta = GeometryGua.Angle.GetDeltaDegreed360FromTwoAngleAbs(heading.Heading, trajectoryGrades);
            if (delta <= Apertura)
                directionAB = true;
            else if (delta >= 180 - Apertura)
                directionAB = false;
            return directionAB;
        }

        /// <summary>
        /// Distance of the point to the active segment's line, taken to the nearest pass when
        /// AnchoLabor is set, and the side of the line the driver sees it on.
        /// </summary>
        public static void UpdateDistanceToRectAB0(CPointF Point)
        {
            double d = -GeometryGua.GetDistanceToRect(Point, GuiePointA, GuiePointB);
            if (AnchoLabor > 0)
                d = d - AnchoLabor * Math.Round(d / AnchoLabor);
            DistanciaBar = d;
            SignBar = (d > 0) == directionAB;
        }
        #endregion

        #region Simulador
        public static bool SimulatorEnable = false;
        public static bool SimulatorAutoRef = false;
        public static bool SimulatorEventEndFile = false;
        public static int SimulatorMsnCount = 0;
        public static StreamReader StreamReaderSimulator;

        /// <summary>
        /// Opens the recorded sentences &lt;PathWorks&gt;\&lt;Name&gt;.txt for replay (again from the
        /// start when ToStart, or when no file is open) and turns the simulator on.
        /// </summary>
        public static bool LoadFileForSimulator(string Name, bool ToStart)
        {
            try
            {
                if (ToStart || StreamReaderSimulator == null || StreamReaderSimulator.BaseStream == null)
                {
                    StreamReader sr = new StreamReader(PathWorks + "\\" + Name + ".txt");
                    if (StreamReaderSimulator != null)
                        StreamReaderSimulator.Dispose();
                    StreamReaderSimulator = sr;
                    SimulatorMsnCount = 0;
                    SimulatorEventEndFile = false;
                }
            }
            catch
            {
                return false;
            }
            SimulatorEnable = true;
            return true;
        }

        /// <summary>Back to the first line of the file, with the message count at zero.</summary>
        public static void ResetSimulator()
        {
            StreamReaderSimulator.BaseStream.Position = 0;
            StreamReaderSimulator.DiscardBufferedData();
            SimulatorMsnCount = 0;
            SimulatorEventEndFile = false;
        }

        /// <summary>Bytes of the file read so far and its length.</summary>
        public static void GetInfoStreamSimulator(out long Position, out long Length)
        {
            Position = StreamReaderSimulator.BaseStream.Position;
            Length = StreamReaderSimulator.BaseStream.Length;
        }
        #endregion
    }
}
