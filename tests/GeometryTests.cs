using System;
using _GarnoRa;
using TypesPoint;
using Xunit;

// 028 GeometryGua: the plane geometry that guidance, mapping and section cut rest on.
// Azimuths are clockwise from north (+Y), in radians.
public class GeometryTests
{
    const float Tol = 1e-3f;

    [Fact]
    public void DistanceAzimuthAndPointAlongAzimuth()
    {
        CPointF a = new CPointF(1, 1);
        CPointF b = new CPointF(4, 5);
        Assert.Equal(5f, GeometryGua.GetDistanceTwoAbsPointF(a, b), 4);

        Assert.Equal(Math.PI / 2, GeometryGua.GetRadianFromTwoPoint(a, new CPointF(9, 1)), 4);   // east
        Assert.Equal(Math.PI, GeometryGua.GetRadianFromTwoPoint(a, new CPointF(1, -3)), 4);      // south
        Assert.Equal(270f, GeometryGua.GetGradesFromTwoPoint(a, new CPointF(-2, 1)), 3);          // west, kept in 0..360

        float az = GeometryGua.GetRadianFromTwoPoint(a, b);
        CPointF c = GeometryGua.GetNewPointOrgRadLong(a, az, 10f);
        Assert.Equal(7f, c.X, 3);
        Assert.Equal(9f, c.Y, 3);
        CPointF d = GeometryGua.GetNewPointToExtend(a, b, 5f);
        Assert.Equal(7f, d.X, 3);
        Assert.Equal(9f, d.Y, 3);
    }

    [Fact]
    public void PointInConcavePolygon()
    {
        // An L: the notch at the top right is outside.
        CPointF[] l = { new CPointF(0, 0), new CPointF(10, 0), new CPointF(10, 4), new CPointF(4, 4), new CPointF(4, 10), new CPointF(0, 10) };
        Assert.True(GeometryGua.IsPointInPolygonV1(new CPointF(2, 8), l));
        Assert.True(GeometryGua.IsPointInPolygonV1(new CPointF(8, 2), l));
        Assert.False(GeometryGua.IsPointInPolygonV1(new CPointF(8, 8), l));
        Assert.False(GeometryGua.IsPointInPolygonV1(new CPointF(-1, 2), l));
    }

    [Fact]
    public void AreaOfPolygonAndOfWorkedStrip()
    {
        CPointF[] sq = { new CPointF(0, 0), new CPointF(0, 20), new CPointF(10, 20), new CPointF(10, 0) };
        Assert.Equal(200f, GeometryGua.PolygonArea(sq), 3);
        Array.Reverse(sq);
        Assert.Equal(200f, GeometryGua.PolygonArea(sq), 3);

        // A pass 4 m wide recorded as left/right pairs every 5 m (how MapJob stores a track).
        CPointF[] strip = new CPointF[8];
        for (int i = 0; i < 4; i++)
        {
            strip[2 * i] = new CPointF(-2, 5 * i);
            strip[2 * i + 1] = new CPointF(2, 5 * i);
        }
        Assert.Equal(60f, GeometryGua.PolygonAreaByTriangule(strip), 3);
    }

    [Fact]
    public void HeadingDifferenceAcrossNorth()
    {
        Assert.Equal(20f, GeometryGua.Angle.GetDeltaDegreed360FromTwoAngleAbs(350f, 10f), 3);
        Assert.Equal(20f, GeometryGua.Angle.GetDeltaDegreed360FromTwoAngleAbs(10f, 350f), 3);
        float twoPi = (float)(2 * Math.PI);
        Assert.Equal(0.2f, GeometryGua.GetDeltaRadFromTwoAngle(0.1f, twoPi - 0.1f), 3);
        Assert.Equal(-0.2f, GeometryGua.GetDeltaRadFromTwoAngle(twoPi - 0.1f, 0.1f), 3);

        // The GPS heading filter blends 350 and 10 to north, not to south.
        float h = GeometryGua.Angle.HeadingFilter(350f, 10f, 0.5f);
        Assert.True(h < Tol || h > 360f - Tol, h.ToString());
        // The running azimuth average stays near north too.
        float[] buf = new float[15];
        GeometryGua.Angle.AverageRadian360(buf, 2, twoPi - 0.1f);
        Assert.Equal(0f, Math.Sin(GeometryGua.Angle.AverageRadian360(buf, 2, 0.1f)), 3);

        // The mapped track weaving 1 degree either side of north is no turn.
        CPointF[] track = new CPointF[6];
        track[0] = new CPointF(0, 0);
        for (int i = 1; i < track.Length; i++)
            track[i] = new CPointF(track[i - 1].X + (i % 2 == 0 ? 0.02f : -0.02f), track[i - 1].Y + 1);
        Assert.False(GeometryGua.GetChangeGradeformArrayV1(track, 10f));
    }

    [Fact]
    public void AverageOverTheConfiguredCount()
    {
        // The angular-speed smoothing count is a setting (CuMaSpAnAverageCount); buffers hold 6.
        float[] buf = new float[6];
        float avg = 0;
        for (int i = 0; i < 6; i++)
        {
            avg = GeometryGua.AverageStdFloat(buf, 5, 2f);
        }
        Assert.Equal(2f, avg, 4);
    }
}
