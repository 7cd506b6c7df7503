/*
 * Drives the section module, master/flow unit and switch box through real serial ports, and the
 * drift panel through its protected input methods. Each serial test makes a Pty, opens the
 * module's port on one end and writes device frames on the other. It then waits for the module's
 * new-frame flag, calls the module's processing method, and checks the module's state and the
 * events it raised. Frames the module sends are read back from the device end as text. The xUnit
 * collection keeps these tests from running in parallel with each other, which matters because
 * several modules keep their status in static fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using _ControlCorteSections;
using _ControlSection;
using _FuncionesRS232;
using _MasterFlowRs232Com;
using _PanelDriftObjects;
using _SectClassAux;
using _SwicherRs232Com;
using Xunit;

// The serial modules (section module, master/flow, switch box) and the drift panel. The modules are
// devices: their frames come in through a pseudo-terminal pair made by socat, one end opened by the
// module's port, the other written and read here as the device.
[Collection("SerialModules")]
public class SectionModulesTests
{
    /// <summary>
    /// A linked pseudo-terminal pair. PortName is handed to the module under test, and Device is
    /// the other end, which the test uses to play the device.
    /// </summary>
    internal class Pty : IDisposable
    {
        readonly Process socat;
        public readonly string PortName;
        public readonly FileStream Device;

        public Pty()
        {
            // With -d -d, socat logs each pty it creates as a "PTY is <path>" line on standard
            // error. The raw,echo=0 options stop the line discipline from echoing or translating
            // bytes.
            socat = Process.Start(new ProcessStartInfo("socat", "-d -d pty,raw,echo=0 pty,raw,echo=0")
            { RedirectStandardError = true, UseShellExecute = false });
            var names = new List<string>();
            // Reads log lines until both paths are known. The first path goes to the module and
            // the second is opened here.
            while (names.Count < 2)
            {
                Match m = Regex.Match(socat.StandardError.ReadLine() ?? "", @"PTY is (\S+)");
                if (m.Success) names.Add(m.Groups[1].Value);
            }
            PortName = names[0];
            Device = new FileStream(names[1], FileMode.Open, FileAccess.ReadWrite);
        }

        // Sends a frame as the device does: "$...,*XX" with the XOR checksum, then CR LF.
        public void Send(string body, string checksum = null)
        {
            // The optional checksum argument lets a test send a deliberately wrong value, as the
            // bad-checksum case does with "00".
            byte[] b = Encoding.ASCII.GetBytes(body + "*" + (checksum ?? CFuncionesRS232.ChecksumNMEAGenerar(body)) + "\r\n");
            Device.Write(b, 0, b.Length);
            Device.Flush();
        }

        public string ReadUntil(string end)
        {
            var sb = new StringBuilder();
            // Reads one byte at a time on a separate thread, because a read on the pty blocks. The
            // thread stops once the text read so far contains the end marker.
            var t = new Thread(() => { while (!sb.ToString().Contains(end)) sb.Append((char)Device.ReadByte()); });
            t.Start();
            // Fails after 3 s and shows whatever was read by then.
            Assert.True(t.Join(3000), "nothing sent: " + sb);
            return sb.ToString();
        }

        public void Dispose()
        {
            Device.Dispose();
            // socat is killed after the device end is closed. Waiting for it to exit lets the
            // process finish before the next test makes a new pair.
            socat.Kill();
            socat.WaitForExit();
        }
    }

    static void WaitFor(Func<bool> done)
    {
        // Polls up to 300 times at 10 ms intervals, about 3 s in all. It checks once more at the
        // end, so a flag set during the last sleep still passes.
        for (int i = 0; i < 300 && !done(); i++) Thread.Sleep(10);
        Assert.True(done(), "frame not received");
    }

    /// <summary>
    /// Reads an instance field by name, public or not, such as the panel's picture boxes.
    /// </summary>
    static object Field(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    static void Raise(Control c, string onEvent, EventArgs e)
    {
        // Invokes a protected On... method by reflection, so a test can fire a click or mouse-down
        // as the user would, with no message loop running.
        c.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
    }

    [Fact]
    public void SectionModuleStatusFrameSetsFlagsTankAndEvents_BadChecksumDropped()
    {
        using (var pty = new Pty())
        using (var bar = new ControlCorteSections())
        {
            var events = new List<string>();
            bar.PlayTrigger += (s, e) => events.Add("Play");
            bar.StopTrigger += (s, e) => events.Add("Stop");
            bar.ChangeModeRegulator += (s, e) => events.Add("Regulator");
            bar.ChangeModeSections += (s, e) => events.Add("Sections");
            Assert.True(bar.PortConfAndOpen(pty.PortName, 19200));

            // The test expects status 07 to turn on play, the automatic regulator and automatic
            // sections. It expects the hex tank field 01F4 to give 500.
            pty.Send("$ARD,FUS,S,07,1.5,120.0,01F4,");
            WaitFor(() => bar.StatusRs232.NewMsn);
            bar.ProccesMsnReceived();
            Assert.True(bar.InfoModule.PlayExtern && bar.InfoModule.ReguladoraAuto && bar.InfoModule.SectionsAuto);
            Assert.Equal(500, bar.InfoModule.LevelTank);
            // Each flag that turns on is expected to raise its event, in this order.
            Assert.Equal(new[] { "Play", "Regulator", "Sections" }, events);
            Assert.False(ControlCorteSections.Fail.SomeFail);

            // A frame with a wrong checksum is dropped; the next good one (totals) still comes through.
            events.Clear();
            // Both frames are written before the wait, and only the second passes its checksum.
            // The values from the first status frame (play on, tank 500) must therefore stay, and
            // no events may fire.
            pty.Send("$ARD,FUS,S,38,0.0,0.0,0000,", "00");
            pty.Send("$ARD,EGS,S,12.5,3.0,40,");
            WaitFor(() => bar.StatusRs232.NewMsn);
            bar.ProccesMsnReceived();
            Assert.Equal(12.5f, bar.InfoMain.Ha);
            Assert.True(bar.InfoModule.PlayExtern);
            Assert.Equal(500, bar.InfoModule.LevelTank);
            Assert.Empty(events);
            Assert.False(ControlCorteSections.Fail.SomeFail);
            bar.ClosePort();
        }
    }

    [Fact]
    public void TappingSectionCyclesStateAndTheSentBitmaskFollows()
    {
        using (var pty = new Pty())
        using (var bar = new ControlCorteSections())
        {
            Assert.True(bar.PortConfAndOpen(pty.PortName, 19200));
            // In Manual mode each tap toggles one section. UpdateGetSectionsManual returns the
            // sections that are on as a bitmask: section 1 alone gives 1 << 1 = 2.
            bar.UModeWork = SectionsModeWork.Manual;
            bar.UCountSections = 3;
            var tap = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);

            Raise(bar.ListSections[1], "OnMouseDown", tap);
            Assert.Equal(2, bar.UpdateGetSectionsManual());
            // Dot decimals in the frame on a comma-decimal system too.
            Ui.OnCommaDecimals(() => bar.SendMsnToSyncroManual(true, false, false, 8.5f, 120f));
            // The frame is expected to show both numbers with three decimals and the mask as five
            // digits. The device end receives the markers as the literal text "<CR>" and "<LF>".
            Assert.Contains("$PC_ARD,SYN,0,8.500,120.000,00002,<CR>", pty.ReadUntil("<LF>"));

            Raise(bar.ListSections[1], "OnMouseDown", tap);
            Raise(bar.ListSections[2], "OnMouseDown", tap);
            // Section 1 tapped again goes off and section 2 goes on, so the mask is 1 << 2 = 4.
            Assert.Equal(4, bar.UpdateGetSectionsManual());

            // Three-state mode: off -> right -> off -> left, and the SYS frame carries each state.
            bar.UModeWork = SectionsModeWork.Test3State;
            bar.UCountSections = 3;
            ControlSection s = bar.ListSections[0];
            var seen = new List<SectionState>();
            // Section 0 starts from Off, and its state is recorded after each of the three taps.
            for (int i = 0; i < 3; i++) { Raise(s, "OnMouseDown", tap); seen.Add(s.UStateFull); }
            Assert.Equal("OnRight,Off,OnLeft", string.Join(",", seen));
            bar.SendMsnTest(false, false, false, false, 0, 0, 0);
            // This SYS frame is sent after the third tap, with section 0 at OnLeft.
            Assert.Contains("$PC_ARD,SYS,0,0,1,0,0,0,0,0,0,0,,<CR>", pty.ReadUntil("<LF>"));
            bar.ClosePort();
        }
    }

    [Fact]
    public void MasterFlowFrame27_02GivesLitresPerMinuteAndPerHectare()
    {
        using (var pty = new Pty())
        using (var mf = new MasterFlowRs232Com())
        {
            int masterChanges = 0;
            mf.ChangeMaster += (s, e) => masterChanges++;
            mf.Resolution = 50;
            mf.AnchoLabor = 20;
            mf.UpdateSpeed(10);
            // Status is static, so it is reset here. The frame's master field then counts as a
            // change and raises ChangeMaster exactly once.
            MasterFlowRs232Com.Status.Master = false;
            mf.serialPort1.PortName = pty.PortName;
            mf.serialPort1.Open();

            pty.Send("$MF,27,02,1,00C8,03E8,");
            WaitFor(() => MasterFlowRs232Com.Rs232.Frame_27_02_New);
            // The test clears the new-frame flag itself before processing, so a later WaitFor
            // waits for a fresh frame.
            MasterFlowRs232Com.Rs232.Frame_27_02_New = false;
            mf.ProcessMsn27_02();

            // 0xC8 = 200 tenths of pulses a second over 50 pulses a litre, at 10 km/h on 20 m.
            Assert.Equal(24f, MasterFlowRs232Com.Status.LxM, 3);
            // 200 tenths is 20 pulses/s, and 20 / 50 gives 0.4 L/s, which is 24 L/min. At 10 km/h
            // a 20 m width covers 10000/60 × 20 ≈ 3333 m² each minute, a third of a hectare, so
            // the rate is 24 × 3 = 72 L/ha.
            Assert.Equal(72f, MasterFlowRs232Com.Status.LxHa, 3);
            Assert.True(MasterFlowRs232Com.Status.Master);
            Assert.Equal(1, masterChanges);

            // Standing still, the last litre in the tank flows out (50 pulses: 0x3E8 -> 0x41A).
            mf.UpdateSpeed(0);
            mf.UpdateLevelTank(1);
            pty.Send("$MF,27,02,1,00C8,041A,");
            WaitFor(() => MasterFlowRs232Com.Rs232.Frame_27_02_New);
            mf.ProcessMsn27_02();
            mf.serialPort1.Close();
            // 50 pulses at 50 per litre is 1 litre, which empties the tank that was set to 1. At
            // speed 0 no area is covered, so L/ha is expected to be 0.
            Assert.Equal(0, MasterFlowRs232Com.Status.LevelTank);
            Assert.Equal(0f, MasterFlowRs232Com.Status.LxHa);
        }
    }

    [Fact]
    public void SwitchBoxFrame28_01RaisesOnlyTheEventsOfChangedBits()
    {
        using (var pty = new Pty())
        using (var sw = new SwicherRs232Com())
        {
            var events = new List<string>();
            sw.ChangeMaster += (s, e) => events.Add("Master");
            sw.ChangePressure += (s, e) => events.Add("Pressure");
            sw.ChangeModeSection += (s, e) => events.Add("Mode");
            sw.ChangeSection += (s, e) => events.Add("Section");
            sw.serialPort1.PortName = pty.PortName;
            sw.serialPort1.Open();
            // Clears the events, sends one 28/01 frame with the given switch word and processes
            // it. It returns the names of the events raised, in order.
            Func<string, string> frame = raw =>
            {
                events.Clear();
                pty.Send("$SW,28,01," + raw + ",");
                WaitFor(() => SwicherRs232Com.Rs232.Frame_28_01_New);
                SwicherRs232Com.Rs232.Frame_28_01_New = false;
                sw.ProcessMsn28_01();
                return string.Join(",", events);
            };

            // The switches pull their bits low: bit 0 master, 1/2 pressure +/-, 4 mode, 7.. sections.
            Assert.Equal("Master", frame("FFFE"));
            // 7E also pulls bit 7 low while bit 0 stays low. Only the section event fires, and
            // Sections becomes 1.
            Assert.Equal("Section", frame("FF7E"));
            Assert.Equal(1, SwicherRs232Com.Status.Sections);
            // Going from 7E to 6A, bits 2 and 4 go low, which sets Minus and section mode. Bit 1
            // stays high, so Plas stays false.
            Assert.Equal("Pressure,Mode", frame("FF6A"));
            Assert.True(SwicherRs232Com.Status.Minus && SwicherRs232Com.Status.ModeSect && !SwicherRs232Com.Status.Plas);
            // The same word again changes no bit, so no event fires.
            Assert.Equal("", frame("FF6A"));
            sw.serialPort1.Close();
        }
    }

    [Fact]
    public void DriftPanelKeysRaiseKeyPressUserAndIconsToggleLayers()
    {
        using (var panel = new PanelDriftObjects())
        {
            var keys = new List<PanelDriftObjects.KeyActive>();
            int iconClicks = 0;
            panel.KeyPressUser += (s, e) => keys.Add(e.KeyActive1);
            panel.ChangeIconClick += (s, e) => iconClicks++;
            // Clicks each arrow and the enter picture box through its private field. Enter is
            // expected to give the CE key.
            foreach (string name in new[] { "pictureBoxLeft", "pictureBoxUp", "pictureBoxRight", "pictureBoxDown", "pictureBoxEnter" })
                Raise((Control)Field(panel, name), "OnClick", EventArgs.Empty);
            Assert.Equal("Left,Up,Right,Down,CE", string.Join(",", keys));

            panel.UpdateIconos(false, true, false, false);
            // After the icons are set, one click on the map icon is expected to turn MapApp on,
            // keep Borde set and raise ChangeIconClick once.
            Raise((Control)Field(panel, "pictureBoxMapApp"), "OnClick", EventArgs.Empty);
            Assert.True(PanelDriftObjects.Iconos.MapApp && PanelDriftObjects.Iconos.Borde);
            Assert.Equal(1, iconClicks);
        }
    }
}
