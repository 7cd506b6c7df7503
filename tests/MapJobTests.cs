using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using TypesPoint;
using Xunit;
using _MapJob;

// 039 MapJob driven as MainForm drives it: the settings of ApplyConfiguration, the Auto section mode,
// then on each tick UpdateSpeeds, UpdateSectionsPaint(section bits), PointCurrentRelative and the
// section cut (GetSectionsActiveV0 / GetSectionsBitsActive). Positions are metres from the job's
// reference point; 5 sections of 4 m make a 20 m boom, sections numbered from the left.
public class MapJobTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "mapjob-" + Guid.NewGuid().ToString("N"));
    readonly CPointD reference = new CPointD(-58.5, -34.6);
    int bits;

    public MapJobTests()
    {
        MapJob.PathWorks = dir;
        MapJob.WidthWork = 20f;
        MapJob.ZoomGeneral = 50f;
        MapJob.ColorNoOverlap = Color.Lime;
        MapJob.FactorAjusteDiscriminacion = 1f;
        MapJob.EnableAllScreen = false;
        MapJob.Setup.AnticipoOnTimerMs = 200;
        MapJob.Setup.AnticipoOffTimerMs = 200;
        // the ticks of a test come faster than the clock's milliseconds: no turn rate from them
        MapJob.Setup.EnableAngularComponent = false;
        MapJob.FactorOverlap = 1.2f;
        MapJob.Setup.FactoOverlapNozzle = 0.5f;
        MapJob.Setup.DistanceBetweenNozzle = 0.5f;
        MapJob.UpdateSectionsLists(5, new float[] { 4, 4, 4, 4, 4, 0, 0 });
        MapJob.Setup.SectionsToUse = true;
        MapJob.ProcessSects.ModeAuto = true;
        MapJob.Setup.ToUseVirtualAntenna = false;
        MapJob.ListPointsHead.Clear();
        Assert.True(MapJob.CreateNewWork("job", reference));
        MapJob.PlayMapeo = true;
    }

    public void Dispose()
    {
        MapJob.PlayMapeo = false;
        MapJob.ClearAllLists();
        MapJob.ListPointsHead.Clear();
        Directory.Delete(dir, true);
    }

    void Tick(float x, float y, float heading)
    {
        MapJob.UpdateSpeeds(10f, 0f, heading);
        MapJob.ProcessSects.UpdateSectionsPaint(bits);
        MapJob.PointCurrentRelative = new CPointF(x, y);
        MapJob.GetSectionsActiveV0();
        bits = MapJob.GetSectionsBitsActive();
    }

    void PassNorth(float x)
    {
        for (int y = 0; y <= 100; y++) Tick(x, y, 0);
    }

    static T Field<T>(string name)
    {
        return (T)typeof(MapJob).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
    }

    /// <summary>The stored polygons as MapJob keeps them: points per polygon, then the points.</summary>
    static float[] StoredPolygons()
    {
        int count = Field<int>("QuantitiTotalPolygons"), points = Field<int>("pc");
        return Field<int[]>("PolyDisc").Take(count).Select(n => (float)n)
            .Concat(Field<float[]>("ArXMinMax").Take(points)).Concat(Field<float[]>("ArYMinMax").Take(points)).ToArray();
    }

    [Fact]
    public void StraightPassWithSectionsOnRecordsLengthTimesWidth()
    {
        PassNorth(0);
        Assert.Equal(31, bits);
        MapJob.UpdateHectares();
        Assert.InRange(MapJob.Hectareas, 1950f, 2010f);   // 100 m x 20 m, less the first metre

        MapJob.PlayMapeo = false;   // the swath goes into the stored polygons
        Assert.Equal(1, MapJob.DiscrPolygonAll);
        Assert.Equal(MapJob.Hectareas / 10000f, MapJob.GetHectaresCalculate(), 3);
    }

    [Fact]
    public void SectionsOverTheWorkedAreaTurnOffAndOnOffIt()
    {
        PassNorth(0);               // worked: x -10..10, y 1..100
        MapJob.PlayMapeo = false;   // stop at the headland, start again for the way back
        MapJob.PlayMapeo = true;

        // back south 10 m to the east: the left of the boom (sections 0-2) is on new ground
        int overWorked = -1;
        for (int y = 100; y >= -10; y--)
        {
            Tick(10, y, 180);
            if (y == 50) overWorked = bits;
        }
        Assert.True(MapJob.DiscrPolygonActives > 0);
        Assert.Equal(0b00111, overWorked);
        Assert.Equal(0b11111, bits);

        // the pass back recorded only the sections that were on: 12 m wide over the worked 100 m
        MapJob.UpdateHectares();
        Assert.InRange(MapJob.Hectareas, 1980f + 1200f + 200f - 60f, 1980f + 1200f + 200f + 60f);
    }

    [Fact]
    public void SectionsOutsideTheFieldStayOff()
    {
        // field boundary (the curve layer's head points) from x = -2 eastwards
        MapJob.ListPointsHead.AddRange(new[] { new CPointF(-2, -50), new CPointF(-2, 150), new CPointF(40, 150), new CPointF(40, -50), new CPointF(-2, -50) });
        PassNorth(0);
        Assert.Equal(0b11100, bits);   // sections 0 (x -10..-6) and 1 (-6..-2) lie outside
    }

    [Fact]
    public void SavedMapLoadsBackTheSamePolygonsAndHeader()
    {
        PassNorth(0);
        MapJob.PlayMapeo = false;
        MapJob.PlayMapeo = true;
        for (int y = 100; y >= 0; y--) Tick(10, y, 180);
        MapJob.MainFileHeader.TypeGuie = (int)TypeCuves.CreateAB_Curvy;
        MapJob.MainFileHeader.OffsetSimulator = 1234;
        MapJob.PlayMapeo = false;
        float[] polygons = StoredPolygons();

        MapJob.CloseMap();   // saves <PathWorks>\Obras\job.mbr and .mbr2, then clears
        CMainFileHeader saved = MapJob.MainFileHeader;
        Assert.True(File.Exists(Path.Combine(dir, "Obras", "job.mbr")));
        Assert.Equal(0, MapJob.DiscrPolygonAll);

        MapJob.MainFileHeader = new CMainFileHeader();
        MapJob.PointReference = new CPointD();
        Assert.True(MapJob.LoadListsFromFileV1("job"));
        Assert.Equal(polygons, StoredPolygons());
        CMainFileHeader loaded = MapJob.MainFileHeader;
        Assert.Equal((int)TypeCuves.CreateAB_Curvy, loaded.TypeGuie);
        Assert.Equal(1234, loaded.OffsetSimulator);
        Assert.Equal(new[] { -10d, 0d, 20d, 100d }, new[] { saved.BoundingBoxXmin, saved.BoundingBoxYmin, saved.BoundingBoxXmax, saved.BoundingBoxYmax }.Select(v => Math.Round(v, 3)));
        Assert.Equal(new[] { saved.BoundingBoxXmin, saved.BoundingBoxYmin, saved.BoundingBoxXmax, saved.BoundingBoxYmax },
            new[] { loaded.BoundingBoxXmin, loaded.BoundingBoxYmin, loaded.BoundingBoxXmax, loaded.BoundingBoxYmax });
        Assert.Equal(reference.X, MapJob.PointReference.X);
        Assert.Equal(reference.Y, MapJob.PointReference.Y);

        // a map whose main file can't be read is no empty map, and a save that can't write says so
        using (File.Open(Path.Combine(dir, "Obras", "job.mbr"), FileMode.Open, FileAccess.Read, FileShare.None))
        {
            Assert.False(MapJob.LoadListsFromFileV1("job"));
            MapJob.SaveListsToFileV1(true);
            Assert.Equal(ErrorsMap.ErrorAlCrearArchivos, MapJob.Errors);
        }
    }

    [Fact]
    public void WorkedAreaShiftedByADriftStillTurnsTheSectionsOff()
    {
        PassNorth(0);
        MapJob.PlayMapeo = false;
        MapJob.PlayMapeo = true;
        MapJob.DriftUpdate(40, 0);
        int overWorked = -1;
        for (int y = 100; y >= 0; y--)
        {
            Tick(40, y, 180);
            if (y == 50) overWorked = bits;
        }
        Assert.Equal(0, overWorked);
    }

    [Fact]
    public void SectionTogglesPastTheCapacityStoreNoMorePolygons()
    {
        PassNorth(0);
        for (int i = 0; i < 5200; i++) MapJob.ProcessSects.UpdateSectionsPaint(i % 2 == 0 ? 0 : 31);
        Assert.True(MapJob.LimitCapacityReached);
        Assert.Equal(2497, MapJob.DiscrPolygonAll);
    }

    [Fact]
    public void LoadedMapDrawsWhereItWasWorked()
    {
        PassNorth(0);
        MapJob.PlayMapeo = false;
        MapJob.CloseMap();
        MapJob.SizeImage = new Size(200, 200);
        Assert.True(MapJob.LoadListsFromFileV1("job"));
        MapJob.UpdateDiscriminate();

        // the 20 m x 99 m swath fits the 200 px height: 40 px wide in the middle
        using (var bmp = new Bitmap(200, 200))
        {
            using (Graphics g = Graphics.FromImage(bmp)) MapJob.DrawAllPolygonesGrf(g);
            Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(100, 100).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(85, 10).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(70, 100).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(130, 100).ToArgb());
        }
    }
}
