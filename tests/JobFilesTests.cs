/*
 * Exercises the job's work-log writer and totals file in a temporary root, unique per test
 * instance, that Dispose deletes. The work-log test shows that setting PathWorks creates the
 * folder, CreateNewWork empties the named CSV, and AddLine appends and returns false once the
 * folder is gone. The totals test round-trips a SeriInfo through Save and GetFromFile, then checks
 * the three-float module array and a reset that keeps the manual dose.
 */
using System;
using System.IO;
using _MapCsv;
using _SeriInfoSect;
using TypesPoint;
using Xunit;

// 037 MapCsv (the job's work log) and 045 SeriInfo (the job's totals file).
public class JobFilesTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder name.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "i3jobs" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
        if (Directory.Exists(root))
        {
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void WorkCsvIsCreatedAndLinesAppended()
    {
        string works = Path.Combine(root, "Obras");
        MapCsv.PathWorks = works;
        Assert.True(Directory.Exists(works));

        MapCsv.CreateNewWork("lote");
        Assert.True(MapCsv.AddLine("a,1"));
        // Opening the existing work keeps its lines; AddLine appends after them.
        MapCsv.OpenFile("lote");
        Assert.True(MapCsv.AddLine("b,2"));
        string file = Path.Combine(works, "lote.csv");
        Assert.Equal(new[] { "a,1", "b,2" }, File.ReadAllLines(file));

        MapCsv.CreateNewWork("lote");   // a new work starts empty
        Assert.Empty(File.ReadAllLines(file));

        // AddLine reports the failure through its result, not by throwing.
        Directory.Delete(works, true);
        Assert.False(MapCsv.AddLine("c,3"));
    }

    [Fact]
    public void TotalsAreSavedAndReadBack()
    {
        string works = Path.Combine(root, "Obras");
        SeriInfo info = new SeriInfo(works);
        info.MainInfoRenlarel.LoteMap.Hectareas = 12.5f;
        info.MainInfoRenlarel.LoteMap.Fertilizante = 830f;
        info.MainInfoRenlarel.LoteMap.SpeedMaxima = 14f;
        info.MainInfoRenlarel.LoteMap.Tiempo = 2.25f;
        info.MainInfoRenlarel.LoteMap.DosisManual = 120f;
        info.MainInfoRenlarel.Varios.CorrectionAcum = new CPointF(0.4f, -1.5f);
        info.Save("lote");

        SeriInfo back = new SeriInfo(works);
        back.GetFromFile("missing");   // no file: totals stay as they are
        Assert.Equal(0f, back.MainInfoRenlarel.LoteMap.Hectareas);
        back.GetFromFile("lote");
        Assert.Equal(12.5f, back.MainInfoRenlarel.LoteMap.Hectareas);
        Assert.Equal(830f, back.MainInfoRenlarel.LoteMap.Fertilizante);
        Assert.Equal(14f, back.MainInfoRenlarel.LoteMap.SpeedMaxima);
        Assert.Equal(120f, back.MainInfoRenlarel.LoteMap.DosisManual);
        Assert.Equal(-1.5f, back.MainInfoRenlarel.Varios.CorrectionAcum.Y);

        // What the module sync sends: the lot totals copied in, as three floats.
        back.CopyLoteMapToInfoRenlarel();
        byte[] module = back.GetArrayRenlarelModule();
        // Three 4-byte floats: fertilizer at 0, hectares at 4, time at 8; speed and dose are not
        // sent.
        Assert.Equal(12, module.Length);
        Assert.Equal(830f, BitConverter.ToSingle(module, 0));
        Assert.Equal(12.5f, BitConverter.ToSingle(module, 4));
        Assert.Equal(2.25f, BitConverter.ToSingle(module, 8));

        back.ResetInfoMap();   // a new lot keeps the manual dose
        Assert.Equal(0f, back.MainInfoRenlarel.LoteMap.Hectareas);
        Assert.Equal(120f, back.MainInfoRenlarel.LoteMap.DosisManual);
    }
}
