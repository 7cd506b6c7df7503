#if MAINFORM_IN_BUILD // 038 joins the build once 001's dialogs, 029 and the configuration screen land
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using _BackInfoSect;
using CMensajesFP;
using Microsoft.Win32;
using Xunit;

// The main window (038): the start behind the licence check, and each screen action on a window
// built without its constructor (InitializeComponent and ApplyConfiguration, as the constructor
// runs them once the licence passes). The settings keys the window reads are put back as they were.
public class MainFormTests : IDisposable
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    static readonly string[] Keys = { "Software\\quataTro\\BackInfoSect", "Software\\quataTro\\BackInfoShpApp", "SOFTWARE\\ZenraRex\\100Facura" };
    readonly Dictionary<string, Dictionary<string, object>> saved = new Dictionary<string, Dictionary<string, object>>();
    readonly string dir = Path.Combine(Path.GetTempPath(), "mainform" + Guid.NewGuid().ToString("N"));

    public MainFormTests()
    {
        foreach (string key in Keys)
        {
            RegistryKey k = Registry.Users.OpenSubKey(key);
            if (k == null) { saved[key] = null; continue; }
            saved[key] = new Dictionary<string, object>();
            foreach (string name in k.GetValueNames()) saved[key][name] = k.GetValue(name);
            k.Close();
        }
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        foreach (var key in saved)
        {
            Registry.Users.DeleteSubKeyTree(key.Key, false);
            if (key.Value == null) continue;
            RegistryKey k = Registry.Users.CreateSubKey(key.Key);
            foreach (var v in key.Value) k.SetValue(v.Key, v.Value);
            k.Close();
        }
        BackInfoSect.ValoresFabrica();
        Directory.Delete(dir, true);
    }

    // Answers the message boxes that come up, in order, with the keys given; records their texts.
    class Answer : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        readonly Queue<string> keys;
        readonly Timer timer = new Timer { Interval = 50 };

        public Action<Form> Dialog;

        public Answer(params string[] names)
        {
            keys = new Queue<string>(names);
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!f.Visible || f is MainForm) continue;
                    if (!(f is CMensajeOK)) { if (Dialog != null) Dialog(f); f.Close(); return; }
                    Shown.Add(f.Controls.Find("labelTitle", true)[0].Text + "|" + f.Controls.Find("labelText", true)[0].Text);
                    ((Button)f.Controls.Find(keys.Count > 0 ? keys.Dequeue() : "buttonOK", true)[0]).PerformClick();
                    return;
                }
            };
            timer.Start();
        }

        public void Dispose() { timer.Stop(); timer.Dispose(); }
    }

    static string Text(int id) { return _GetStringIdioma.GetStringIdioma.GetString(BackInfoSect.Idioma, id); }

    [Fact]
    public void StartShowsTheLicenceNoticeAndEndsWhenTheUserDeclines()
    {
        using (Answer answer = new Answer("buttonOK", "buttonNo"))
        {
            typeof(MainForm).Assembly.GetType("Program").GetMethod("Main", Any).Invoke(null, null);
            Assert.Equal(new[] { Text(389) + "|" + Text(14), Text(389) + "|" + Text(11) }, answer.Shown);
        }
        Assert.Empty(Application.OpenForms);
    }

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

    // The window as its constructor leaves it once the licence passes (settings read, paths set,
    // the rotating keys filled, InitializeComponent and ApplyConfiguration run), with jobs kept in
    // a folder of the test; a GPS link that delivers and a fix.
    MainForm NewForm()
    {
        MainForm f = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
        typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(f, null);
        Set(f, "session", new MainForm.GpsState());
        Set(f, "cameraBar", new CWinceSpecial.CTalkBar());
        Set(f, "messageBox", new Mensaje());
        Set(f, "isAutoRefresh", true);
        Set(f, "serialLineBuffer", string.Empty);
        BackInfoSect.GetInfoFromRegistry();
        BackInfoSect.PathRunApplication = dir;
        BackInfoSect.PathWorksJob = dir;
        BackInfoSect.PathWorksApp = dir;
        Set(f, "startSound", new _Sound.Sound(dir + "a.wav"));
        Set(f, "alarmSound", new _Sound.Sound(dir + "b.wav"));
        Set(f, "infoFile", new _SeriInfoSect.SeriInfo(dir));
        Ui.Call(f, "InitializeComponent");
        foreach (string key in new[] { "frontKeyPad", "areaTankDisplay", "menuKeyThree", "menuKeyFour" })
            for (int i = 0; i < 2; i++) Get<_TeclaFP.TeclaFP>(f, key).AddItem("t", "d", "u");
        Ui.Call(f, "ApplyConfiguration");
        Get<MainForm.GpsState>(f, "session").PortAlive = true;
        _Gps.Gps.IsSignAvailable = true;
        MainForm.AppState.IsJobOpen = false;
        return f;
    }

    // Runs the job dialog from the job key and answers it with the result and the job name.
    static void JobDialog(MainForm f, _GestionWorksSectEx.GestionMapStates result, string job)
    {
        using (Answer answer = new Answer())
        {
            answer.Dialog = d =>
            {
                var dialog = (_GestionWorksSectEx.GestionWorksSectEx)d;
                dialog.ResuKeyGestionJob = result;
                dialog.ResuItemSelectedJob = job;
            };
            Ui.Call(f, "OpenWorkDialog", f, EventArgs.Empty);
        }
    }

    [Fact]
    public void NewJobFromTheJobKeyOpensAnEmptyJobUnderTheNameGiven()
    {
        MainForm f = NewForm();
        JobDialog(f, _GestionWorksSectEx.GestionMapStates.New, "job1");
        Assert.True(MainForm.AppState.IsJobOpen);
        Assert.Equal("job1", BackInfoSect.FileToJob);
        Assert.True(_Gps.Gps.ReferenceActive);
        Assert.NotEmpty(Directory.GetFileSystemEntries(dir, "*job1*", SearchOption.AllDirectories));
        f.Dispose();
    }
}
#endif
