/*
 * Drives the static CurvaClass guidance through its public properties and calls, and reads its
 * private static point lists by reflection to check the geometry. The constructor points the class
 * at a fresh temporary folder, opens job Obra1 and sets a 20 m work width before each test.
 * Dispose clears the lists and deletes the folder, so static state does not carry into the next
 * test. PassAt moves the position and reruns the pass check. Record brackets a path between a
 * start and an end type point, and DistanceToPolyline measures how far a parallel lies from the
 * reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TypesPoint;
using _Curvas;
using Xunit;

// 012 Curvas: AB line, recorded curve and headland, the three parallels and the pass number.
public class CurvaClassTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "CurvaTests" + Guid.NewGuid().ToString("N"));

    public CurvaClassTests()
    {
        // The work folder is set before CreateNewWork, because the guide files of Obra1 are later
        // looked for under it.
        CurvaClass.PathWorks = dir;
        CurvaClass.CreateNewWork("Obra1");
        CurvaClass.AnchoLabor = 20;
        CurvaClass.ControlDoubleA = 10;
        CurvaClass.ControlDoubleB = 5;
        CurvaClass.ControlDoubleC = 10;
    }

    public void Dispose()
    {
        // The static lists are emptied first so no guide survives into the next test; then the
        // folder and its job files are removed recursively.
        CurvaClass.ClearAllList();
        Directory.Delete(dir, true);
    }

    static List<CPointF> Field(string name)
    {
        // GetValue hands back the list object itself, so it changes as CurvaClass works, and tests
        // that need a fixed snapshot take ToList. An unknown name makes GetField return null and
        // this call throw.
        return (List<CPointF>)typeof(CurvaClass).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    static int PassAt(float x, float y)
    {
        CurvaClass.PointCurrentRelative = new CPointF(x, y);
        CurvaClass.CheckChangeSegemntAndThreeParallel();
        return CurvaClass.ParallelGuieAbsolute;
    }

    static void Record(TypePointCuves start, TypePointCuves end, IEnumerable<CPointF> path)
    {
        // path is enumerated three times (First, the loop and Last), so a lazy sequence such as
        // Arc must yield the same points each time. The first and last points go in both as type
        // points and as ordinary positions.
        CurvaClass.ProcessTypePoint(path.First(), start, TypeReferToGenerateCurve.REFER_IS_DEL_FULL_WITTH);
        foreach (CPointF p in path)
        {
            CurvaClass.PointCurrentRelative = p;
        }
        CurvaClass.ProcessTypePoint(path.Last(), end, TypeReferToGenerateCurve.REFER_IS_DEL_FULL_WITTH);
    }

    /// <summary>A quarter circle of radius 100 m turning right, a point every 2 degrees.</summary>
    static IEnumerable<CPointF> Arc()
    {
        // 46 points, from (0, 0) heading north to (100, 100) heading east, each 100 m from the
        // centre (100, 0).
        for (int a = 0; a <= 90; a += 2)
        {
            double r = a * Math.PI / 180;
            yield return new CPointF((float)(100 - 100 * Math.Cos(r)), (float)(100 * Math.Sin(r)));
        }
    }

    static double DistanceToPolyline(CPointF p, List<CPointF> line)
    {
        double best = double.MaxValue;
        for (int i = 0; i < line.Count - 1; i++)
        {
            double dx = line[i + 1].X - line[i].X, dy = line[i + 1].Y - line[i].Y;
            // t is p projected onto the segment, clamped to 0..1 so the foot stays on it. For p
            // (20, 50) and segment (0, 0)-(0, 100): t = 5000 / 10000 = 0.5, foot (0, 50), distance
            // 20.
            double t = Math.Max(0, Math.Min(1, ((p.X - line[i].X) * dx + (p.Y - line[i].Y) * dy) / (dx * dx + dy * dy)));
            best = Math.Min(best, Math.Sqrt(Math.Pow(line[i].X + t * dx - p.X, 2) + Math.Pow(line[i].Y + t * dy - p.Y, 2)));
        }
        return best;
    }

    [Fact]
    public void AbLineGivesParallelsAtTheWorkWidthAndASideStepMovesThePass()
    {
        CurvaClass.ModoGuia = TypeCuves.CreateAB;
        CurvaClass.ExtendGuie = 50;
        CurvaClass.LoadLineABFromTwoPoint(new CPointF(0, 0), new CPointF(0, 100));

        // The line is stretched 50 m past A and B; the parallels lie one width to each side.
        Assert.True(CurvaClass.IsLineABLoad());
        Assert.Equal(-50f, CurvaClass.GetPointA().Y, 3);
        Assert.Equal(150f, CurvaClass.GetPointB().Y, 3);
        Assert.All(Field("ListCurveReferenceParallelP1_2"), p => Assert.Equal(-20f, p.X, 3));
        Assert.All(Field("ListCurveReferenceParallelP2_2"), p => Assert.Equal(20f, p.X, 3));

        // A to B heads north, so passes count positive to the left (negative X) and negative to
        // the right; 8 m is under half of the 20 m width.
        Assert.Equal(0, PassAt(8, 50));     // within half a width: same pass
        Assert.Equal(-1, PassAt(20, 50));   // one width to the right
        Assert.Equal(0, PassAt(0, 50));
        Assert.Equal(1, PassAt(-20, 50));   // one width to the left
        Assert.All(Field("ListCurveCurrentParallelP1_2"), p => Assert.Equal(-20f, p.X, 3));
    }

    [Fact]
    public void RecordedCurveGivesParallelsOneWidthOff()
    {
        CurvaClass.ModoGuia = TypeCuves.CreateAB_Curvy;
        Record(TypePointCuves.StartCurve, TypePointCuves.EndCurve, Arc());

        List<CPointF> reference = Field("ListCurveReference");
        Assert.True(CurvaClass.IsLineCurveLoad());
        Assert.True(reference.Count > 10);
        foreach (string side in new[] { "ListCurveReferenceParallelP1_2", "ListCurveReferenceParallelP2_2" })
        {
            Assert.True(Field(side).Count > 10);
            // Every point of each parallel must lie within 0.5 m of 20 m from the reference
            // polyline.
            Assert.All(Field(side), p => Assert.InRange(DistanceToPolyline(p, reference), 19.5, 20.5));
        }
        // The previous pass is outside the right turn (left, further from the centre at (100, 0)).
        CPointF outer = Field("ListCurveReferenceParallelP1_2")[10];
        // An outer parallel has a radius of about 100 + 20 = 120 and an inner one about 80, so 115
        // tells them apart with margin.
        Assert.True(Math.Sqrt(Math.Pow(outer.X - 100, 2) + Math.Pow(outer.Y, 2)) > 115);

        // Driving onto the previous pass moves the pass number and the guided segment with it.
        List<CPointF> previous = Field("ListCurveReferenceParallelP1_2").ToList();
        // previous is a copy taken before PassAt, so its 13th point is on the old left parallel;
        // standing there is one width to the left, which is pass 1.
        Assert.Equal(1, PassAt(previous[12].X, previous[12].Y));
        Assert.Contains(CurvaClass.SegmentPointB, Field("ListCurveCurrentParallelP1_2"));
    }

    [Fact]
    public void GuideFilesAreWrittenAndReadBack()
    {
        CurvaClass.ModoGuia = TypeCuves.CreateAB;
        Record(TypePointCuves.StartLine, TypePointCuves.EndLine, new[] { new CPointF(10, 10), new CPointF(10, 60) });
        Record(TypePointCuves.StartHead, TypePointCuves.EndHead, new[] { new CPointF(0, 0), new CPointF(0, 100), new CPointF(0, 200), new CPointF(50, 200), new CPointF(100, 200), new CPointF(100, 100), new CPointF(100, 0), new CPointF(50, 0), new CPointF(0, 0) });
        Assert.False(CurvaClass.IsProcessEntity);
        CurvaClass.ModoGuia = TypeCuves.CreateAB_Curvy;
        Record(TypePointCuves.StartCurve, TypePointCuves.EndCurve, Arc());

        // These are ToList snapshots, because CreateNewWork below empties the live lists.
        var line = CurvaClass.ListPointsLine.ToList();
        var head = CurvaClass.ListPointsHead.ToList();
        var curve = Field("ListCurveReference").ToList();
        Assert.Equal(2, line.Count);
        Assert.True(head.Count > 4);
        Assert.InRange(CurvaClass.Hectareas, 1.9f, 2.1f);   // 100 m x 200 m
        foreach (string ext in new[] { ".cjg", ".cjh", ".cjhp", ".cjsgs" })
        {
            Assert.True(File.Exists(Path.Combine(dir, "Obra1" + ext)), ext);
        }

        // Reopening the same job clears the lists in memory, as the empty ListPointsLine shows,
        // while its files stay on disk for the load.
        CurvaClass.CreateNewWork("Obra1");
        Assert.Empty(CurvaClass.ListPointsLine);
        Assert.True(CurvaClass.LoadListsFromFile("Obra1"));
        Assert.Equal(line, CurvaClass.ListPointsLine);
        Assert.Equal(head, CurvaClass.ListPointsHead);
        Assert.Equal(curve, Field("ListCurveReference"));

        // A job without its guide files does not open.
        Assert.False(CurvaClass.LoadListsFromFile("Obra2"));
    }
}
