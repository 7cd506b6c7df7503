using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using _BackInfoSect;
using _OtherConfigurationsSect;
using CMensajesFP;
using Microsoft.Win32;
using Xunit;

// The configuration screen (080) and the dialogs it opens: section module settings (001), firmware
// loader (033), GNSS set-up of the receiver (051), section widths (034), work mode (044), storage
// (024), language (043) and the settings backup (042). The controller and the receiver are devices: they are played here on the
// far end of a pty pair made by socat. Modal dialogs are worked by a timer script that presses keys
// of the topmost form.
[Collection("SerialModules")]
public class ConfigurationTests : IDisposable
{
    // Keeps the settings keys as they were and puts them back, with the factory settings, after.
    readonly SettingsTests keys = new SettingsTests();

    public ConfigurationTests()
    {
        BackInfoSect.Idioma = 1;
        BackInfoSect.SaveToRegistry();
        _GetStringIdiomaLight.GetStringIdiomaLight.UpdateList(1);
    }

    public void Dispose() { keys.Dispose(); }

    // The pty pair of the serial tests, read and written here byte by byte as the device (unbuffered:
    // a buffered stream drops what it has read ahead when it writes).
    sealed class Pty : SectionModulesTests.Pty
    {
        readonly FileStream raw;

        public Pty() { raw = new FileStream(Device.SafeFileHandle, FileAccess.ReadWrite, 1); }

        public int Read() { return raw.ReadByte(); }

        public void Write(params byte[] b) { raw.Write(b, 0, b.Length); raw.Flush(); }

        // Plays the device in a background thread until the pty closes.
        public void Play(Action<Pty> device)
        {
            new Thread(() => { try { device(this); } catch (IOException) { } catch (ObjectDisposedException) { } }) { IsBackground = true }.Start();
        }
    }

    // Steps run one a timer tick, each until it returns true, while the configuration screen and
    // the dialogs it opens are shown; after ~20 s the topmost form is closed, so a broken dialog
    // fails the test instead of hanging it.
    sealed class Script
    {
        readonly Queue<Func<bool>> steps = new Queue<Func<bool>>();
        public readonly List<string> Shown = new List<string>();

        public Script Until(Func<bool> done) { steps.Enqueue(done); return this; }

        // Presses the key named (or captioned) so on the topmost form; a message box's text is kept.
        public Script Press(string key)
        {
            return Until(() =>
            {
                Form f = Top();
                Control c = f == null ? null : Find(f, key);
                if (c == null || !c.Visible || !c.Enabled) return false;
                if (f is CMensajeOK) Shown.Add(Find(f, "labelText").Text);
                // Clicked after this tick: Mono runs no tick while one runs, and the key may open a modal dialog.
                f.BeginInvoke((MethodInvoker)delegate
                {
                    if (c is Button) ((Button)c).PerformClick();
                    else typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
                });
                return true;
            });
        }

        public Script Set(string combo, int index) { return Until(() => { ((ComboBox)Find(Top(), combo)).SelectedIndex = index; return true; }); }

