using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CMensajesFP;
using Xunit;

// The configuration dialogs: firmware loader (033) and GNSS set-up of the receiver (051). The
// controller and the receiver are devices: they are played here on the far end of a pty pair made
// by socat. Modal dialogs are worked by a timer script that presses keys of the topmost form.
[Collection("SerialModules")]
public class ConfigurationTests
{
    sealed class Pty : IDisposable
    {
        readonly Process socat;
        public readonly string PortName;
        public readonly FileStream Device;

        public Pty()
        {
            socat = Process.Start(new ProcessStartInfo("socat", "-d -d pty,raw,echo=0 pty,raw,echo=0")
            { RedirectStandardError = true, UseShellExecute = false });
            var names = new List<string>();
            while (names.Count < 2)
            {
                Match m = Regex.Match(socat.StandardError.ReadLine() ?? "", @"PTY is (\S+)");
                if (m.Success) names.Add(m.Groups[1].Value);
            }
            PortName = names[0];
            Device = new FileStream(names[1], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
        }

        public int Read() { return Device.ReadByte(); }

        public void Write(params byte[] b) { Device.Write(b, 0, b.Length); Device.Flush(); }

        // Plays the device in a background thread until the port closes.
        public void Play(Action<Pty> device)
        {
            new Thread(() => { try { device(this); } catch (IOException) { } catch (ObjectDisposedException) { } }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            socat.Kill();
            socat.WaitForExit();
            Device.Dispose();
        }
    }

    // Runs its steps one a timer tick, each until it returns true, while modal dialogs are shown;
    // after ~20 s it closes the topmost form, so a broken dialog fails the test instead of hanging it.
    sealed class Script : IDisposable
    {
        readonly Queue<Func<bool>> steps;
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        int ticks;
        public readonly List<string> Shown = new List<string>();

        public Script(params Func<bool>[] steps)
        {
            this.steps = new Queue<Func<bool>>(steps);
            timer.Tick += delegate
            {
                if (++ticks > 400 && Top() != null) { Top().Close(); return; }
                if (steps.Length > 0 && this.steps.Count > 0 && this.steps.Peek()()) this.steps.Dequeue();
            };
            timer.Start();
        }

        public int Left { get { return steps.Count; } }

        // Presses the key named (or captioned) so on the topmost form; a message box's text is kept.
        public Func<bool> Press(string key)
        {
            return () =>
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
            };
        }

        public void Dispose() { timer.Stop(); timer.Dispose(); }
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

    // ---- Firmware loader (033) ----

    static string ExeDir { get { return Path.GetDirectoryName(new Uri(typeof(_LoaderFirmware.LoaderFirmware).Assembly.CodeBase).LocalPath); } }

    // Ports.txt lists the pty as the main device's RS232 port; Firmware\ holds one hex file of three
    // data lines and its end line. Both are removed afterwards.
    sealed class FirmwareFolder : IDisposable
    {
        public readonly string[] Lines = { ":10000000000102030405060708090A0B0C0D0E0F78", ":10001000101112131415161718191A1B1C1D1E1F68", ":0400200020212223EE", ":00000001FF" };

        public FirmwareFolder(string port)
        {
            File.WriteAllText(Path.Combine(ExeDir, "Ports.txt"), "# tipo | puerto | descripcion | dispositivos\nRS232 | " + port + " | RS232 " + port + " | MAIN,SECONDARY\n");
            Directory.CreateDirectory(Path.Combine(ExeDir, "Firmware"));
            File.WriteAllText(Path.Combine(ExeDir, "Firmware", "Firmware_Sect(LCD7).hex"), ";DG_FSL LD_ID:16909060\r\n" + string.Join("\r\n", Lines) + "\r\n");
        }

        public void Dispose()
        {
            File.Delete(Path.Combine(ExeDir, "Ports.txt"));
            Directory.Delete(Path.Combine(ExeDir, "Firmware"), true);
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

    // Loads the file through the picker, starts, answers Yes to the question (unless the
    // controller answers the queries), closes the result box and the loader.
    static Script FirmwareScript(string file, bool noQuestion = false)
    {
        _GetStringIdiomaLight.GetStringIdiomaLight.UpdateList(1);
        Script s = null;
        var steps = new List<Func<bool>> { () => s.Press("btnFirmwareCancel")(), () => s.Press(file)(), () => s.Press("buttonOK")(),
            () => s.Press("btnStartFirmwareUpgrade")(), () => s.Press("buttonOK")(), () => s.Press("buttonOK")(), () => s.Press("btnFirmwareHome")() };
        if (noQuestion) steps.RemoveAt(4);
        s = new Script(steps.ToArray());
        return s;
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
            using (Script s = FirmwareScript("Firmware_Sect(LCD7).hex", answersQueries))
            using (var loader = new _LoaderFirmware.LoaderFirmware(1, pty.PortName, 19200))
            {
                loader.ShowDialog();
                Assert.Equal(0, s.Left);
                Assert.Equal(answersQueries ? new[] { Text(550) } : new[] { Text(825) + "\n" + Text(826), Text(550) }, s.Shown);
            }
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
        using (Script s = FirmwareScript("Firmware_Sect(LCD7).hex"))
        using (var loader = new _LoaderFirmware.LoaderFirmware(1, pty.PortName, 19200))
        {
            loader.ShowDialog();
            Assert.Equal(0, s.Left);
            Assert.Equal(Text(432), s.Shown.Last());
            Assert.Equal(_LoaderFirmware.LoaderFirmware.UpdateErrorStatus.DeviceDoesNotRespond, _LoaderFirmware.LoaderFirmware.errorStatus);
        }
    }

    // ---- GNSS set-up of the receiver (051) ----

    static byte[] Ubx(string hex)
    {
        byte[] b = hex.Split(' ').Select(x => Convert.ToByte(x, 16)).ToArray();
        return b;
    }

    // The receiver: keeps each UBX frame it gets; answers the CFG-GNSS poll with seven blocks (by
    // gnssId), all enabled but block 5.
    static void Receiver(Pty p, List<string> frames)
    {
        byte[] reply = Ubx("B5 62 06 3E 3C 00 00 20 20 07 00 04 10 00 01 00 01 00 01 04 10 00 01 00 01 00 02 04 10 00 01 00 01 00 03 04 10 00 01 00 01 00 04 04 10 00 01 00 01 00 05 04 10 00 00 00 01 00 06 04 10 00 01 00 01 00 75 2B");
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
            using (var gnss = new _UbloxConfGnss.UbloxConfGnss(1, pty.PortName, 9600))
            {
                bool gps = false, glonass = true;
                Script s = null;
                Func<int, Func<bool>> received = n => () => { lock (frames) return frames.Count >= n; };
                s = new Script(received(3), () => s.Press("btnGpsTest")(),
                    () => { if (!Find(gnss, "btnGlonassActivar").Enabled) return false; gps = ((CheckBox)Find(gnss, "chkGpsDisable")).Checked; glonass = ((CheckBox)Find(gnss, "chkGlonassDisable")).Checked; return true; },
                    () => s.Press("btnGlonassActivar")(), received(5), () => s.Press("btnConfig")(), received(6), () => s.Press("Salir")());
                using (s) gnss.ShowDialog();
                Assert.Equal(0, s.Left);
                Assert.True(gps);
                Assert.False(glonass);
            }
            Thread.Sleep(100);
            Assert.Equal(new[]
            {
                // NMEA GGA, GSA, RMC off on open
                "B5 62 06 01 03 00 F0 00 00 FA 0F", "B5 62 06 01 03 00 F0 02 00 FC 13", "B5 62 06 01 03 00 F0 04 00 FE 17",
                // CFG-GNSS poll
                "B5 62 06 3E 00 00 44 D2",
                // Activate: the one block (6) of the reply, enabled
                "B5 62 06 3E 0C 00 00 20 20 01 06 04 10 00 01 00 01 00 AD 05",
                // Save: CFG-CFG, navigation and receiver settings to flash
                "B5 62 06 09 0D 00 00 00 00 00 18 04 00 00 18 04 00 00 17 6B 50",
                // NMEA back on exit: GGA and GSA every 5 s, RMC every second
                "B5 62 06 01 03 00 F0 00 05 FF 14", "B5 62 06 01 03 00 F0 02 05 01 18", "B5 62 06 01 03 00 F0 04 01 FF 18",
            }, frames);
        }
    }
}
