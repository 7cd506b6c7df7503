/*
 * Exercises the section module's settings form by calling its private key handlers through Ui and
 * answering the dialogs they open with a queued Clicks script. An edit is checked first in the
 * form's working image (RegFram), then in the registry through a freshly loaded
 * BackInfoSectSyncro400Fi, and then in the byte image GetArrayOfStruct builds for a firmware
 * version. The last test makes a pseudo-terminal the module port, collects every frame the form
 * writes on a background thread, and answers the version query only when asked, to see which image
 * is sent and which test frame follows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using _BackInfoSect;
using _BackInfoSectSyncro100Fi;
using _BackInfoSectSyncro260Fi;
using _BackInfoSectSyncro400Fi;
using _FuncionesRS232;
using _SectClassAux;
using _SectConfModule;
using Xunit;

// The section module's settings dialog (001) through its own keys, with the dialogs it opens. The
// settings live in the registry: each test starts from factory values and puts back what was there.
[Collection("SerialModules")]
public class SectConfModuleTests : IDisposable
{
    // Keeps the settings keys as they were and puts them back after.
    readonly SettingsTests keys = new SettingsTests();

    /// <summary>
    /// The keys field, initialised before this body runs, has already kept the old values; false
    /// lets the delete pass when a key is absent.
    /// </summary>
    public SectConfModuleTests()
    {
        foreach (string k in new[] { @"Software\quataTro\BackInfoSect", @"SOFTWARE\ZenraRex\100Facura" })
            Registry.Users.DeleteSubKeyTree(k, false);
    }

    /// <summary>
    /// Puts the registry keys back as they were before the test.
    /// </summary>
    public void Dispose() { keys.Dispose(); }

    // Clicks the keys of the modal dialogs as they come up, one a timer tick. A step names the
    // dialog and picks its key (null: not yet). Dialogs still up after ~20 s are closed.
    sealed class Clicks : IDisposable
    {
        /// <summary>
        /// Each step maps the front form to the button to click, or to null while that form is not
        /// the expected one; steps run strictly in order.
        /// </summary>
        readonly Queue<Func<Form, Button>> steps = new Queue<Func<Form, Button>>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        int ticks;

        public Clicks()
        {
            timer.Tick += (s, e) =>
            {
                // The last visible open form is taken as the one in front.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible);
                if (f == null) return;
                if (++ticks > 400) { f.Close(); return; }
                // A step is dequeued only once it yields a button, so a step can wait on a
                // condition by returning null.
                Button key = steps.Count > 0 ? steps.Peek()(f) : null;
                if (key == null) return;
                steps.Dequeue();
                // After the tick: a key that opens a dialog would hold the timer in its modal loop.
                f.BeginInvoke((Action)key.PerformClick);
            };
            timer.Start();
        }

        /// <summary>
        /// Clicks only when the front form is a T; any other form makes the step wait.
        /// </summary>
        public Clicks Then<T>(Func<T, Button> key) where T : Form
        {
            steps.Enqueue(f => f is T ? key((T)f) : null);
            return this;
        }

        /// <summary>
        /// Index counts Buttons among the form's top-level controls in collection order, not by
        /// position on screen.
        /// </summary>
        public Clicks Then<T>(int index) where T : Form
        {
            return Then<T>(f => f.Controls.OfType<Button>().ElementAt(index));
        }

        public Clicks Keypad(params string[] keys)
        {
            foreach (string k in keys)
                Then<CMensajesFP.CEnterValue>(f => (Button)f.Controls.Find(k == "." ? "key" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator : "key" + k, false)[0]);
            return this;
        }

        public int Left { get { return steps.Count; } }

        public void Dispose() { timer.Dispose(); }
    }

    /// <summary>
    /// RegFram is the form's working copy of the settings, edited before any save.
    /// </summary>
    static BackInfoSectSyncro400Fi Image(SectConfModule form) { return Ui.Get<BackInfoSectSyncro400Fi>(form, "RegFram"); }

    /// <summary>
    /// Reads a fresh image from the registry, showing what the form has written so far.
    /// </summary>
    static BackInfoSectSyncro400Fi Saved()
    {
        BackInfoSectSyncro400Fi r = new BackInfoSectSyncro400Fi();
        r.GetInfoFromRegistry();
        return r;
    }

    static void Key(SectConfModule form, string handler)
    {
        Ui.Call(form, handler, form, EventArgs.Empty);
    }

    [Fact]
    public void EditedNumbersReachTheImageWithTheirScale_SaveAndCloseWritesTheChosenFirmwaresImage()
    {
        SectConfModule form = new SectConfModule(BackInfoSect.FirmwareModulePulve.Version400);
        // The three handlers open their keypads one after another, so the entries go to them in
        // order: 1.25, 2.5 and 0.7.
        using (Clicks c = new Clicks().Keypad("1", ".", "2", "5", "OK").Keypad("2", ".", "5", "OK").Keypad("0", ".", "7", "OK"))
        {
            Key(form, "TeclaConfCoefPropor");
            Key(form, "TeclaConfModoControl");
            Key(form, "TeclaConfCortesPosComp");
            Assert.Equal(0, c.Left);
        }
        // The image holds scaled integers: 1.25 becomes 125 and 2.5 becomes 25, while 0.7 becomes
        // 28.
        Assert.Equal(125, Image(form).PitKPropor);
        Assert.Equal(25, Image(form).iChangeModeSpeed);
        Assert.Equal(28, Image(form).cTimeSectionToChange);
        // Edits stay in the working image; the registry changes only when the exit key saves.
        Assert.NotEqual(125, Saved().PitKPropor);

        Key(form, "TeclaConfModuloSalir");
        Assert.Equal(125, Saved().PitKPropor);
        // GetArrayOfStruct marshals the struct of the chosen firmware into bytes, so its length is
        // Marshal.SizeOf and a field can be read at Marshal.OffsetOf, in the machine's byte order.
        byte[] image = form.GetArrayOfStruct();
        Assert.Equal(Marshal.SizeOf(typeof(BackInfoSectSyncro400Fi)), image.Length);
        Assert.Equal(125, BitConverter.ToUInt16(image, (int)Marshal.OffsetOf(typeof(BackInfoSectSyncro400Fi), "PitKPropor")));
        Assert.Equal(25, BitConverter.ToUInt16(image, (int)Marshal.OffsetOf(typeof(BackInfoSectSyncro400Fi), "iChangeModeSpeed")));

        // A module with firmware 100 gets its own, shorter image of the same settings.
        image = new SectConfModule(BackInfoSect.FirmwareModulePulve.Version100).GetArrayOfStruct();
        Assert.Equal(Marshal.SizeOf(typeof(BackInfoSectSyncro100Fi)), image.Length);
        Assert.Equal(125, BitConverter.ToUInt16(image, (int)Marshal.OffsetOf(typeof(BackInfoSectSyncro100Fi), "PitKPropor")));
    }

    [Fact]
    public void ToggleKeyFlipsItsModesJobBitAndLabel_GeneralCutKeyCyclesThreeModesSavingEach()
    {
        SectConfModule form = new SectConfModule(BackInfoSect.FirmwareModulePulve.Version400);
        _TeclaConfIbTdLight.TeclaConfIbTdLight key = Ui.Get<_TeclaConfIbTdLight.TeclaConfIbTdLight>(form, "TeclaConfVerEnBase");
        byte before = Image(form).ModesJob;
        Key(form, "TeclaConfEnBase");
        // The key flips bit 4 (0x10), and the label it shows depends on that bit's old value.
        Assert.Equal(before ^ 0x10, Image(form).ModesJob);
        Assert.Equal(Ui.Get<string>(form, CFuncionesRS232.IsBitSet(before, 4) ? "Mensaje4" : "Mensaje3"), key.Dato);
        Key(form, "TeclaConfEnBase");
        Assert.Equal(before, Image(form).ModesJob);

        // Each press moves to the next mode and saves it, so reading the registry after each press
        // shows the order of the three modes.
        List<CorteGeneralModeWork> seen = new List<CorteGeneralModeWork>();
        for (int i = 0; i < 3; i++)
        {
            Key(form, "TeclaManualAuto");
            seen.Add(Saved().CorteGeneralModeWork1);
        }
        Assert.Equal(new[] { CorteGeneralModeWork.WithPlay, CorteGeneralModeWork.WithPlayEnable, CorteGeneralModeWork.NoUse }, seen.ToArray());
    }

    [Fact]
    public void PositionsAndInversionDialogsGiveBackWhatWasSet()
    {
        SectConfModule form = new SectConfModule(BackInfoSect.FirmwareModulePulve.Version400);
        // Button 2 opens the keypad where 9 is typed and button 16 is the last step; only the
        // second position changes.
        using (Clicks c = new Clicks().Then<_SectValvulesRef.SectValvulesRef>(2).Keypad("9", "OK").Then<_SectValvulesRef.SectValvulesRef>(16))
        {
            // This handler takes MouseEventArgs, so a left click at (5, 5) is passed.
            Ui.Call(form, "TeclaConfPoscompChange", form, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Equal(0, c.Left);
        }
        Assert.Equal(new byte[] { 1, 9, 3 }, new[] { Saved().NewPositionSections1, Saved().NewPositionSections2, Saved().NewPositionSections3 });

        bool regulator = CFuncionesRS232.IsBitSet(Image(form).ModesJob, 0);
        // As the asserts show, clicks 0 and 15 set bits 0 and 15 of InvertSect (0x8001) and click
        // 16 flips bit 0 of ModesJob; 17 is the last step.
        using (Clicks c = new Clicks().Then<_SelectInvertionSect.SelectInvertionSect>(0).Then<_SelectInvertionSect.SelectInvertionSect>(15)
            .Then<_SelectInvertionSect.SelectInvertionSect>(16).Then<_SelectInvertionSect.SelectInvertionSect>(17))
        {
            Key(form, "TeclaConfInvertirSections");
            Assert.Equal(0, c.Left);
        }
        Assert.Equal(0x8001, Image(form).InvertSect);
        Assert.Equal(!regulator, CFuncionesRS232.IsBitSet(Image(form).ModesJob, 0));
    }

    [Fact]
    public void ModuleKeySendsTheImageOfTheVersionFoundOrPickedThenRunsTheTest()
    {
        using (var pty = new SectionModulesTests.Pty())
        {
            // The port is saved to the registry before the form sends, so the form writes to the
            // pseudo-terminal.
            BackInfoSect.GetInfoFromRegistry();
            BackInfoSect.PortModuleNumber = pty.PortName;
            BackInfoSect.SaveToRegistry();
            List<string> sent = new List<string>();
            // Read by the reader thread; false keeps the module silent for the first part.
            bool answer = false;
            new Thread(() =>
            {
                // Read through a second stream: Mono's FileStream writes back what it has read
                // when it is written to.
                FileStream input = new FileStream(pty.Device.SafeFileHandle, FileAccess.Read, 1);
                StringBuilder sb = new StringBuilder();
                try
                {
                    // Bytes are collected until the text "<LF>" closes a frame; the markers are
                    // literal text, not control bytes.
                    for (int b; (b = input.ReadByte()) >= 0; )
                    {
                        sb.Append((char)b);
                        if (!sb.ToString().EndsWith("<LF>")) continue;
                        lock (sent) sent.Add(sb.ToString());
                        // Version code 455 (0x01C7), the rest of the Version image zero.
                        if (answer && sb.ToString().Contains(",VER,")) pty.Send("$ARD,VER,S,C701" + new string('0', 24) + ",");
                        sb.Length = 0;
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            // Newest sent frame of a code, read under the lock because the reader thread keeps
            // adding frames.
            Func<string, string> last = code => { lock (sent) return sent.LastOrDefault(s => s.StartsWith("$PC_ARD," + code + ",")); };
            // The expected EEW frame up to <CR>: length, then the image in uppercase hex with no
            // separators; the checksum and <LF> follow it.
            Func<byte[], string> frame = image => "$PC_ARD,EEW," + image.Length + "," + BitConverter.ToString(image).Replace("-", "") + ",<CR>";

            // The module does not answer: the user picks firmware 260, and its image is sent.
            SectConfModule form = new SectConfModule(BackInfoSect.FirmwareModulePulve.Version400);
            using (Clicks c = new Clicks().Then<_SelectVersionModule.SelectVersionModule>(1)
                .Then<_SectTestRegulator.SectTestRegulator>(f => last("RTS") != null ? Ui.Get<Button>(f, "keySalir") : null))
            {
                Key(form, "TeclaConfModuloMode");
                Assert.Equal(0, c.Left);
            }
            Assert.Equal(BackInfoSect.FirmwareModulePulve.Version260, Ui.Get<BackInfoSect.FirmwareModulePulve>(form, "ModuleVersionDetect"));
            // The form asks for the version three times before the selection dialog is answered.
            Assert.Equal(3, sent.Count(s => s.StartsWith("$PC_ARD,VER,<CR>")));
            Assert.StartsWith(frame(form.GetArrayOfStruct()), last("EEW"));
            Assert.Equal(Marshal.SizeOf(typeof(BackInfoSectSyncro260Fi)), form.GetArrayOfStruct().Length);

            // It answers 455: the firmware 400 image goes out, then the test runs on the saved
            // speed, rate and power, regulating (flags: play and automatic).
            answer = true;
            // Cleared under the lock so the reader thread never adds while the list changes.
            lock (sent) sent.Clear();
            using (Clicks c = new Clicks().Then<_SectTestRegulator.SectTestRegulator>(f => last("RTS") != null ? Ui.Get<Button>(f, "keySalir") : null))
            {
                Key(form, "TeclaConfModuloMode");
                Assert.Equal(0, c.Left);
            }
            Assert.Equal(BackInfoSect.FirmwareModulePulve.Version400, Ui.Get<BackInfoSect.FirmwareModulePulve>(form, "ModuleVersionDetect"));
            byte[] image = form.GetArrayOfStruct();
            Assert.Equal(Marshal.SizeOf(typeof(BackInfoSectSyncro400Fi)), image.Length);
            // The full frame is the body, the NMEA checksum of that body, then <LF>.
            Assert.Equal(frame(image) + CFuncionesRS232.ChecksumNMEAGenerar(frame(image)) + "<LF>", last("EEW"));
            Assert.StartsWith("$PC_ARD,RTS,50,00000,12,10,00100,<CR>", last("RTS"));
        }
    }
}
