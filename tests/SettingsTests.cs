/*
 * Tests the settings store, the module setting images and the registry backup against the real
 * registry under HKEY_USERS. The constructor records which parent keys are missing and snapshots
 * the values of the two keys the tests change. Dispose deletes those keys, writes the snapshots
 * back, removes the parents that were missing and resets the static settings to factory values.
 * Round-trip tests set values, save, reset, read again and compare.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using _BackInfoSect;
using _BackInfoSectSyncro100Fi;
using _BackInfoSectSyncro260Fi;
using _BackInfoSectSyncro400Fi;
using _RegistryHelper;
using Microsoft.Win32;
using Xunit;

// The settings store (BackInfoSect), the module setting images (100Fi, 260Fi, 400Fi) and the
// registry backup (RegistryHelper). The registry keys the program uses are put back as they were.
public class SettingsTests : IDisposable
{
    const string SectKey = "Software\\quataTro\\BackInfoSect";
    const string Key100 = "SOFTWARE\\ZenraRex\\100Facura\\";     // the key BackInfoSectSyncro100Fi reads
    /// <summary>
    /// Each key's values by name. A null entry means the key did not exist, so on dispose it is
    /// only deleted.
    /// </summary>
    readonly Dictionary<string, Dictionary<string, object>> saved = new Dictionary<string, Dictionary<string, object>>();
    /// <summary>
    /// Parents are listed child first, and deleting "Software" last removes anything left below it.
    /// </summary>
    readonly List<string> created = new List<string>();

    public SettingsTests()
    {
        foreach (string key in new[] { "Software\\ZenraRex", "Software\\quataTro", "Software" })
            if (Registry.Users.OpenSubKey(key) == null) created.Add(key);
        foreach (string key in new[] { SectKey, Key100 })
        {
            RegistryKey k = Registry.Users.OpenSubKey(key);
            if (k == null) { saved[key] = null; continue; }
            var values = new Dictionary<string, object>();
            foreach (string name in k.GetValueNames()) values[name] = k.GetValue(name);
            k.Close();
            saved[key] = values;
        }
    }

    public void Dispose()
    {
        foreach (var key in saved)
        {
            // Passing false means a missing key does not throw.
            Registry.Users.DeleteSubKeyTree(key.Key, false);
            if (key.Value == null) continue;
            RegistryKey k = Registry.Users.CreateSubKey(key.Key);
            foreach (var v in key.Value) k.SetValue(v.Key, v.Value);
            k.Close();
        }
        foreach (string key in created) Registry.Users.DeleteSubKeyTree(key, false);
        // Resets the static settings so later tests start from factory values.
        BackInfoSect.ValoresFabrica();
    }

    static void SetValue(string key, string name, string value)
    {
        RegistryKey k = Registry.Users.CreateSubKey(key);
        // A null value deletes the named value, so a test can make it missing; false means
        // deleting a value that is already absent is no error.
        if (value == null) k.DeleteValue(name, false); else k.SetValue(name, value);
        k.Close();
    }

    [Fact]
    public void ChangedSettingsSurviveSaveAndANewRead()
    {
        // Starts from factory values so that only the fields set below differ.
        BackInfoSect.ValoresFabrica();
        BackInfoSect.Zoom = 61.3;
        BackInfoSect.TypeOfGuie = TypesPoint.TypeCuves.Headland;
        BackInfoSect.FirmwareModulePulve1 = BackInfoSect.FirmwareModulePulve.Version260;
        BackInfoSect.VariModeConsigna = ModeConsigna.Map;
        BackInfoSect.MarchaR.TimeModeManual = 7;
        BackInfoSect.PlayStop.WithSpeedZero = BackInfoSect.ModesPlayStopSpeedZero.Stop;
        BackInfoSect.SectionsLength = new float[] { 1.5f, 2, 2, 2, 2, 2, 2.25f };
        BackInfoSect.PortModuleNumber = "/dev/ttyS3";
        BackInfoSect.ColorNoZolapado = "10,20,30";
        BackInfoSect.SaveToRegistry();

        // Factory values overwrite memory before the read, so each assert can only pass through
        // the registry.
        BackInfoSect.ValoresFabrica();
        BackInfoSect.GetInfoFromRegistry();

        Assert.Equal(61.3, BackInfoSect.Zoom);
        Assert.Equal(TypesPoint.TypeCuves.Headland, BackInfoSect.TypeOfGuie);
        Assert.Equal(BackInfoSect.FirmwareModulePulve.Version260, BackInfoSect.FirmwareModulePulve1);
        Assert.Equal(ModeConsigna.Map, BackInfoSect.VariModeConsigna);
        Assert.Equal(7, BackInfoSect.MarchaR.TimeModeManual);
        Assert.Equal(BackInfoSect.ModesPlayStopSpeedZero.Stop, BackInfoSect.PlayStop.WithSpeedZero);
        Assert.Equal(new float[] { 1.5f, 2, 2, 2, 2, 2, 2.25f }, BackInfoSect.SectionsLength);
        Assert.Equal("/dev/ttyS3", BackInfoSect.PortModuleNumber);
        Assert.Equal("10,20,30", BackInfoSect.ColorNoZolapado);
    }

    [Fact]
    public void MissingOrBadValuesReadAsFactoryValues()
    {
        // No key at all: factory values, and they are stored.
        Registry.Users.DeleteSubKeyTree(SectKey, false);
        // Zoom is moved off its factory value of 50 so the test can see the read replace it.
        BackInfoSect.Zoom = 70;
        BackInfoSect.GetInfoFromRegistry();
        Assert.Equal(50, BackInfoSect.Zoom);
        // A read with no key is expected to store the factory values, which creates the key.
        Assert.NotNull(Registry.Users.OpenSubKey(SectKey));

        BackInfoSect.AnchoLabor = 12.5;
        BackInfoSect.SaveToRegistry();
        // Each write damages one value in a different way: text in a number, a missing value, an
        // enum value of 9, a colour that is not three numbers, and a two-entry length list.
        SetValue(SectKey, "Zoom", "abc");
        SetValue(SectKey, "TimerPatron", null);
        SetValue(SectKey, "VariModeConsigna", "9");
        SetValue(SectKey, "GuiaCurvaColorLinea", "red");
        SetValue(SectKey, "SectionsLength", "1;2");
        BackInfoSect.Zoom = 70;
        BackInfoSect.TimerPatron = 5;
        BackInfoSect.GetInfoFromRegistry();

        // Each damaged value falls back to its factory value. AnchoLabor was saved intact and
        // keeps 12.5, so one bad value does not reset the others.
        Assert.Equal(50, BackInfoSect.Zoom);
        Assert.Equal(100, BackInfoSect.TimerPatron);
        Assert.Equal(ModeConsigna.Manual, BackInfoSect.VariModeConsigna);
        Assert.Equal("119,229,177", BackInfoSect.GuiaCurvaColorLinea);
        Assert.Equal(7, BackInfoSect.SectionsLength.Length);
        Assert.Equal(12.5, BackInfoSect.AnchoLabor);
    }

    [Fact]
    public void StoredColourTextGivesTheOpaqueColourDrawn()
    {
        // The stored text is "R,G,B" and the result has alpha 255, so "0,0,128" equals Navy's ARGB
        // value.
        Assert.Equal(Color.FromArgb(255, 119, 229, 177), Color.FromArgb(BackInfoSect.ConvertStringColorToInt("119,229,177")));
        Assert.Equal(Color.Navy.ToArgb(), BackInfoSect.ConvertStringColorToInt("0,0,128"));
        // A component above 255 is expected to throw.
        Assert.ThrowsAny<Exception>(() => BackInfoSect.ConvertStringColorToInt("0,0,256"));
    }

    [Fact]
    public void ModuleImagesHaveTheirSizeAndFieldOffsets()
    {
        // The marshalled sizes and offsets fix the byte layout the module reads, so adding or
        // reordering a field shows up here.
        Assert.Equal(44, Marshal.SizeOf(typeof(BackInfoSectSyncro100Fi)));
        Assert.Equal(60, Marshal.SizeOf(typeof(BackInfoSectSyncro260Fi)));
        Assert.Equal(64, Marshal.SizeOf(typeof(BackInfoSectSyncro400Fi)));
        Assert.Equal((IntPtr)42, Marshal.OffsetOf(typeof(BackInfoSectSyncro100Fi), "InvertSect"));
        Assert.Equal((IntPtr)44, Marshal.OffsetOf(typeof(BackInfoSectSyncro260Fi), "NewPositionSections0"));
        Assert.Equal((IntPtr)42, Marshal.OffsetOf(typeof(BackInfoSectSyncro400Fi), "InvertSect"));
        Assert.Equal((IntPtr)48, Marshal.OffsetOf(typeof(BackInfoSectSyncro400Fi), "NewPositionSections0"));

        // The bytes sent to the module, as SectConfModule.GetArrayOfStruct makes them.
        var image = new BackInfoSectSyncro400Fi();
        image.ValoresFabrica();
        image.InvertSect = 0x8001;
        // Copies the struct through unmanaged memory into a byte array, giving the bytes the
        // module would receive.
        byte[] bytes = new byte[64];
        IntPtr p = Marshal.AllocHGlobal(64);
        Marshal.StructureToPtr(image, p, false);
        Marshal.Copy(p, bytes, 0, 64);
        Marshal.FreeHGlobal(p);
        // 600 is 0x0258, stored low byte first at offset 2 as 58 02.
        Assert.Equal(new byte[] { 0x58, 0x02 }, new[] { bytes[2], bytes[3] });        // FlowResolution 600
        Assert.Equal((byte)_SectClassAux.SectionsModeWork.Auto, bytes[16]);
        // InvertSect 0x8001 sits at offset 42, low byte first: 01 80.
        Assert.Equal(new byte[] { 0x01, 0x80 }, new[] { bytes[42], bytes[43] });
        Assert.Equal(15, bytes[63]);
    }

    [Fact]
    public void EditsOfThe400ImageAreWhatThe100And260ImagesRead()
    {
        // With the 100Fi key gone, the 400 image is expected to read factory values, including
        // FlowResolution 600.
        Registry.Users.DeleteSubKeyTree(Key100, false);
        var regFram = new BackInfoSectSyncro400Fi();
        regFram.GetInfoFromRegistry();
        Assert.Equal(600, regFram.FlowResolution);

        regFram.FlowResolution = 777;
        regFram.CorteGeneralModeWork1 = _SectClassAux.CorteGeneralModeWork.WithPlayEnable;
        regFram.NewPositionSections3 = 9;
        regFram.SaveToRegistry();
        Assert.NotNull(Registry.Users.OpenSubKey(Key100));   // else 100Fi waits on a message box
        // Written straight into the key. The test expects the next read to give 20, not 300.
        SetValue(Key100, "TimeForFlowZero", "300");

        var again = new BackInfoSectSyncro400Fi();
        again.GetInfoFromRegistry();
        Assert.Equal(777, again.FlowResolution);
        Assert.Equal(20, again.TimeForFlowZero);
        var s100 = new BackInfoSectSyncro100Fi();
        s100.GetInfoFromRegistry();
        Assert.Equal(777, s100.FlowResolution);
        Assert.Equal(_SectClassAux.CorteGeneralModeWork.WithPlayEnable, s100.CorteGeneralModeWork1);
        var s260 = new BackInfoSectSyncro260Fi();
        s260.GetInfoFromRegistry();
        // The 260 image carries the 100 fields in its Syncro100 member, so both images read the
        // 400 image's edit.
        Assert.Equal(777, s260.Syncro100.FlowResolution);
        Assert.Equal(9, s260.NewPositionSections3);
    }

    [Fact]
    public void RegistryHelperWritesAKeyToAFileAndRestoresIt()
    {
        string key = "Software\\quataTro\\SettingsTestsBackup";
        // Uses a unique temporary folder for each run; the finally block deletes it along with the
        // key.
        string file = Path.Combine(Path.GetTempPath(), "SettingsTests-" + Guid.NewGuid().ToString("N"), "Backup.txt");
        try
        {
            SetValue(key, "Zoom", "55");
            SetValue(key, "PortModuleNumber", "COM7");
            RegistryHelper.SaveRegistryToFile(file, key);
            // Both values are changed or removed after the backup, so the restore must bring back
            // each one.
            SetValue(key, "Zoom", "80");
            SetValue(key, "PortModuleNumber", null);

            RegistryHelper.SaveFileToRegistry(file, key);

            Assert.Equal("55", RegistryHelper.GetInfoOfKey(Registry.Users, key, "Zoom"));
            Assert.Equal("COM7", RegistryHelper.GetInfoOfKey(Registry.Users, key, "PortModuleNumber"));
        }
        finally
        {
            Registry.Users.DeleteSubKeyTree(key, false);
            Directory.Delete(Path.GetDirectoryName(file), true);
        }
    }
}
