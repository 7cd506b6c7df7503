/*
 * Writes small polygon shapefiles to a temporary folder and checks ShpApp's loading, error codes
 * and area. It also checks the dose read back from the colour drawn under the machine. Each test
 * writes its map under dir/files, points ShpApp.PathWorks at dir and loads the map by name. ShpApp
 * keeps its state in static members, so each test sets the paths and sizes it needs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using TypesPoint;
using Xunit;
using _ShpApp;

public class ShpAppTests : IDisposable
{
    /// <summary>
    /// A unique folder per test instance. It ends in "/" because paths below are built by plain
    /// concatenation.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "shpapp-" + Guid.NewGuid().ToString("N")) + "/";

    public ShpAppTests() { Directory.CreateDirectory(dir + "files"); }

    public void Dispose() { Directory.Delete(dir, true); }

    /// <summary>
    /// Shapefile file codes and record headers are big-endian, while BinaryWriter writes
    /// little-endian, so the bytes are reversed.
    /// </summary>
    private static byte[] BigEndian(int v) { var b = BitConverter.GetBytes(v); Array.Reverse(b); return b; }

    /// <summary>Writes a polygon shapefile (.shp/.shx) and its dose table (.dbf as tab text, dose in column 1).</summary>
    private void WriteMap(string name, List<CPointD[]> polygons, float[] doses)
    {
        var all = polygons.SelectMany(p => p).ToList();
        using (var shp = new BinaryWriter(File.Create(dir + "files/" + name + ".shp")))
        using (var shx = new BinaryWriter(File.Create(dir + "files/" + name + ".shx")))
        {
            foreach (var w in new[] { shp, shx })
            {
                // Both files share a 100-byte header: file code 9994 at offset 0, then version
                // 1000 and shape type 5 (polygon), little-endian, at offset 28, then the bounding
                // box as doubles.
                w.Write(BigEndian(9994)); w.Write(BigEndian(0)); w.Write(BigEndian(1));
                w.Seek(28, SeekOrigin.Begin); w.Write(1000); w.Write(5);
                w.Write(all.Min(p => p.X)); w.Write(all.Min(p => p.Y)); w.Write(all.Max(p => p.X)); w.Write(all.Max(p => p.Y));
                w.Seek(100, SeekOrigin.Begin);
            }
            for (int i = 0; i < polygons.Count; i++)
            {
                // Length in 16-bit words: 44 bytes for type, box and counts, 4 bytes for the
                // single part index, and 16 per point. A 5-point square gives (48 + 80) / 2 = 64.
                int contentWords = (44 + 4 + polygons[i].Length * 16) / 2;
                // The index stores each record's offset in words: 50 for the first record, right
                // after the 100-byte header.
                shx.Write(BigEndian((int)shp.BaseStream.Position / 2)); shx.Write(BigEndian(contentWords));
                shp.Write(BigEndian(i + 1)); shp.Write(BigEndian(contentWords));
                shp.Write(5); shp.Write(new byte[32]); shp.Write(1); shp.Write(polygons[i].Length); shp.Write(0);
                foreach (var p in polygons[i]) { shp.Write(p.X); shp.Write(p.Y); }
            }
        }
        File.WriteAllLines(dir + "files/" + name + ".dbf", new[] { "ID\tDOSIS" }.Concat(doses.Select((d, i) => i + "\t" + d.ToString(System.Globalization.CultureInfo.InvariantCulture))));
    }

    /// <summary>
    /// Five points, the last repeating the first to close the ring.
    /// </summary>
    private static CPointD[] Square(double lon, double lat, double side) =>
        new[] { new CPointD(lon, lat), new CPointD(lon, lat + side), new CPointD(lon + side, lat + side), new CPointD(lon + side, lat), new CPointD(lon, lat) };

    [Fact]
    public void DoseUnderTheMachineIsThePolygonsDose()
    {
        // two squares of about 55 m side, side by side along the east, doses 10 and 20
        WriteMap("map", new List<CPointD[]> { Square(2.0, 41.0, 0.0005), Square(2.0005, 41.0, 0.0005) }, new[] { 10f, 20f });
        ShpApp.PathWorks = dir;
        ShpApp.LoadListsFromFile("map", false, default(CPointD));
        Assert.Equal(ErrorsShpApp.OK, ShpApp.InfoMap.ErrorsShp);
        Assert.Equal(2, ShpApp.InfoMap.CountShapes);
        // At latitude 41 each 0.0005° square measures about 55.6 m north-south by 42 m east-west,
        // so the two squares cover about 0.47 ha.
        Assert.InRange(ShpApp.HectareasProcess(), 0.44, 0.49);

        var bmp = new Bitmap(200, 200);
        ShpApp.Grf = Graphics.FromImage(bmp);
        ShpApp.SizeImage = new Size(200, 200);
        ShpApp.PositionMachine = new Point(100, 100);
        ShpApp.ZoomGrf = 1f;
        // Draws the map with the given point at the machine position, then reads the dose whose
        // colour lands on pixel (100,100).
        float DoseAt(CPointD grade)
        {
            CPointF local = _ShpSupport.ShpSupport.ConvertGradeToUtmV0(ShpApp.InfoMap.PointCentralGrade, grade);
            ShpApp.DrawPolygonsGrfLight(local, 0);
            return ShpApp.GetDosisFromColorV2(bmp.GetPixel(100, 100).ToArgb());
        }
        ShpApp.DosisNoColor = -1;
        Assert.Equal(10f, DoseAt(new CPointD(2.00025, 41.00025)), 1);
        Assert.Equal(20f, DoseAt(new CPointD(2.00075, 41.00025)), 1);
        // This point lies north of both squares, whose tops are at 41.0005. Nothing is drawn
        // there, so the no-colour dose of -1 comes back.
        Assert.Equal(-1f, DoseAt(new CPointD(2.00050, 41.00090)), 1);

        // A decimal dose reads the same on a comma-decimal system.
        WriteMap("map", new List<CPointD[]> { Square(2.0, 41.0, 0.0005), Square(2.0005, 41.0, 0.0005) }, new[] { 10.5f, 20f });
        Ui.OnCommaDecimals(() => ShpApp.LoadListsFromFile("map", false, default(CPointD)));
        Assert.Equal(10.5f, ShpApp.InfoMap.DoseMin);
    }

    [Fact]
    public void WrongShapeTypeAndShortDoseTableAreReported()
    {
        WriteMap("map", new List<CPointD[]> { Square(2.0, 41.0, 0.0005), Square(2.0005, 41.0, 0.0005) }, new[] { 10f });
        ShpApp.PathWorks = dir;
        ShpApp.LoadListsFromFile("map", false, default(CPointD));
        Assert.Equal(ErrorsShpApp.ProblemTableDosisVsTablePolygone, ShpApp.InfoMap.ErrorsShp);

        // Bytes 32–35 hold the header's shape type, and 3 is not polygon. The added table row
        // makes the two tables match, so the shape type is the only error left.
        using (var fs = File.OpenWrite(dir + "files/map.shp")) { fs.Seek(32, SeekOrigin.Begin); fs.Write(BitConverter.GetBytes(3), 0, 4); }
        File.AppendAllText(dir + "files/map.dbf", "1\t20\n");
        ShpApp.LoadListsFromFile("map", false, default(CPointD));
        Assert.Equal(ErrorsShpApp.NoMatchTypeShape, ShpApp.InfoMap.ErrorsShp);
    }

    [Fact]
    public void DoseColumnSavedInTheHeaderIsReadBack()
    {
        WriteMap("map", new List<CPointD[]> { Square(2.0, 41.0, 0.0005) }, new[] { 10f });
        var header = new _MapJob.CMainFileHeader { ColDosis = 3 };
        header.SaveMainFileHeader(dir + "files/map.shp");
        var read = new _MapJob.CMainFileHeader();
        // The test expects 0 on success, with the shape type 5 written by WriteMap still in place.
        Assert.Equal(0, read.GetMainFileHeader(dir + "files/map.shp"));
        Assert.Equal(3, read.ColDosis);
        Assert.Equal(5, read.iShapeType);
    }

    [Fact]
    public void AverageDoseTotalIsSavedAndReadBack()
    {
        ShpApp.PathWorks = dir;
        ShpApp.InfoMapSave.Info.DosisPromedio = 12.5f;
        ShpApp.InfoMapSave.Info.AreaTotal = 3f;
        ShpApp.InfoMapSave.SaveToFile("map");
        // Reset clears the values, so the asserts can only pass through the file.
        ShpApp.InfoMapSave.Reset();
        ShpApp.InfoMapSave.GetFromFile("map");
        Assert.Equal(12.5f, ShpApp.InfoMapSave.Info.DosisPromedio);
        Assert.Equal(3f, ShpApp.InfoMapSave.Info.AreaTotal);
    }

    [Fact]
    public void MapSouthAndWestOfZeroIsDrawnInsideItsPicture()
    {
        WriteMap("map", new List<CPointD[]> { Square(-58.4, -34.6, 0.0005), Square(-58.3995, -34.6, 0.0005) }, new[] { 120.5f, 80f });
        ShpApp.PathWorks = dir;
        ShpApp.SizeImage = new Size(200, 200);
        ShpApp.PositionMachine = new Point(100, 100);
        ShpApp.LoadListsFromFile("map", false, default(CPointD));
        var bmp = new Bitmap(200, 200);
        ShpApp.Grf = Graphics.FromImage(bmp);
        ShpApp.DrawPolygonsGrfLight();
        // the map's centre, between the two squares, is the picture's centre; the map fills its width
        Assert.Equal(120.5f, ShpApp.GetDosisFromColorV2(bmp.GetPixel(50, 100).ToArgb()), 0);
        Assert.Equal(80f, ShpApp.GetDosisFromColorV2(bmp.GetPixel(150, 100).ToArgb()), 0);
    }
}
