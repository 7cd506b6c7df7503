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

        public Answer(params string[] names)
        {
            keys = new Queue<string>(names);
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!(f is CMensajeOK) || !f.Visible) continue;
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
}
#endif
