/*
 * Builds the main window through reflection, calls its private handlers by name and checks the
 * static settings and job state they leave. NewForm creates the object uninitialized, runs only
 * the base Form constructor, sets private fields by name and points every path at a fresh
 * temporary folder that Dispose deletes. Modal boxes are answered by Answer, whose timer ticks
 * inside the modal loop a handler opens, so a call that shows boxes returns once they are
 * answered. JobDialog stands in for the user of the job dialog, and many tests open a job through
 * it first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using _BackInfoSect;
using CMensajesFP;
using Xunit;

// The main window (038): the start behind the licence check, and each screen action on a window
// built without its constructor (InitializeComponent and ApplyConfiguration, as the constructor
// runs them once the licence passes). The settings keys the window reads are put back as they were.
public class MainFormTests : IDisposable
{
    /// <summary>
    /// Reaches private and static members alike; Set adds DeclaredOnly and walks the base types
    /// itself.
    /// </summary>
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    /// <summary>
    /// Disposed with the test, which puts back the settings keys the window reads.
    /// </summary>
    readonly SettingsTests keys = new SettingsTests();
    readonly string dir = Path.Combine(Path.GetTempPath(), "mainform" + Guid.NewGuid().ToString("N"));

    public MainFormTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        keys.Dispose();
        Directory.Delete(dir, true);
    }

    // Answers the message boxes that come up, in order, with the keys given; records their texts.
    class Answer : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        readonly Queue<string> keys;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread from any running message loop, including
        /// the one a modal box runs, which is how a box gets answered while the call that opened it
        /// is still waiting.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 50 };

        /// <summary>
        /// Called with any other visible form just before it is closed, so a test can set that
        /// form's results.
        /// </summary>
        public Action<Form> Dialog;

        public Answer(params string[] names)
        {
            keys = new Queue<string>(names);
            timer.Tick += (s, e) =>
            {
                // One form per tick: the first visible form that is not the main window.
                foreach (Form f in Application.OpenForms)
                {
                    if (!f.Visible || f is MainForm) continue;
                    if (!(f is CMensajeOK)) { if (Dialog != null) Dialog(f); f.Close(); return; }
                    // A CMensajeOK is recorded as title|text, then clicked with the next queued
                    // button name, or buttonOK once the queue is empty.
                    Shown.Add(f.Controls.Find("labelTitle", true)[0].Text + "|" + f.Controls.Find("labelText", true)[0].Text);
                    ((Button)f.Controls.Find(keys.Count > 0 ? keys.Dequeue() : "buttonOK", true)[0]).PerformClick();
                    return;
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Stops the timer so it cannot answer forms a later test opens.
        /// </summary>
        public void Dispose() { timer.Stop(); timer.Dispose(); }
    }

    static string Text(int id) { return _GetStringIdioma.GetStringIdioma.GetString(BackInfoSect.Idioma, id); }

    [Fact]
    public void StartShowsTheLicenceNoticeAndEndsWhenTheUserDeclines()
    {
        // the settings as an earlier start leaves them (the first start also tells of factory values)
        _BackInfoShpApp.BackInfoShpApp.SaveToRegistry();
        // The first box is acknowledged with OK and the second declined with No, after which Main
        // returns and both texts can be checked.
        using (Answer answer = new Answer("buttonOK", "buttonNo"))
        {
            typeof(MainForm).Assembly.GetType("Program").GetMethod("Main", Any).Invoke(null, null);
            Assert.Equal(new[] { Text(389) + "|" + Text(14), Text(389) + "|" + Text(11) }, answer.Shown);
        }
    }

    [Fact]
    public void AnIdTheKeyCheckListsIsNoLicenceInTheFileNorTyped()
    {
        string lic = Path.Combine(Ui.AppDir, "Licencia.lic");
        // With that value as the licence file's content, the check returns false.
        Ui.WithFile("Licencia.lic", "-1679429259", () => Assert.False(MainForm.FileCheckState.pc()));
        var load = new _LicenseLoadSpecial.LicenseLoadSpecial(BackInfoSect.Idioma, lic, "id", 0, Ui.AppDir);
        // The same value typed in and confirmed draws one box, and no licence file is written.
        Get<TextBox>(load, "textCode").Text = "-1679429259";
        using (Answer answer = new Answer())
        {
            Ui.Call(load, "ButtonOK_Click", load, EventArgs.Empty);
            Assert.Equal(new[] { Text(389) + "|" + Text(14) }, answer.Shown);
        }
        Assert.False(File.Exists(lic));
    }

    /// <summary>
    /// GetField on a derived type does not return private fields a base class declares, so each
    /// type up the chain is searched with DeclaredOnly; a name no class declares throws
    /// MissingFieldException.
    /// </summary>
    static void Set(object o, string field, object value)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, Any | BindingFlags.DeclaredOnly);
            if (f != null) { f.SetValue(o, value); return; }
        }
        throw new MissingFieldException(field);
    }

    static T Get<T>(object o, string field) { return Ui.Get<T>(o, field); }

    static List<TypesPoint.CPointF> Flags
    {
        // The flag list is a private static field, read to count and inspect the flags.
        get { return (List<TypesPoint.CPointF>)typeof(_Banderas.Bandera).GetField("lPoints", Any).GetValue(null); }
    }

    // The window as its constructor leaves it once the licence passes (settings read, paths set,
    // the rotating keys filled, InitializeComponent and ApplyConfiguration run), with jobs kept in
    // a folder of the test; a GPS link that delivers and a fix.
    MainForm NewForm()
    {
        // No constructor runs, so no licence check; the base Form constructor is then run on the
        // object so the control state exists before any field is set.
        MainForm f = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
        typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(f, null);
        Set(f, "session", new MainForm.GpsState());
        Set(f, "cameraBar", new CWinceSpecial.CTalkBar());
        Set(f, "messageBox", new Mensaje());
        Set(f, "isAutoRefresh", true);
        Set(f, "serialLineBuffer", string.Empty);
        // Factory settings first, then every path points into the test folder; the run path ends
        // in a slash because names are appended to it directly, as the camera test does.
        BackInfoSect.ValoresFabrica();
        BackInfoSect.PathRunApplication = dir + "/";
        BackInfoSect.PathWorksJob = dir;
        BackInfoSect.PathWorksApp = dir;
        Set(f, "startSound", new _Sound.Sound(dir + "a.wav"));
        Set(f, "alarmSound", new _Sound.Sound(dir + "b.wav"));
        Set(f, "infoFile", new _SeriInfoSect.SeriInfo(dir));
        Ui.Call(f, "InitializeComponent");
        // Two items per rotating key let a key step past its first item and wrap back to it.
        foreach (string key in new[] { "frontKeyPad", "areaTankDisplay", "menuKeyThree", "menuKeyFour" })
            for (int i = 0; i < 2; i++) Get<_TeclaFP.TeclaFP>(f, key).AddItem("t", "d", "u");
        Ui.Call(f, "ApplyConfiguration");
        // Shown so handles exist and child controls can report Visible as true.
        f.Show();
        // A GPS link that delivers, a fix and no job open, the state each test starts from.
        Get<MainForm.GpsState>(f, "session").PortAlive = true;
        _Gps.Gps.IsSignAvailable = true;
        MainForm.AppState.IsJobOpen = false;
        return f;
    }

    // Runs the job dialog from the job key and answers it with the result and the job name. The
    // window's timer, which the job key starts again, is stopped for the test to drive it.
    void JobDialog(MainForm f, _GestionWorksSectEx.GestionMapStates result, string job)
    {
        using (Answer answer = new Answer())
        {
            // Sets the job dialog's result and job name before Answer closes it, so OpenWorkDialog
            // reads them when the dialog returns.
            answer.Dialog = d =>
            {
                var dialog = (_GestionWorksSectEx.GestionWorksSectEx)d;
                dialog.ResuKeyGestionJob = result;
                dialog.ResuItemSelectedJob = job;
            };
            Ui.Call(f, "OpenWorkDialog", f, EventArgs.Empty);
        }
        // The job key starts the refresh timer again; stopping it keeps its ticks from running
        // between test steps.
        Get<Timer>(f, "refreshTimer").Enabled = false;
    }

    [Fact]
    public void NewJobFromTheJobKeyOpensAnEmptyJobUnderTheNameGiven()
    {
        MainForm f = NewForm();
        // A new job opens, takes the given name, sets the GPS reference and writes at least one
        // file whose name contains it.
        JobDialog(f, _GestionWorksSectEx.GestionMapStates.New, "job1");
        Assert.True(MainForm.AppState.IsJobOpen);
        Assert.Equal("job1", BackInfoSect.FileToJob);
        Assert.True(_Gps.Gps.ReferenceActive);
        Assert.NotEmpty(Directory.GetFileSystemEntries(dir, "*job1*", SearchOption.AllDirectories));
        f.Dispose();
    }

    [Fact]
    public void EachNewJobFromThePlayKeyTakesTheNextFreeName()
    {
        MainForm f = NewForm();
        var names = new List<string>();
        byte[] firstMap = null;
        string first = Path.Combine(dir, "Obras", "_Works000.mbr");
        // Two rounds of start, stop and close; each start asks once whether to open a new job.
        for (int i = 0; i < 2; i++)
        {
            using (new Answer("buttonOK"))   // play: "open a new job?" yes
                Ui.Call(f, "OnRefreshTick", f, EventArgs.Empty);
            names.Add(BackInfoSect.FileToJob);
            Ui.Call(f, "OnRefreshTick", f, EventArgs.Empty);   // stop
            Ui.Call(f, "CloseMainSession");   // the job is saved and closed
            if (i == 0) firstMap = File.ReadAllBytes(first);
        }
        // The second job takes the next free number, and the first job's map file is left byte for
        // byte as its close wrote it.
        Assert.Equal(new[] { "_Works000", "_Works001" }, names);
        Assert.Equal(firstMap, File.ReadAllBytes(first));
        f.Dispose();
    }

    [Fact]
    public void OpenJobFromTheJobKeyLoadsItsFiles()
    {
        MainForm f = NewForm();
        JobDialog(f, _GestionWorksSectEx.GestionMapStates.New, "job2");
        _Banderas.Bandera.SumarBandera(new TypesPoint.CPointF(3, 4));
        // A flag saved under job2; opening job3 and then job2 again must bring back exactly that
        // one flag from its file.
        _Banderas.Bandera.SaveToFile1("job2");
        JobDialog(f, _GestionWorksSectEx.GestionMapStates.New, "job3");
        JobDialog(f, _GestionWorksSectEx.GestionMapStates.Open, "job2");
        Assert.True(MainForm.AppState.IsJobOpen);
        Assert.Equal("job2", BackInfoSect.FileToJob);
        Assert.Equal(1, Flags.Count);
        f.Dispose();
    }

    [Fact]
    public void ZoomKeysScaleTheJobMapWithinTheirLimits()
    {
        MainForm f = NewForm();
        // The zoom-out results fit a factor of 1.3 per step, 80 / 1.3 / 1.3 ≈ 47.34, while the
        // second zoom-in stops at 80, short of 65 * 1.3 = 84.5; MapJob.ZoomGeneral follows each
        // change.
        Ui.Call(f, "ZoomIn", f, EventArgs.Empty);
        Assert.Equal(65.0, BackInfoSect.Zoom, 3);
        Assert.Equal(65f, _MapJob.MapJob.ZoomGeneral, 3);
        Ui.Call(f, "ZoomIn", f, EventArgs.Empty);
        Assert.Equal(80.0, BackInfoSect.Zoom, 3);
        Ui.Call(f, "ZoomOut", f, EventArgs.Empty);
        Ui.Call(f, "ZoomOut", f, EventArgs.Empty);
        Assert.Equal(47.34, BackInfoSect.Zoom, 2);
        Assert.Equal(47.34f, _MapJob.MapJob.ZoomGeneral, 2);
        f.Dispose();
    }

    [Fact]
    public void RotatingKeyShowsItsFaceFromTheWindowResourcesAndTheSameFaceBackOnItsFirstItem()
    {
        MainForm f = NewForm();
        _TeclaFP.TeclaFP key = Get<_TeclaFP.TeclaFP>(f, "areaTankDisplay");
        Ui.Call(f, "UpdateDisplays", false);   // the window's timer shows the worked area
        // Cloned so the later comparison is against this drawing and not whatever the key draws
        // next.
        System.Drawing.Bitmap face = (System.Drawing.Bitmap)Get<System.Drawing.Bitmap>(key, "myBitmap").Clone();
        Assert.True(Ui.IsColor(face, 0, 0, System.Drawing.Color.FromArgb(128, 128, 128)));
        for (int i = 0; i < 3; i++) Ui.Call(key, "OnClick", EventArgs.Empty);   // display, next item, first item
        // After the three clicks the key is back on its first item and its face matches the one
        // drawn before.
        Assert.Equal(0, key.ItemIndex);
        Ui.SamePixels(face, Get<System.Drawing.Bitmap>(key, "myBitmap"));
        f.Dispose();
    }

    [Fact]
    public void GpsIconRefersTheApplicationMapToTheGpsAndBack()
    {
        MainForm f = NewForm();
        MainForm.AppState.IsJobOpen = true;
        MainForm.AppState.br = true;
        using (new Answer())
        {
            // Each toggle flips whether the application map is referred to the GPS, and a
            // background redraw is left pending.
            Ui.Call(f, "ToggleReferenceToGps", f, EventArgs.Empty);
            Assert.True(_ShpApp.ShpApp.ToReferenceToGps);
            Ui.Call(f, "ToggleReferenceToGps", f, EventArgs.Empty);
            Assert.False(_ShpApp.ShpApp.ToReferenceToGps);
        }
        Assert.True(MainForm.AppState.RefreshBackgroundPending);
        f.Dispose();
    }

    [Fact]
    public void DoseKeySelectsItsPresetAsTheJobDose()
    {
        MainForm f = NewForm();
        _TeclaSimTxt.TeclaSimTxt two = Get<_TeclaSimTxt.TeclaSimTxt>(f, "dosisKeyTwo");
        two.Tag = "2";   // the key's number (its designer tag is a hidden string)
        BackInfoSect.VariDosisManual2 = 0;
        two.TextKey = "35";
        using (new Answer())
            Ui.Call(f, "OnDosisKeyMouseDown", two, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        Assert.Equal(35f, BackInfoSect.VariDosisManual2);
        Assert.Equal(2, BackInfoSect.VariDosisManualKeySelected);
        Assert.Equal(35f, Get<_SeriInfoSect.SeriInfo>(f, "infoFile").MainInfoRenlarel.LoteMap.DosisManual);
        Assert.True(two.KeyActive);
        Assert.False(Get<_TeclaSimTxt.TeclaSimTxt>(f, "dosisKeyOne").KeyActive);
        f.Dispose();
    }

    [Fact]
    public void ManualSpeedKeysStepTheSpeedTheTimerUses()
    {
        MainForm f = NewForm();
        BackInfoSect.SpeedManualEnableFuntion = true;
        using (new Answer())
            Ui.Call(f, "ToggleSpeedManual", f, EventArgs.Empty);
        Assert.True(BackInfoSect.SpeedManualMode);
        Assert.True(Get<Control>(f, "simpleKeySeventeen").Visible);
        // One step up from the factory value gives 10.5.
        Ui.Call(f, "IncreaseSpeed", f, EventArgs.Empty);
        Assert.Equal(10.5f, BackInfoSect.SpeedManualValue);
        BackInfoSect.SpeedManualValue = 0.3f;
        // At 0.3 a step down leaves the value unchanged.
        Ui.Call(f, "DecreaseSpeed", f, EventArgs.Empty);
        Assert.Equal(0.3f, BackInfoSect.SpeedManualValue);
        Set(f, "lastValue", 100);
        // The timer tick then takes the manual value as the running speed.
        Ui.Call(f, "OnTimerTick", f, EventArgs.Empty);
        Assert.Equal(0.3f, MainForm.RunFlags.Speed);
        f.Dispose();
    }

    [Fact]
    public void ValveKeyAndSectionModeSwitchChangeTheModes()
    {
        MainForm f = NewForm();
        // Written back after the change, since Get returns the field's value and a value type
        // would come back as a copy.
        var sync = Get<_BackInfoSectSyncro400Fi.BackInfoSectSyncro400Fi>(f, "syncInfo");
        sync.ValvuleRegModeWork1 = _SectClassAux.ValvuleRegModeWork.Pit;
        Set(f, "syncInfo", sync);
        // A click turns Pit into Manual and shows the image object ButtonImages.eb() returns; the
        // next click turns it back.
        Ui.Call(f, "OnValveModeClick", f, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        Assert.Equal(_SectClassAux.ValvuleRegModeWork.Manual, Get<_BackInfoSectSyncro400Fi.BackInfoSectSyncro400Fi>(f, "syncInfo").ValvuleRegModeWork1);
        Assert.Same(MainForm.ButtonImages.eb(), Get<PictureBox>(f, "flowPicture").Image);
        Ui.Call(f, "OnValveModeClick", f, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        Assert.Equal(_SectClassAux.ValvuleRegModeWork.Pit, Get<_BackInfoSectSyncro400Fi.BackInfoSectSyncro400Fi>(f, "syncInfo").ValvuleRegModeWork1);

        var sections = Get<_ControlCorteSections.ControlCorteSections>(f, "sectionControl");
        _SwicherRs232Com.SwicherRs232Com.Status.ModeSect = true;
        // The switcher status decides the section mode: ModeSect true gives Virtual, false gives
        // Manual.
        Ui.Call(f, "OnSwitcherChangeModeSection", f, EventArgs.Empty);
        Assert.Equal(_SectClassAux.SectionsModeWork.Virtual, sections.UModeWork);
        _SwicherRs232Com.SwicherRs232Com.Status.ModeSect = false;
        Ui.Call(f, "OnSwitcherChangeModeSection", f, EventArgs.Empty);
        Assert.Equal(_SectClassAux.SectionsModeWork.Manual, sections.UModeWork);
        f.Dispose();
    }

    [Fact]
    public void FlagKeyPlacesAFlagAtThePositionAndSavesIt()
    {
        MainForm f = NewForm();
        JobDialog(f, _GestionWorksSectEx.GestionMapStates.New, "job4");
        MainForm.MessageCodes.Position = new TypesPoint.CPointF(12, -7);
        using (new Answer())
            Ui.Call(f, "SaveFlagAndFile", f, EventArgs.Empty);
        // The flag is placed at the position and saved with job4: after the list is cleared,
        // loading job4 brings back X = 12.
        Assert.Equal(1, Flags.Count);
        _Banderas.Bandera.ClearListBanderas();
        _Banderas.Bandera.LoadFromFile1("job4");
        Assert.Equal(12f, Flags[0].X);
        f.Dispose();
    }

    [Fact]
    public void ConfigurationKeySavesTheSettingsAndReadsThemBackAfterTheScreen()
    {
        MainForm f = NewForm();
        BackInfoSect.Zoom = 70;
        using (Answer answer = new Answer())
        {
            answer.Dialog = d => BackInfoSect.Zoom = 0;   // what the screen holds in memory is not kept; the store is
            // The settings are written before the screen opens and read back after it closes, so
            // 70 survives the screen's change and ZoomGeneral follows it.
            Ui.Call(f, "OpenConfiguration", f, EventArgs.Empty);
        }
        Assert.Equal(70.0, BackInfoSect.Zoom, 3);
        Assert.Equal(70f, _MapJob.MapJob.ZoomGeneral, 3);
        f.Dispose();
    }

    [Fact]
    public void CameraKeyOpensTheCameraPanelAndItsKeyClosesIt()
    {
        MainForm f = NewForm();
        // An empty file in the run folder under a name taken from the window's resource lookup,
        // present before the camera key is pressed.
        File.WriteAllText(BackInfoSect.PathRunApplication + MainForm.ResourceLookup.GetString(-2042916622), "");
        Ui.Call(f, "OpenCamera", f, EventArgs.Empty);
        CWinceSpecial.CTalkBar camera = Get<CWinceSpecial.CTalkBar>(f, "cameraBar");
        Assert.True(camera.IsCamaraVisible());
        Assert.True(Get<Panel>(f, "cameraPanel").Visible);
        Ui.Call(f, "CloseCamera", f, EventArgs.Empty);
        Assert.False(camera.IsCamaraVisible());
        Assert.False(Get<Panel>(f, "cameraPanel").Visible);
        f.Dispose();
    }

    [Fact]
    public void GuideKeyTakesPointsAAndBOfTheLine()
    {
        MainForm f = NewForm();
        JobDialog(f, _GestionWorksSectEx.GestionMapStates.New, "job5");
        // Points A and B are taken by two presses of the guide key.
        BackInfoSect.TypeOfGuie = TypesPoint.TypeCuves.CreateAB;
        _Tecla3Seg.Tecla3Seg key = Get<_Tecla3Seg.Tecla3Seg>(f, "guideKey");
        using (new Answer())
        {
            MainForm.MessageCodes.Position = new TypesPoint.CPointF(0, 0);
            // First press at (0, 0) takes point A and shows the curve key.
            Ui.Press(key); Ui.Release(key);
            Assert.True(Get<Control>(f, "guideCurveKey").Visible);
            MainForm.MessageCodes.Position = new TypesPoint.CPointF(0, 100);
            _Curvas.CurvaClass.PointCurrentRelative = MainForm.MessageCodes.Position;
            // Second press at (0, 100), with the curve module's own current point set too, takes
            // point B, hides the curve key and loads the AB line.
            Ui.Press(key); Ui.Release(key);
        }
        Assert.False(Get<Control>(f, "guideCurveKey").Visible);
        Assert.True(_Curvas.CurvaClass.IsLineABLoad());
        f.Dispose();
    }

    [Fact]
    public void TimerTickWithAFixFeedsTheMapLightbarArrowAndSectionBar()
    {
        MainForm f = NewForm();
        // A first fix before the job opens, so the reference the new job sets lies at 34 degrees
        // south, 58 degrees west.
        _Gps.Gps.ProcessMsnRMC("$GPRMC,120000,A,3400.0000,S,05800.0000,W,5.0,0.0,010124,,");
        BackInfoSect.ShpJobToReferenceToGps = false;   // the job map is drawn whole
        JobDialog(f, _GestionWorksSectEx.GestionMapStates.New, "job6");
        _Curvas.CurvaClass.LoadLineABFromTwoPoint(new TypesPoint.CPointF(-5, -500), new TypesPoint.CPointF(-5, 500));
        _Gps.Gps.LoadNewRect(new TypesPoint.CPointF(-5, -500), new TypesPoint.CPointF(-5, 500), 0, 0);
        MainForm.GpsState session = Get<MainForm.GpsState>(f, "session");
        string gga = "$GPGGA,120000,3400.0000,S,05800.0000,W,1,08,0.9,20.0,M,0,M,,";
        session.GgaMessage = gga + "*" + _FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(gga);
        // 0.01 minute south of the reference: 0.01 * 1852 = 18.52 m, so the relative Y drops below
        // -15.
        session.RmcMessage = "$GPRMC,120001,A,3400.0100,S,05800.0000,W,5.0,180.0,010124,,";
        session.RmcReceived = true;
        session.DataReceived = true;
        var sections = Get<_ControlCorteSections.ControlCorteSections>(f, "sectionControl");
        sections.UEnableModulo = true;
        sections.UModeWork = _SectClassAux.SectionsModeWork.Virtual;
        Set(f, "isAutoRefresh", true);
        foreach (string counter in new[] { "lastValue", "mode", "pollInterval", "failCount", "columnIndex", "lengthValue", "offsetValue", "stepIndex", "sampleIndex", "minValue", "retryCount" })
            Set(f, counter, 10000);
        _MapJob.MapJob.NewDataWasAdded = true;
        // Run under a culture that writes decimals with a comma.
        Ui.OnCommaDecimals(() =>
        {
            using (new Answer())
                Ui.Call(f, "OnTimerTick", f, EventArgs.Empty);
            Assert.True(MainForm.MessageCodes.Position.Y < -15);
            Assert.Equal(MainForm.MessageCodes.Position.Y, _MapJob.MapJob.PointCurrentRelative.Y);
            // The distance reaches the light bar as its absolute value and the arrow as text with
            // one decimal and an m.
            Assert.NotEqual(0.0, _Gps.Gps.DistanciaBar);
            Assert.Equal(Math.Abs(_Gps.Gps.DistanciaBar), Get<double>(Get<ControlBarLight.ControlBarLight>(f, "controlBar"), "distancia"), 3);
            Assert.Equal(_Gps.Gps.DistanciaBar.ToString("0.0") + "m", Get<FlechaGuiasFP.FlechaFP1>(f, "arrowGuide").TextCentro);
            Assert.Equal(_MapJob.MapJob.GetSectionsBitsActive(), MainForm.AppState.SectionsBits);
            // the work log row keeps its six columns on a comma-decimal system
            string[] log = File.ReadAllLines(Path.Combine(dir, "job6.csv"));
            Assert.Equal(6, log[log.Length - 1].Split(',').Length);
        });
        f.Dispose();
    }
}
