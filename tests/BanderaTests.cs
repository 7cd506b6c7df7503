/*
 * Drives the static flag store through a round trip: three points added to job Obra1 are saved,
 * the list is cleared, and loading brings back the same points in the same order; after the file
 * is deleted, loading leaves the list empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TypesPoint;
using _Banderas;
using Xunit;

// 005 Banderas: flags the driver drops on the map, kept in the job's Banderas.txb.
public class BanderaTests
{
    static List<CPointF> Flags()
    {
        // Copies the private static list, so a snapshot keeps its points when the list is later
        // cleared or loaded.
        return new List<CPointF>((List<CPointF>)typeof(Bandera).GetField("lPoints", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
    }

    [Fact]
    public void FlagsSavedClearedAndLoadedBackAreTheSame()
    {
        string dir = Path.Combine(Path.GetTempPath(), "BanderaTests" + System.Guid.NewGuid().ToString("N"));
        try
        {
            Bandera.PathWorks = dir;
            Directory.CreateDirectory(Path.Combine(dir, "Obra1"));
            Bandera.CreateNewWork("Obra1");
            var points = new[] { new CPointF(1.5f, -2f), new CPointF(100.25f, 40f), new CPointF(-7f, 0.125f) };
            foreach (var p in points)
            {
                Bandera.SumarBandera(p);
            }
            Bandera.SaveToFile1("Obra1");
            // Three points give a 24-byte file, so each point takes eight bytes.
            Assert.Equal(24, new FileInfo(Path.Combine(dir, "Obra1", "Banderas.txb")).Length);

            Bandera.ClearListBanderas();
            Assert.Empty(Flags());
            Bandera.LoadFromFile1("Obra1");
            Assert.Equal(points, Flags());

            Bandera.DeleteFileBanderas();
            Bandera.LoadFromFile1("Obra1");
            Assert.Empty(Flags());
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }
}
