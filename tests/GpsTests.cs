/*
 * Builds NMEA sentences with their checksums, feeds them to the static Gps parser and reads back
 * its public fields: position, speed in km/h, smoothed heading, fix state, metric positions
 * against a reference, distance and side to a guide line, and the file simulator. Every setting
 * and reading lives in static members, so each test sets what it needs through Init and the lines
 * after it, and later assertions in a test rely on what earlier lines left. The helpers format
 * numbers with the invariant culture so fields always carry a decimal point.
 */
using System;
using System.Globalization;
using System.IO;
using TypesPoint;
using Xunit;
using _FuncionesRS232;
using _Gps;

// One class: Gps is static, so its tests run one after another.
public class GpsTests
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    const double Lat0 = -33.5, Lon0 = -60.25;

    /// <summary>
    /// Appends '*' and the checksum CFuncionesRS232 computes for the body, giving a complete
    /// sentence.
    /// </summary>
    static string Nmea(string body)
    {
        return body + "*" + CFuncionesRS232.ChecksumNMEAGenerar(body);
    }

    /// <summary>
    /// Turns decimal degrees into the NMEA degrees-and-minutes field plus hemisphere: for Lat0 =
    /// -33.5, a = 33.5, d = 33, 33 * 100 + 0.5 * 60 = 3330, giving 3330.0000000,S; Lon0 = -60.25
    /// gives 06015.0000000,W with the five-digit format.
    /// </summary>
    static string Grades(double g, string format, string pos, string neg)
    {
        double a = Math.Abs(g);
        int d = (int)a;
        return (d * 100 + (a - d) * 60).ToString(format, Inv) + "," + (g < 0 ? neg : pos);
    }

    /// <summary>
    /// An RMC with status A, time as hhmmss, date as ddmmyy, speed in knots and the course text as
    /// given; the two trailing fields stay empty.
    /// </summary>
    static string Rmc(double lat, double lon, double knots, string course, string time = "123519", string date = "230324")
    {
        return Nmea("$GPRMC," + time + ",A," + Grades(lat, "0000.0000000", "N", "S") + "," +
            Grades(lon, "00000.0000000", "E", "W") + "," + knots.ToString(Inv) + "," + course + "," + date + ",,");
    }

    /// <summary>
    /// A GGA at Lat0 and Lon0 in which only fix quality, satellites used and HDOP vary.
    /// </summary>
    static string Gga(int quality, int sats, string hdop)
    {
        return Nmea("$GPGGA,123519,3330.000,S,06015.000,W," + quality + "," + sats + "," + hdop + ",25.0,M,14.0,M,,");
    }

    // Speed of one reading, heading taken as given, no filters.
    static void Init()
    {
        Gps.SpeedAverageCount = 1;
        Gps.FiltroSpeedCeroEnable = false;
        Gps.ReadGradesEnableWithSpeed = false;
        Gps.ToForceInitFvc = true;
    }

    [Fact]
    public void Rmc_GivesPositionSpeedHeadingAndTime_BadLineKeepsLastValues()
    {
        Init();
        Gps.ProcessMsnRMC(Rmc(Lat0, Lon0, 10, "45.0"));

        Assert.Equal(Lon0, Gps.PointCurrentGradesAbolute.X, 6);
        Assert.Equal(Lat0, Gps.PointCurrentGradesAbolute.Y, 6);
        // 10 knots * 1.852 = 18.52, so Speed holds km/h.
        Assert.Equal(18.52f, Gps.Speed, 2);
        Assert.Equal(45f, Gps.GetHeadingDegrees(), 3);
        // The time fields come from the sentence's hhmmss and ddmmyy, with the two-digit year read
        // in the 2000s.
        Assert.Equal(new DateTime(2024, 3, 23, 12, 35, 19),
            new DateTime(Gps.TimeAnio, Gps.TimeMes, Gps.TimeDia, Gps.TimeHora, Gps.TimeMin, Gps.TimeSeg));

        // Valid apart from the one field each line below spoils, and different in every value (one
        // degree north, 20 knots, course 90, another time and date), so any partial update would
        // show.
        string bad = Rmc(Lat0 + 1, Lon0, 20, "90.0", "130000", "240324");
        Gps.ProcessMsnRMC(bad.Replace(",S,", ",X,"));                 // hemisphere
        Gps.ProcessMsnRMC(bad.Replace(",20,", ",2O,"));               // speed
        Gps.ProcessMsnRMC(bad.Replace(",A,", ",V,"));                 // no fix
        Gps.ProcessMsnRMC("$GPRMC,130000,A,3230.0*00");               // cut short

        // None of the four spoiled sentences changed position, speed, heading or even the time
        // fields.
        Assert.Equal(Lat0, Gps.PointCurrentGradesAbolute.Y, 6);
        Assert.Equal(18.52f, Gps.Speed, 2);
        Assert.Equal(45f, Gps.GetHeadingDegrees(), 3);
        Assert.Equal(12, Gps.TimeHora);
        Assert.Equal(23, Gps.TimeDia);
    }

    [Fact]
    public void Speed_IsAveragedAndZeroFiltered_HeadingSmoothedAndHeldWhenSlow()
    {
        Init();
        Gps.SpeedAverageCount = 2;
        Gps.ProcessMsnRMC(Rmc(Lat0, Lon0, 10, "45.0"));
        Gps.ProcessMsnRMC(Rmc(Lat0, Lon0, 20, "45.0"));
        // Two readings averaged: 10 and 20 knots give (18.52 + 37.04) / 2 = 27.78 km/h.
        Assert.Equal((18.52f + 37.04f) / 2, Gps.Speed, 2);

        // DegreesAlfa of the last heading, the rest from the new course.
        Gps.DegreesAlfa = 0.6f;
        Gps.ProcessMsnRMC(Rmc(Lat0, Lon0, 20, "90.0"));
        // 0.6 * 45 + 0.4 * 90 = 27 + 36 = 63 degrees.
        Assert.Equal(0.6f * 45 + 0.4f * 90, Gps.GetHeadingDegrees(), 3);

        // Init does not touch DegreesAlfa, so it stays 0.6 for the VTG step below.
        Init();
        Gps.FiltroSpeedCeroEnable = true;
        Gps.SpeedUmbralMin = 3;
        Gps.ReadGradesEnableWithSpeed = true;
        Gps.ReadGradesConditionSpeed = 2;
        Gps.ProcessMsnRMC(Rmc(Lat0, Lon0, 1, "180.0"));
        // 1 knot is 1.852 km/h, below SpeedUmbralMin 3, so Speed reads 0; it is also below
        // ReadGradesConditionSpeed 2, so course 180 is ignored and the heading stays 63.
        Assert.Equal(0f, Gps.Speed);
        Assert.Equal(63f, Gps.GetHeadingDegrees(), 3);

        // VTG carries speed (km/h) and course too.
        Gps.ProcessMsnVTG(Nmea("$GPVTG,10.0,T,,M,5.4,N,10.0,K,A"));
        // 5.4 knots would give 10.0008 km/h; the value matches the km/h field, 10.0.
        Assert.Equal(10f, Gps.Speed, 3);
        // 10 km/h passes both thresholds, so the course is smoothed in: 0.6 * 63 + 0.4 * 10 =
        // 41.8.
        Assert.Equal(0.6f * 63 + 0.4f * 10, Gps.GetHeadingDegrees(), 3);
    }

    [Fact]
    public void GgaAndGsa_GiveFixAndSatellites_SignFollows()
    {
        Gps.ProcessMsnGGA(Gga(4, 12, "0.8"));
        Assert.True(Gps.IsSignAvailable);
        // Fix quality 4 is reported as RTK; HDOP is kept as the sentence's text.
        Assert.Equal("RTK", Gps.TypeSignAvailable);
        Assert.Equal(12, Gps.NumberOfGpsUsed);
        Assert.Equal("0.8", Gps.HorizontalDilutionPresicion);

        // A fix with 3 satellites, or 8 satellites at quality 0, leaves the sign unavailable;
        // quality 1 with 8 satellites brings it back.
        Gps.ProcessMsnGGA(Gga(1, 3, "2.0"));
        Assert.False(Gps.IsSignAvailable);
        Gps.ProcessMsnGGA(Gga(0, 8, "2.0"));
        Assert.False(Gps.IsSignAvailable);
        Gps.ProcessMsnGGA(Gga(1, 8, "1.0"));
        Assert.True(Gps.IsSignAvailable);

        // A GSA in fix mode 1 with no satellite ids clears the sign and supplies the HDOP.
        Gps.ProcessMsnGSA(Nmea("$GPGSA,A,1,,,,,,,,,,,,,9.9,9.9,9.9"));
        Assert.False(Gps.IsSignAvailable);
        Assert.Equal("9.9", Gps.HorizontalDilutionPresicion);
    }

    [Fact]
    public void Reference_PointNorthIsInMetres_OutOfDistanceAndCorrection()
    {
        Init();
        // Cleared first, since a correction left in the static class by an earlier test would
        // shift every position.
        Gps.CorrectionAcum = new CPointF(0, 0);
        Gps.DistanceOutReference = 500;
        Gps.ProcessMsnRMC(Rmc(Lat0, Lon0, 0, "0.0"));
        // The current point becomes the origin of the relative metric positions, so Y starts at 0.
        Gps.SetPointReference();
        Assert.True(Gps.ReferenceActive);
        Assert.Equal(0f, Gps.PointCurrentUtmRelativeFiltered.Y, 3);

        // One minute of latitude is 1852 m.
        Gps.ProcessMsnRMC(Rmc(Lat0 + 100.0 / 1852 / 60, Lon0, 0, "0.0"));
        // 100 / 1852 / 60 degrees is 100 m north: X stays within a metre of 0 and Y near 100.
        Assert.InRange(Gps.PointCurrentUtmRelativeFiltered.X, -1f, 1f);
        Assert.InRange(Gps.PointCurrentUtmRelativeFiltered.Y, 99f, 101f);
        Assert.True(Gps.ReferenceDistanceOk);

        // The same 100 m point now lies beyond a 50 m limit.
        Gps.DistanceOutReference = 50;
        Gps.ProcessMsnRMC(Rmc(Lat0 + 100.0 / 1852 / 60, Lon0, 0, "0.0"));
        Assert.False(Gps.ReferenceDistanceOk);

        // A correction moves every later position by its opposite.
        Gps.Correction = new CPointF(3, 100);
        // With the correction (3, 100) the point at (0, 100) lands near (-3, 0).
        Gps.ProcessMsnRMC(Rmc(Lat0 + 100.0 / 1852 / 60, Lon0, 0, "0.0"));
        Assert.InRange(Gps.PointCurrentUtmRelativeFiltered.X, -4f, -2f);
        Assert.InRange(Gps.PointCurrentUtmRelativeFiltered.Y, -1f, 1f);
        Gps.CorrectionAcum = new CPointF(0, 0);
    }

    [Fact]
    public void Guide_DistanceAndSideOfTheLine_FollowTheDrivingWay()
    {
        Init();
        // Zero work width: the distance is measured to the line itself.
        Gps.AnchoLabor = 0;
        _BackInfoSect.BackInfoSect.ValoresFabrica();
        Gps.Apertura = _BackInfoSect.BackInfoSect.iApertura;   // as MainForm applies the settings
        Gps.ProcessMsnRMC(Rmc(Lat0, Lon0, 10, "10.0"));   // headings a little off the line's way
        Gps.LoadNewRect(new CPointF(0, 0), new CPointF(0, 100), 0f, 0f);
        // A heading of 10 degrees is close to the line's A-to-B way, north from (0, 0) to (0,
        // 100).
        Assert.True(Gps.GetSignDirection());

        // A point 2 m east of the line reads +2 with SignBar true; 2 m west reads -2 with false.
        Gps.UpdateDistanceToRectAB0(new CPointF(2, 50));
        Assert.Equal(2.0, Gps.DistanciaBar, 3);
        Assert.True(Gps.SignBar);
        Gps.UpdateDistanceToRectAB0(new CPointF(-2, 50));
        Assert.Equal(-2.0, Gps.DistanciaBar, 3);
        Assert.False(Gps.SignBar);

        // Driving B to A, the east of the line is the driver's left.
        Init();
        Gps.ProcessMsnRMC(Rmc(Lat0, Lon0, 10, "190.0"));
        Assert.False(Gps.GetSignDirection());
        Gps.UpdateDistanceToRectAB0(new CPointF(2, 50));
        Assert.False(Gps.SignBar);

        // With a work width, the distance is to the nearest pass.
        Gps.AnchoLabor = 10;
        // With passes every 10 m, x = 12 is 2 m from the pass at 10.
        Gps.UpdateDistanceToRectAB0(new CPointF(12, 50));
        Assert.Equal(2.0, Gps.DistanciaBar, 3);
        Gps.AnchoLabor = 0;
    }

    [Fact]
    public void Simulator_OpensStepsAndRewinds()
    {
        string dir = Path.Combine(Path.GetTempPath(), "GpsTests" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            string first = Rmc(Lat0, Lon0, 10, "0.0");
            File.WriteAllLines(Path.Combine(dir, "gps1.txt"), new[] { first, Gga(1, 8, "1.0"), Rmc(Lat0 + 0.001, Lon0, 10, "0.0") });
            Gps.PathWorks = dir;
            Gps.SimulatorEnable = false;
            // The name is given without its .txt; a missing file returns false and leaves the
            // simulator off.
            Assert.False(Gps.LoadFileForSimulator("gps2", true));
            Assert.False(Gps.SimulatorEnable);
            Assert.True(Gps.LoadFileForSimulator("gps1", true));
            Assert.True(Gps.SimulatorEnable);

            string line;
            // Only RMC lines are processed, picked by characters 3 to 5, and the test counts them
            // itself.
            while ((line = Gps.StreamReaderSimulator.ReadLine()) != null)
            {
                if (line.Substring(3, 3) == "RMC")
                {
                    Gps.ProcessMsnRMC(line);
                    Gps.SimulatorMsnCount++;
                }
            }
            Assert.Equal(2, Gps.SimulatorMsnCount);
            Assert.Equal(Lat0 + 0.001, Gps.PointCurrentGradesAbolute.Y, 6);
            long p1, p2;
            Gps.GetInfoStreamSimulator(out p1, out p2);
            // Once the stream is read to its end, both values returned are equal.
            Assert.Equal(p2, p1);

            // Resetting zeroes the count and rewinds the stream to the first line.
            Gps.ResetSimulator();
            Assert.Equal(0, Gps.SimulatorMsnCount);
            Assert.Equal(first, Gps.StreamReaderSimulator.ReadLine());
        }
        finally
        {
            // The reader is closed before the folder is deleted, and the simulator is switched off
            // for the other tests.
            if (Gps.StreamReaderSimulator != null)
                Gps.StreamReaderSimulator.Dispose();
            Gps.StreamReaderSimulator = null;
            Gps.SimulatorEnable = false;
            Directory.Delete(dir, true);
        }
    }
}
