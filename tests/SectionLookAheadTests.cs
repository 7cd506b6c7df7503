using _CorVirPro;
using TypesPoint;
using Xunit;

// 011 CorVirPro (MapJob's SectionCorrector): look-ahead points of each section and the on/off rule.
public class SectionLookAheadTests
{
    // Two 2 m sections, nozzles every 0.5 m: 5 points each, section 0 left of centre, section 1 right.
    static void Layout()
    {
        CorVirPro.Setup.DistanceBetweenNozzle = 0.5f;
        CorVirPro.Setup.FactoOverlapNozzle = 0.5f;
        CorVirPro.Setup.EnableAngularComponent = true;
        CorVirPro.Setup.AnticipoOnTimerMs = 2000f;
        CorVirPro.Setup.AnticipoOffTimerMs = 1000f;
        CorVirPro.UpdateLists(2, new float[] { 2f, 2f });
        CorVirPro.SpeedLineal = 36f;   // km/h = 10 m/s
        CorVirPro.SpeedAngular = 0f;
    }

    static void SetFlags(int section, bool on, bool off)
    {
        foreach (CorVirPro.TPointEspecial p in CorVirPro.Sections[section].PointEspecials)
        {
            p.InPoligonePon = on;
            p.InPoligonePoff = off;
        }
    }

    [Fact]
    public void OnAndOffPointsLeadTheBoomAlongTheHeading()
    {
        Layout();
        Assert.Equal(5, CorVirPro.Sections[0].PointEspecials.Count);

        CorVirPro.UpdatePoints(new CPointF(100, 50), 0f);   // heading north
        CorVirPro.TPointEspecial leftEnd = CorVirPro.Sections[0].PointEspecials[0];
        CorVirPro.TPointEspecial rightEnd = CorVirPro.Sections[1].PointEspecials[4];
        Assert.Equal(98.25f, leftEnd.P.X, 3);
        Assert.Equal(101.75f, rightEnd.P.X, 3);
        Assert.Equal(50f, leftEnd.P.Y, 3);
        Assert.Equal(70f, leftEnd.Pon.Y, 3);    // 10 m/s * 2 s
        Assert.Equal(60f, leftEnd.Poff.Y, 3);   // 10 m/s * 1 s
        Assert.Equal(98.25f, leftEnd.Pon.X, 3);

        // Turning right at 2 rad/s: the outer (left) end runs faster, the inner slower.
        CorVirPro.SpeedAngular = 2f;
        CorVirPro.UpdatePoints(new CPointF(100, 50), 0f);
        Assert.Equal(77f, leftEnd.Pon.Y, 3);
        Assert.Equal(63f, rightEnd.Pon.Y, 3);

        CorVirPro.Setup.EnableAngularComponent = false;
        CorVirPro.UpdatePoints(new CPointF(100, 50), (float)System.Math.PI / 2);   // heading east
        Assert.Equal(120f, rightEnd.Pon.X, 3);
        Assert.Equal(48.25f, rightEnd.Pon.Y, 3);
    }

    [Fact]
    public void SectionsFollowTheInPolygonFlags()
    {
        Layout();
        SetFlags(0, true, true);      // ahead of section 0 already worked
        SetFlags(1, true, true);
        CorVirPro.Sections[1].PointEspecials[2].InPoligonePon = false;   // one nozzle will reach new ground
        CorVirPro.UpdateSectionsActive();
        Assert.Equal(new[] { false, true }, CorVirPro.SectionActive);
        Assert.Equal(2, CorVirPro.SectionBits);
        Assert.True(CorVirPro.SectionsAnyActive);

        // On stays on while any off point is still on new ground.
        SetFlags(1, true, false);
        CorVirPro.UpdateSectionsActive();
        Assert.Equal(2, CorVirPro.SectionBits);

        SetFlags(1, true, true);
        SetFlags(0, false, false);
        CorVirPro.UpdateSectionsActive();
        Assert.Equal(new[] { true, false }, CorVirPro.SectionActive);
        Assert.Equal(1, CorVirPro.SectionBits);

        SetFlags(0, true, true);
        CorVirPro.UpdateSectionsActive();
        Assert.Equal(0, CorVirPro.SectionBits);
        Assert.False(CorVirPro.SectionsAnyActive);
    }
}
