/*
 * Tests the static VirtualAntenna from fed antenna points: no result before a heading, trailing
 * through a turn, reversing with its events, and a forced return to forward on mirrored paths. All
 * state is static, so each test first calls Start.
 */
using System;
using _VirtualAntenna;
using TypesPoint;
using Xunit;

// 052 VirtualAntenna: the point OffsetVertical behind the GPS antenna along the path, and reverse.
public class VirtualAntennaTests
{
    /// <summary>
    /// Fixed setup and cleared status and event flags, so no assert sees anything left by an
    /// earlier test.
    /// </summary>
    static void Start()
    {
        VirtualAntenna.Setup.OffsetVertical = 2f;
        VirtualAntenna.Setup.MinDistanteToGetHeading = 1f;
        VirtualAntenna.Setup.EnableReverseDetection = true;
        VirtualAntenna.Setup.DistanceToGetDirection = 0.5f;
        VirtualAntenna.Setup.MaxDistanceAllowedInReverse = 20f;
        VirtualAntenna.PreventDetectReverse = false;
        VirtualAntenna.ResetVirtualAntenna();
        VirtualAntenna.Status.EventMarchaR = false;
        VirtualAntenna.Status.EventMarchaF = false;
    }

    /// <summary>
    /// Feeds steps + 1 points, from (x0, y0) one (dx, dy) apart; Drive(10, 11, 0, 1, 9, true) gives
    /// (10, 11) up to (10, 20).
    /// </summary>
    static void Drive(float x0, float y0, float dx, float dy, int steps, bool speed)
    {
        for (int i = 0; i <= steps; i++)
        {
            VirtualAntenna.UpdatePoint(new CPointF(x0 + i * dx, y0 + i * dy), speed);
        }
    }

    [Fact]
    public void PointTrailsTheAntennaAlongThePath()
    {
        Start();
        VirtualAntenna.UpdatePoint(new CPointF(10, 10), true);
        Assert.False(VirtualAntenna.Status.IsValid);
        VirtualAntenna.UpdatePoint(new CPointF(10, 10.5f), true);   // under MinDistanteToGetHeading
        Assert.False(VirtualAntenna.Status.IsValid);

        Drive(10, 11, 0, 1, 9, true);   // north to (10,20)
        Assert.True(VirtualAntenna.Status.IsValid);
        Assert.False(VirtualAntenna.Status.IsReverse);
        Assert.Equal(10f, VirtualAntenna.ResuPoint.X, 2);
        // At (10, 20) heading north, the point lies OffsetVertical 2 behind, at (10, 18).
        Assert.Equal(18f, VirtualAntenna.ResuPoint.Y, 2);
        Assert.Equal(0f, Math.Sin(VirtualAntenna.ResuAzimutRad), 2);
        Assert.Equal(1f, Math.Cos(VirtualAntenna.ResuAzimutRad), 2);

        Drive(11, 20, 1, 0, 9, true);   // turn east to (20,20)
        Assert.Equal(18f, VirtualAntenna.ResuPoint.X, 1);
        Assert.Equal(20f, VirtualAntenna.ResuPoint.Y, 1);
        // After turning east to (20, 20) the point is at (18, 20) and the azimuth 90, so azimuth
        // is counted clockwise from north, with 0 along +Y.
        Assert.Equal(90f, VirtualAntenna.ResuAzimutGrade, 0);
    }

    [Fact]
    public void ReversingIsDetectedAndTheHeadingKept()
    {
        Start();
        Drive(0, 0, 0, 1, 10, true);              // north to (0,10)
        VirtualAntenna.UpdatePoint(new CPointF(0, 10), false);   // stop
        Drive(0, 9.5f, 0, -0.5f, 3, true);        // back south to (0,8)
        Assert.True(VirtualAntenna.Status.IsReverse);
        Assert.True(VirtualAntenna.Status.EventMarchaR);
        Assert.Equal(0f, VirtualAntenna.ResuPoint.X, 2);
        // The antenna at (0, 8) still faces north, so the point 2 behind it is (0, 6).
        Assert.Equal(6f, VirtualAntenna.ResuPoint.Y, 2);   // still behind the tractor, now on the way
        Assert.Equal(1f, Math.Cos(VirtualAntenna.ResuAzimutRad), 2);   // faces north

        VirtualAntenna.UpdatePoint(new CPointF(0, 8), false);   // stop, then forward again
        Drive(0, 8.5f, 0, 0.5f, 3, true);
        Assert.False(VirtualAntenna.Status.IsReverse);
        // After another point with speed false, moving north again clears IsReverse and raises
        // EventMarchaF.
        Assert.True(VirtualAntenna.Status.EventMarchaF);
    }

    // Faces west, backs east past MaxDistanceAllowedInReverse (forced forward); the last two
    // steps bend across due east, to one side or the other.
    static float[] ForcedForward(float side)
    {
        Start();
        VirtualAntenna.Setup.MaxDistanceAllowedInReverse = 3.5f;
        Drive(20, 0, -1, 0, 10, true);
        VirtualAntenna.UpdatePoint(new CPointF(10, 0), false);
        Drive(11, 0, 1, 0, 3, true);
        Assert.True(VirtualAntenna.Status.IsReverse);
        // side 1 or -1 puts this point at y = 0.05 or -0.05, mirroring the path across the x axis.
        VirtualAntenna.UpdatePoint(new CPointF(15, 0.05f * side), true);
        VirtualAntenna.UpdatePoint(new CPointF(16, 0), true);
        Assert.True(VirtualAntenna.Status.EventMarchaF);
        // Returns the reverse flag as 1 or 0, then the point and the azimuth.
        return new float[] { VirtualAntenna.Status.IsReverse ? 1 : 0, VirtualAntenna.ResuPoint.X, VirtualAntenna.ResuPoint.Y, VirtualAntenna.ResuAzimutGrade };
    }

    [Fact]
    public void ForcedForwardGivesMirrorResultsForMirrorPaths()
    {
        float[] a = ForcedForward(1f);
        float[] b = ForcedForward(-1f);
        Assert.Equal(a[0], b[0]);
        Assert.Equal(a[1], b[1], 2);
        Assert.Equal(a[2], -b[2], 2);
        // With azimuth clockwise from north, mirroring y turns azimuth a into 180 - a; kept in 0
        // to 360, a pair near west such as 268 and 272 sums to 540.
        Assert.Equal(540f, a[3] + b[3], 1);
    }
}
