/*
 * Runs the job and map manager GestionWorksSectEx modally, scripts it through its own private
 * handlers, then checks the files, registry values and result properties it leaves. Run polls the
 * open forms with a timer and records the text of each new message box. When the newest visible
 * form has the type of the next queued Step, it posts that step to it, so modal boxes, text entry,
 * keypad and picker are answered in order. The constructor snapshots the two settings keys, stores
 * factory map settings and makes unique job, map and USB folders; Dispose deletes the folders and
 * restores the keys. WriteJob, Totals and WriteMap lay down the files the dialog reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using _BackInfoSect;
using _BackInfoShpApp;
using _GestionWorksSectEx;
using _GetStringIdioma;
using _MapJob;
using _SelectFile;
using _SeriInfoSect;
using CMensajesFP;
using Microsoft.Win32;
using TypesPoint;
using Xunit;

// 029 GestionWorksSectEx, the job and map manager MainForm opens, with its file picker (019): each
// job run from the dialog's own keys, its message boxes, text entry, keypad and picker answered.
public class GestionWorksTests : IDisposable
{
    /// <summary>
    /// These are the two settings keys whose values are copied before each test and put back
    /// afterwards.
    /// </summary>
    static readonly string[] Keys = { "Software\\quataTro\\BackInfoSect", "Software\\quataTro\\BackInfoShpApp" };
    readonly Dictionary<string, object>[] saved = new Dictionary<string, object>[2];
    /// <summary>
    /// Field initialisers run before the constructor body, so this records whether the parent key
    /// existed before anything in the test could create it.
    /// </summary>
    readonly bool newParent = Registry.Users.OpenSubKey("Software\\quataTro") == null;
    readonly string id = Guid.NewGuid().ToString("N");
    readonly string jobs, maps, usb;   // the dialog's folders beside App.exe, a USB drive
    string Obras { get { return Path.Combine(jobs, "Obras"); } }

    public GestionWorksTests()
    {
        // A key that is absent leaves saved[i] null, which tells Dispose to delete it without
        // restoring.
        for (int i = 0; i < Keys.Length; i++)
        {
            RegistryKey k = Registry.Users.OpenSubKey(Keys[i]);
            if (k == null) continue;
            saved[i] = k.GetValueNames().ToDictionary(n => n, n => k.GetValue(n));
            k.Close();
        }
        // Factory map settings are written to the registry so every test starts from the same
        // stored values; the settings test later reads its changes back from there.
        BackInfoShpApp.ValoresFabrica();
        BackInfoShpApp.SaveToRegistry();
        jobs = Path.Combine(Ui.AppDir, "jobs" + id);
        // The dialog's maps sit in a files subfolder, so that is the folder created here. Dispose
        // deletes its parent, the folder named with id.
        maps = Path.Combine(Ui.AppDir, "maps" + id, "files");
        usb = Path.Combine(Path.GetTempPath(), "usb" + id);
        Directory.CreateDirectory(jobs);
        Directory.CreateDirectory(maps);
        Directory.CreateDirectory(usb);
    }

    public void Dispose()
    {
        foreach (string dir in new[] { jobs, Path.GetDirectoryName(maps), usb })
            Directory.Delete(dir, true);
        for (int i = 0; i < Keys.Length; i++)
        {
            // The key is removed whole, with no error if it is absent, and then rebuilt from the
            // snapshot, so values the test added do not survive.
            Registry.Users.DeleteSubKeyTree(Keys[i], false);
            if (saved[i] == null) continue;
            RegistryKey k = Registry.Users.CreateSubKey(Keys[i]);
            foreach (var v in saved[i]) k.SetValue(v.Key, v.Value);
            k.Close();
        }
        if (newParent) Registry.Users.DeleteSubKeyTree("Software\\quataTro", false);
        // The static settings are also reset in memory, so the next test does not inherit values
        // this one set.
        BackInfoSect.ValoresFabrica();
        BackInfoShpApp.ValoresFabrica();
    }

    GestionWorksSectEx NewDialog()
    {
        GestionWorksSectEx dialog = new GestionWorksSectEx("jobs" + id, "maps" + id, false);
        // This is set once the dialog exists, so the import and export keys see the temporary USB
        // folder.
        BackInfoSect.DriveUSB = usb;
        return dialog;
    }

    class Step { public Type Form; public Action<Form> Act; }

    /// <summary>
    /// Run calls Act only on a form whose exact type is T, so the cast holds; a form of a derived
    /// type would never match.
    /// </summary>
    static Step On<T>(Action<T> act) where T : Form { return new Step { Form = typeof(T), Act = f => act((T)f) }; }

    /// <summary>
    /// Calls the dialog's private handler by name with a null sender and null arguments.
    /// </summary>
    static Step Key(string handler) { return On<GestionWorksSectEx>(d => Ui.Call(d, handler, null, null)); }

    static Step Select(string list, string item)
    {
        // First throws when no item has that text.
        return On<GestionWorksSectEx>(d => Ui.Get<ListView>(d, list).Items.Cast<ListViewItem>().First(i => i.Text == item).Selected = true);
    }

    static Step Answer(string button) { return On<CMensajeOK>(m => ((Button)m.Controls[button]).PerformClick()); }

    static Step Type(string text) { return On<CCargarText>(t => { t.TextIn.Text = text; ((Button)t.Controls["buttonOK"]).PerformClick(); }); }

    /// <summary>Shows the dialog modally; on each tick the next step acts on the newest open form when
    /// it is of the step's type (posted, so a step that opens a dialog returns at once). Once the steps
    /// are done the dialog is closed, unless it closed itself. Returns the texts of the messages shown.</summary>
    static List<string> Run(GestionWorksSectEx dialog, params Step[] steps)
    {
        List<string> shown = new List<string>();
        HashSet<Form> seen = new HashSet<Form>();
        Queue<Step> queue = new Queue<Step>(steps);
        // A Windows Forms timer ticks on the UI thread through the message loop, so it keeps
        // firing while ShowDialog and any nested modal form are open.
        Timer timer = new Timer { Interval = 50 };
        int ticks = 0;
        timer.Tick += (s, e) =>
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            // A message box stays on top for several ticks, and seen keeps its text from being
            // recorded more than once.
            if (top is CMensajeOK && seen.Add(top)) shown.Add(top.Controls["labelText"].Text);
            // 400 ticks of 50 ms cap a run at about 20 s. The normal end is an empty queue with
            // the dialog back on top.
            if (++ticks > 400 || (queue.Count == 0 && top == dialog))
            {
                timer.Stop();
                // Forms are closed newest first, so nested modal forms unwind before the dialog
                // does.
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close();
            }
            else if (queue.Count > 0 && top != null && top.GetType() == queue.Peek().Form)
            {
                // Only the step at the head of the queue runs, and only when its form type is on
                // top, so the steps act strictly in order.
                top.BeginInvoke(queue.Dequeue().Act, top);
            }
        };
        timer.Start();
        dialog.ShowDialog();
        timer.Stop();
        timer.Dispose();
        // Fails the test when the cap ended the run before every step found its form.
        Assert.Empty(queue);
        return shown;
    }

    static string Text(int id) { return GetStringIdioma.GetString(BackInfoSect.Idioma, id); }

    /// <summary>A job's map as MapJob saves it: header and the points of one polygon, and its point count.</summary>
    void WriteJob(string name)
    {
        Directory.CreateDirectory(Obras);
        using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(Obras, name + ".mbr"))))
        {
            // The file starts with 100 zero bytes of header, then three x, y pairs; the reset test
            // expects it cut back to those 100 bytes.
            w.Write(new byte[100]);
            foreach (double v in new double[] { 0, 0, 10, 0, 10, 10 }) w.Write(v);
        }
        // The point count, 3, is stored as a 4-byte int; a reset leaves this file empty.
        File.WriteAllBytes(Path.Combine(Obras, name + ".mbr2"), BitConverter.GetBytes(3));
    }

    SeriInfo Totals(float hectareas, float tiempo)
    {
        SeriInfo info = new SeriInfo(jobs + "/");
        info.MainInfoRenlarel.LoteMap.Hectareas = hectareas;
        info.MainInfoRenlarel.LoteMap.Tiempo = tiempo;
        return info;
    }

    /// <summary>
    /// Ordinal order puts upper case before lower case, so otro.PunPag ('P' is 0x50) sorts before
    /// otro.dbf ('d' is 0x64).
    /// </summary>
    string[] Files(string dir) { return Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray(); }

    [Fact]
    public void NewJobNameComesBackAsNewAndAnExistingOneIsRefused()
    {
        WriteJob("lote");
        GestionWorksSectEx dialog = NewDialog();
        // Each new-job attempt first shows message 29. The name lote already exists, so message 32
        // follows, and the second attempt with nuevo sets the result.
        List<string> shown = Run(dialog,
            Key("OnNewJobClick"), Answer("buttonOK"), Type("lote"), Answer("buttonOK"),
            Key("OnNewJobClick"), Answer("buttonOK"), Type("nuevo"));
        Assert.Equal(new[] { Text(29), Text(32), Text(29) }, shown);
        Assert.Equal(GestionMapStates.New, dialog.ResuKeyGestionJob);
        Assert.Equal("nuevo", dialog.ResuItemSelectedJob);
    }

    [Fact]
    public void OpeningAListedJobReturnsOpenAndShowsItsAreaAndTime()
    {
        WriteJob("lote");
        // Saving totals under the job's name gives the dialog an area and a time to show.
        Totals(12.5f, 2.5f).Save("lote");
        GestionWorksSectEx dialog = NewDialog();
        Run(dialog, Select("listViewJob", "lote"), Key("OnOpenJob"), Answer("buttonOK"), Answer("buttonOK"));
        Assert.Equal(GestionMapStates.Open, dialog.ResuKeyGestionJob);
        Assert.Equal("lote", dialog.ResuItemSelectedJob);
        // 12.5 shows with two decimals, and 2.5 hours shows as 2:30, since half an hour is 30
        // minutes.
        Assert.Equal("12.50", Ui.Get<_TeclaFP_B_V1.TeclaFPB>(dialog, "txtHecmm").UDato);
        Assert.Equal("2:30", Ui.Get<_TeclaFP_B_V1.TeclaFPB>(dialog, "txtTime").UDato);
    }

    [Fact]
    public void GuideTypeChosenForASelectedJobIsSavedInItsMap()
    {
        WriteJob("lote");
        // Checking the radio button is the whole action; no further key is pressed before the map
        // file is read.
        Run(NewDialog(), Select("listViewJob", "lote"), On<GestionWorksSectEx>(d => Ui.Get<RadioButton>(d, "rbGuiaSem4").Checked = true));
        using (BinaryReader r = new BinaryReader(File.OpenRead(Path.Combine(Obras, "lote.mbr"))))
        {
            // The first int is skipped. The guide type is the second int, which was zero in the
            // header as written.
            r.ReadInt32();
            Assert.Equal((int)TypeCuves.ParallelLine, r.ReadInt32());
        }
    }

    [Fact]
    public void RenameMovesEveryFileOfTheJob()
    {
        WriteJob("lote");
        File.WriteAllText(Path.Combine(jobs, "lote.dbf"), "");
        File.WriteAllText(Path.Combine(jobs, "lote.PunPag"), "");
        GestionWorksSectEx dialog = NewDialog();
        Run(dialog, Select("listViewJob", "lote"), Key("OnEnterRenameJob"), Answer("buttonOK"), Type("otro"));
        Assert.Equal(new[] { "otro.PunPag", "otro.dbf" }, Files(jobs));
        Assert.Equal(new[] { "otro.mbr", "otro.mbr2" }, Files(Obras));
        Assert.Equal("otro", dialog.ResuItemSelectedJob);
    }

    [Fact]
    public void DeleteRemovesTheJobsFilesAndDeleteAllEveryJob()
    {
        WriteJob("lote");
        WriteJob("otro");
        Totals(1, 1).Save("otro");
        GestionWorksSectEx dialog = NewDialog();
        Run(dialog, Select("listViewJob", "lote"), Key("OnEnterDeleteAppl"), Answer("buttonOK"));
        Assert.Equal(new[] { "otro.mbr", "otro.mbr2" }, Files(Obras));
        Assert.Equal(new[] { "otro" }, dialog.listViewJob.Items.Cast<ListViewItem>().Select(i => i.Text));
        // A fresh dialog runs the clean-all key, which leaves no file at any depth under the jobs
        // folder, the Obras maps and the saved totals included.
        Run(dialog = NewDialog(), Key("OnEnterCleanAll"), Answer("buttonOK"));
        Assert.Empty(Directory.GetFiles(jobs, "*", SearchOption.AllDirectories));
        Assert.Empty(dialog.listViewJob.Items);
    }

    [Fact]
    public void ResetClearsTheJobsMapAndTotals()
    {
        WriteJob("lote");
        Totals(12.5f, 2.5f).Save("lote");
        Run(NewDialog(), Select("listViewJob", "lote"), Key("OnCleanJobClick"), Answer("buttonOK"), Answer("buttonOK"));
        Assert.Equal(100, new FileInfo(Path.Combine(Obras, "lote.mbr")).Length);
        Assert.Equal(0, new FileInfo(Path.Combine(Obras, "lote.mbr2")).Length);
        // Non-zero values are set first, so the zeros read back can only come from the file.
        SeriInfo back = Totals(1, 1);
        back.GetFromFile("lote");
        Assert.Equal(0f, back.MainInfoRenlarel.LoteMap.Hectareas);
        Assert.Equal(0f, back.MainInfoRenlarel.LoteMap.Tiempo);
    }

    /// <summary>A map of two squares with doses in column 1, as ShpApp reads it, and its list file.</summary>
    void WriteMap(string dir, string name)
    {
        // Borrows the private WriteMap of ShpAppTests to build a two-polygon map in that helper's
        // own folder, then copies the files out before the helper is disposed.
        using (ShpAppTests shp = new ShpAppTests())
        {
            // A square 0.001 degree on a side, closed on its first point; b is the same square
            // shifted 0.001 degree east, so the two share an edge.
            CPointD[] a = { new CPointD(2, 41), new CPointD(2, 41.001), new CPointD(2.001, 41.001), new CPointD(2.001, 41), new CPointD(2, 41) };
            CPointD[] b = a.Select(p => new CPointD(p.X + 0.001, p.Y)).ToArray();
            Ui.Call(shp, "WriteMap", name, new List<CPointD[]> { a, b }, new[] { 10f, 20f });
            foreach (string f in Directory.GetFiles(Path.Combine(Ui.Get<string>(shp, "dir"), "files")))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
        }
        // The picker step clicks a button whose text is the name of this empty list file.
        File.WriteAllText(Path.Combine(dir, name + ".MapJobV1"), "");
    }

    [Fact]
    public void ImportCopiesAMapFromTheUsbIntoTheMapFolderAndItOpens()
    {
        WriteMap(usb, "mapa");
        GestionWorksSectEx dialog = NewDialog();
        // Tab 1 holds the maps list, listViewApp. The picker step clicks the list file by its
        // text, then confirms with OK.
        Run(dialog, On<GestionWorksSectEx>(d => Ui.Get<TabControl>(d, "tabControlJob").SelectedIndex = 1), Key("OnImportShp"),
            On<SelectFile>(p => { p.Controls.OfType<Button>().First(b => b.Text == "mapa.MapJobV1").PerformClick(); ((Button)p.Controls["buttonOK"]).PerformClick(); }),
            Select("listViewApp", "mapa"), Key("OnOpenJob"), Answer("buttonOK"));
        Assert.Equal(Files(usb), Files(maps));
        Assert.Equal(GestionMapStates.Open, dialog.ResuKeyGestionApp);
        Assert.Equal("mapa", dialog.ResuItemSelectedApp);
    }

    [Fact]
    public void DoseColumnSetOnAMapIsSavedInItsHeader()
    {
        WriteMap(maps, "mapa");
        GestionWorksSectEx dialog = NewDialog();
        List<string> shown = Run(dialog, On<GestionWorksSectEx>(d => Ui.Get<TabControl>(d, "tabControlJob").SelectedIndex = 1),
            Select("listViewApp", "mapa"), Key("OnEditDosisColumn"),
            On<CEnterValue>(k => { ((Button)k.Controls["key0"]).PerformClick(); ((Button)k.Controls["keyOK"]).PerformClick(); }));
        // key0 then keyOK enters column 0 on the keypad; the header is then read straight from the
        // .shp file.
        CMainFileHeader header = new CMainFileHeader();
        header.GetMainFileHeader(Path.Combine(maps, "mapa.shp"));
        Assert.Equal(0, header.ColDosis);
        Assert.Empty(shown);   // the map loads again with its new column
    }

    [Fact]
    public void DoseAverageOfAMapIsSavedWithItsTotals()
    {
        WriteMap(maps, "mapa");
        Run(NewDialog(), On<GestionWorksSectEx>(d => Ui.Get<TabControl>(d, "tabControlJob").SelectedIndex = 1),
            Select("listViewApp", "mapa"), Key("OnCalcDosisPromedio"));
        // Reset comes first, so the values come from the saved file and not from what the handler
        // left in memory.
        _ShpApp.ShpApp.InfoMapSave.Reset();
        _ShpApp.ShpApp.InfoMapSave.GetFromFile("mapa");
        Assert.InRange(_ShpApp.ShpApp.InfoMapSave.Info.DosisPromedio, 14.5f, 15.5f);   // two equal squares, doses 10 and 20
        // Each square is about 111 m by 84 m at latitude 41, near 0.93 ha, so the two give about
        // 1.87.
        Assert.InRange(_ShpApp.ShpApp.InfoMapSave.Info.AreaTotal, 1.8f, 1.95f);
    }

    [Fact]
    public void MapSettingsSetInTheirDialogAreKept()
    {
        // keyValue2 opens the keypad, where 7, 0, 0 and OK enter 700; then the OpenGL box is
        // checked and the settings dialog confirmed.
        Run(NewDialog(), Key("OnConfig"),
            On<_ConfShpApp.ConfShpApp>(c => ((Button)c.Controls["keyValue2"]).PerformClick()),
            On<CEnterValue>(k => { foreach (string key in new[] { "key7", "key0", "key0", "keyOK" }) ((Button)k.Controls[key]).PerformClick(); }),
            On<_ConfShpApp.ConfShpApp>(c => { ((CheckBox)c.Controls["checkOpenGl"]).Checked = true; ((Button)c.Controls["buttonOK"]).PerformClick(); }));
        // Factory values are loaded first, so 700 and the OpenGL flag can only come from the
        // registry.
        BackInfoShpApp.ValoresFabrica();
        BackInfoShpApp.GetInfoFromRegistry();
        Assert.Equal(700f, BackInfoShpApp.MaxDistanceToDrawWork);
        Assert.True(BackInfoShpApp.ModeMapWithOpenGl);
    }

    [Fact]
    public void ExportPutsTheJobsPictureAndPointsOnTheUsb()
    {
        WriteJob("lote");
        File.WriteAllText(Path.Combine(jobs, "lote.PunPag"), "p");
        // The info timer's first tick draws the map; the next one (after the second key) takes the picture.
        List<string> shown = Run(NewDialog(), Key("OnTimerInfoNet"), Select("listViewJob", "lote"),
            Key("OnExportUsbAppClick"), Key("OnExportUsbAppClick"), Answer("buttonOK"));
        Assert.Equal(new[] { Text(134) }, shown);
        // The USB folder ends up with just the job's points file and a JPEG picture named after
        // the job.
        Assert.Equal(new[] { "lote.PunPag", "lote.jpg" }, Files(usb));
        // the picture is the screen with the manager on it, not one colour
        var colours = new HashSet<int>();
        using (var picture = new System.Drawing.Bitmap(Path.Combine(usb, "lote.jpg")))
            for (int x = 0; x < picture.Width; x += 16)
                for (int y = 0; y < picture.Height; y += 16)
                    colours.Add(picture.GetPixel(x, y).ToArgb());
        Assert.True(colours.Count > 1);
    }
}