        // Shows the configuration screen with the steps; returns how many steps were left undone.
        public int Run()
        {
            int ticks = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                if (++ticks > 400 && Top() != null) Top().Close();
                else if (steps.Count > 0 && steps.Peek()()) steps.Dequeue();
            };
            timer.Start();
            using (var screen = new ConfigurationMain()) screen.ShowDialog();
            timer.Dispose();
            return steps.Count;
        }
    }

    static Form Top()
    {
        Form top = null;
        foreach (Form f in Application.OpenForms) if (f.Visible) top = f;
        return top;
    }

    static Control Find(Control parent, string key)
    {
        foreach (Control c in parent.Controls)
        {
            if (c.Name == key || c.Text == key) return c;
            Control inner = Find(c, key);
            if (inner != null) return inner;
        }
        return null;
    }

    static string Hex(IEnumerable<byte> b) { return string.Join(" ", b.Select(x => x.ToString("X2"))); }

    static string Text(int id) { return _GetStringIdioma.GetStringIdioma.GetString(1, id); }

    // What MainForm does when the screen closes: the settings are read back from the registry.
    static void Reload() { BackInfoSect.ValoresFabrica(); BackInfoSect.GetInfoFromRegistry(); }

    [Fact]
    public void EntriesStoreWhatTheirDialogsReturnInTheSettings()
    {
        var s = new Script()
            .Press("btnLoadWidthSections").Set("-160622951", 1).Press("-160622632")
            .Press("btnSelectModeWorkSect").Press("__field__btnWork")
            .Press("btnSelectDSK").Set("-1188856207", 2).Press("-1188856228")
            .Press("btnIdioma").Press("Español")
            .Press("btnSectConfModule").Press("TeclaConfVerEnBase").Press("FPDisable0")
            .Press("closeButton");
        var module = new _BackInfoSectSyncro400Fi.BackInfoSectSyncro400Fi();
        module.ValoresFabrica();
        module.SaveToRegistry();
        Assert.Equal(0, s.Run());
        Reload();
        Assert.Equal(3, BackInfoSect.SectionsCount);
        Assert.Equal(ModeWorkSystem.MapFlow, BackInfoSect.VariModeWorkSystem);
        Assert.Equal("-1188856088", BackInfoSect.DriveSD);
        Assert.Equal(0, BackInfoSect.Idioma);
        module.GetInfoFromRegistry();
        Assert.Equal(11 ^ 0x10, module.ModesJob);   // the key pressed in 001 flips bit 4 of the factory 11
    }

    [Fact]
    public void SectionKeyOpensTheKeypadOnItsWidthAndTheTypedWidthIsKept()
    {
        BackInfoSect.SectionsLength[1] = 1.5f;
        BackInfoSect.SaveToRegistry();
        string shown = null;
        var s = new Script().Press("btnLoadWidthSections")
            .Until(() =>
            {
                Form f = Top();
                Button key = f is _LoadWidthSections.LoadWidthSections ? Ui.Get<Panel>(f, "sectionsPanel").Controls.OfType<Button>().FirstOrDefault(b => (int)b.Tag == 1) : null;
                if (key != null) f.BeginInvoke((MethodInvoker)key.PerformClick);
                return key != null;
            })
            .Until(() => Top() is CEnterValue && (shown = Find(Top(), "labelValue").Text) != null)
            .Press("key2").Press("key" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Press("key5").Press("keyOK")
            .Press("-160622632").Press("closeButton");
        Assert.Equal(0, s.Run());
        Assert.Equal(1.5f.ToString(), shown);
        Reload();
        Assert.Equal(2.5f, BackInfoSect.SectionsLength[1]);
    }

    [Fact]
    public void BackupAndRestoreBringTheSavedSettingsBack()
    {
        string dir = Path.Combine(Path.GetTempPath(), "ConfigurationTests-" + Guid.NewGuid().ToString("N"));
        try
        {
            BackInfoSect.DriveSD = dir;
            BackInfoSect.Zoom = 33;
            BackInfoSect.SaveToRegistry();
            new _BackInfoSectSyncro400Fi.BackInfoSectSyncro400Fi().SaveToRegistry();
            var s = new Script().Press("btnBackup")
                .Until(() => { BackInfoSect.Zoom = 77; BackInfoSect.SaveToRegistry(); return true; })
                .Press("btnRestore").Press("closeButton");
            Assert.Equal(0, s.Run());
            Assert.Empty(s.Shown);
            Assert.Equal(33, BackInfoSect.Zoom);
            Reload();
            Assert.Equal(33, BackInfoSect.Zoom);
            Assert.True(File.Exists(Path.Combine(dir, "Backup", "Configuracion.BackInfoSectSyncro.txt")));
        }
        finally
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }
    }

    // ---- Firmware loader (033) ----

    // Ports.txt lists the pty as the main device's RS232 port; Firmware\ holds one hex file: its
    // version line, three data lines and the end line. Both are removed afterwards.
    sealed class FirmwareFolder : IDisposable
    {
        public readonly string[] Lines = { ":10000000000102030405060708090A0B0C0D0E0F78", ":10001000101112131415161718191A1B1C1D1E1F68", ":0400200020212223EE", ":00000001FF" };

        public FirmwareFolder(string port)
        {
            File.WriteAllText(Path.Combine(Ui.AppDir, "Ports.txt"), "# tipo | puerto | descripcion | dispositivos\nRS232 | " + port + " | RS232 " + port + " | MAIN,SECONDARY\n");
            Directory.CreateDirectory(Path.Combine(Ui.AppDir, "Firmware"));
            File.WriteAllText(Path.Combine(Ui.AppDir, "Firmware", "Firmware_Sect(LCD7).hex"), ";DG_FSL LD_ID:16909060\r\n" + string.Join("\r\n", Lines) + "\r\n");
            BackInfoSect.PortModuleNumber = port;
        }

        public void Dispose()
        {
            File.Delete(Path.Combine(Ui.AppDir, "Ports.txt"));
            Directory.Delete(Path.Combine(Ui.AppDir, "Firmware"), true);
        }
    }

    // The controller. Without answering the "$..." queries the loader asks, and goes on by the
    // bootloader handshake: 0x02 is answered 0x03 (in bootloader). Answering them, it gives the
    // version of the file's LD_ID line and then the bootloader state. Each hex line is answered 0x06.
    static void Controller(Pty p, bool answersQueries, List<string> lines, List<byte> commands)
    {
        var line = new StringBuilder();
        for (int b; (b = p.Read()) >= 0; )
        {
            if (line.Length > 0 || b == ':' || b == '$') line.Append((char)b);
            else lock (commands) commands.Add((byte)b);
            if (line.Length > 0 && b == '\n')
            {
                string l = line.ToString().TrimEnd();
                line.Clear();
                if (l.StartsWith(":")) { lock (lines) lines.Add(l); p.Write(0x06); }
                else if (answersQueries) p.Write(Encoding.ASCII.GetBytes(l.StartsWith("$0022,1A*") ? "$002,047,01,02,03,04*29\r\n" : "$002,012,03*02\r\n"));
            }
            else if (line.Length == 0 && b == 0x02) p.Write(0x03);
        }
    }

    // From the screen: loads the file through the picker, starts, answers Yes to the question
    // (asked when the controller does not answer the queries), closes the result box and the loader.
    static Script Firmware(bool question)
    {
        var s = new Script().Press("btnLoaderFirmware").Press("btnFirmwareCancel").Press("Firmware_Sect(LCD7).hex").Press("buttonOK").Press("btnStartFirmwareUpgrade");
        if (question) s.Press("buttonOK");
        return s.Press("buttonOK").Press("btnFirmwareHome").Press("closeButton");
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void FirmwareLoaderSendsEveryHexLineAndEndsDone(bool answersQueries)
    {
        using (var pty = new Pty())
        using (var folder = new FirmwareFolder(pty.PortName))
        {
            var lines = new List<string>();
            var commands = new List<byte>();
            pty.Play(p => Controller(p, answersQueries, lines, commands));
            Script s = Firmware(!answersQueries);
            Assert.Equal(0, s.Run());
            Assert.Equal(answersQueries ? new[] { Text(550) } : new[] { Text(825) + "\n" + Text(826), Text(550) }, s.Shown);
            Assert.Equal(_LoaderFirmware.LoaderFirmware.UpdateStatus.Done, _LoaderFirmware.LoaderFirmware.updateStatus);
            Assert.Equal(folder.Lines, lines);
            Thread.Sleep(100);
            lock (commands) Assert.Equal(answersQueries ? new byte[] { 0x11 } : new byte[] { 0x02, 0x11 }, commands.Distinct());
        }
    }

    [Fact]
    public void FirmwareLoaderReportsTheDeviceNotAnswering()
    {
        using (var pty = new Pty())
        using (var folder = new FirmwareFolder(pty.PortName))
        {
            Script s = Firmware(true);
            Assert.Equal(0, s.Run());
            Assert.Equal(Text(432), s.Shown.Last());
            Assert.Equal(_LoaderFirmware.LoaderFirmware.UpdateErrorStatus.DeviceDoesNotRespond, _LoaderFirmware.LoaderFirmware.errorStatus);
        }
    }

    // ---- GNSS set-up of the receiver (051) ----

    static byte[] Bytes(string hex) { return hex.Split(' ').Select(x => Convert.ToByte(x, 16)).ToArray(); }

    // The receiver: keeps each UBX frame it gets; answers the CFG-GNSS poll with seven blocks (by
    // gnssId), all enabled but block 5.
    static void Receiver(Pty p, List<string> frames)
    {
        byte[] reply = Bytes("B5 62 06 3E 3C 00 00 20 20 07 00 04 10 00 01 00 01 00 01 04 10 00 01 00 01 00 02 04 10 00 01 00 01 00 03 04 10 00 01 00 01 00 04 04 10 00 01 00 01 00 05 04 10 00 00 00 01 00 06 04 10 00 01 00 01 00 75 2B");
        while (true)
        {
            var f = new List<byte>();
            while (f.Count < 2) { int b = p.Read(); if (b < 0) return; if (b == 0xB5 || f.Count == 1) f.Add((byte)b); }
            for (int n = 4; n > 0; n--) f.Add((byte)p.Read());
            for (int n = f[4] + f[5] * 256 + 2; n > 0; n--) f.Add((byte)p.Read());
            lock (frames) frames.Add(Hex(f));
            if (f[3] == 0x3E && f[4] == 0) p.Write(reply);
        }
    }

    [Fact]
    public void GnssDialogShowsThePolledFlagsAndSendsActivateSaveAndExitFrames()
    {
        using (var pty = new Pty())
        {
            var frames = new List<string>();
            pty.Play(p => Receiver(p, frames));
            BackInfoSect.PortAntenaNumber = pty.PortName;
            bool gps = false, glonass = true;
            Func<int, Func<bool>> received = n => () => { lock (frames) return frames.Count >= n; };
            var s = new Script().Press("btnUbloxConfGnss").Until(received(3)).Press("btnGpsTest")
                .Until(() =>
                {
                    if (!Find(Top(), "btnGlonassActivar").Enabled) return false;
                    gps = ((CheckBox)Find(Top(), "chkGpsDisable")).Checked;
                    glonass = ((CheckBox)Find(Top(), "chkGlonassDisable")).Checked;
                    return true;
                })
                .Press("btnGlonassActivar").Until(received(5)).Press("btnConfig").Until(received(6)).Press("Salir").Press("closeButton");
            Assert.Equal(0, s.Run());
            Assert.True(gps);
            Assert.True(glonass);
            Thread.Sleep(100);
            Assert.Equal(new[]
            {
                // NMEA GGA, GSA, RMC off on open
                "B5 62 06 01 03 00 F0 00 00 FA 0F", "B5 62 06 01 03 00 F0 02 00 FC 13", "B5 62 06 01 03 00 F0 04 00 FE 17",
                // CFG-GNSS poll
                "B5 62 06 3E 00 00 44 D2",
                // Activate: the GPS block (gnssId 0) of the reply, enabled
                "B5 62 06 3E 0C 00 00 20 20 01 00 04 10 00 01 00 01 00 A7 D5",
                // Save: CFG-CFG, navigation and receiver settings to flash
                "B5 62 06 09 0D 00 00 00 00 00 18 04 00 00 18 04 00 00 17 6B 50",
                // NMEA back on exit: GGA and GSA every 5 s, RMC every second
                "B5 62 06 01 03 00 F0 00 05 FF 14", "B5 62 06 01 03 00 F0 02 05 01 18", "B5 62 06 01 03 00 F0 04 01 FF 18",
            }, frames);
        }
    }
}
