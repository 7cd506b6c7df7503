/*
 * Holds the program's settings as static fields, gives them factory values, and keeps them in the
 * registry as one text value per field. The static constructor fills in the factory values, so
 * every field can be used before any load. GetInfoFromRegistry resets the fields to factory values
 * and then replaces each one whose stored text converts. SaveToRegistry writes all of them. Both
 * go through Exchange, which calls the generic Value helper once per field under the same name in
 * either direction, so reading and writing share one list. Section lengths are stored as a single
 * joined value, handled after the rest, and colour text is checked with ConvertStringColorToInt as
 * it is read.
 */
using System;
using System.Drawing;
using CMensajesFP;
using Microsoft.Win32;

namespace _BackInfoSect
{
    /// <summary>
    /// Settings of the program, read by every screen. Each field is kept in the registry as one
    /// string value named like the field (key Software\quataTro\BackInfoSect under HKEY_USERS);
    /// a missing or bad value is read as the factory value.
    /// </summary>
    public static class BackInfoSect
    {
        /// <summary>Firmware family of the section module (its version number).</summary>
        public enum FirmwareModulePulve
        {
            /// <summary>
            /// Member values equal the firmware numbers, so the stored text is the number itself,
            /// for example "400" for Version400. Any other number read back is not a member, and
            /// the factory value stays.
            /// </summary>
            Version100 = 100,
            Version260 = 260,
            Version400 = 400,
            Version600 = 600,
        }

        /// <summary>
        /// Members have no explicit values, so they are stored by position, 0 to 2. Reordering them
        /// would change which member an existing stored number reads as.
        /// </summary>
        public enum MarchaRModeHeadland
        {
            Disable,
            EventTransition,
            Permanent,
        }

        public enum MarchaRModeNormal
        {
            Disable,
            EnableProcess,
            Permanent,
        }

        /// <summary>
        /// Also stored by position: NotStop as 0 and Stop as 1. A stored 2 or above names no member
        /// and leaves the factory NotStop.
        /// </summary>
        public enum ModesPlayStopSpeedZero
        {
            NotStop,
            Stop,
        }

        /// <summary>Reverse travel (marcha atrás) of the virtual antenna.</summary>
        public static class MarchaR
        {
            /// <summary>
            /// Nested class fields are saved under the class name plus a dot, such as
            /// "MarchaR.EnableInvertHeading", so their value names never collide with top-level
            /// fields.
            /// </summary>
            public static bool EnableInvertHeading;
            public static float DistanceMaxInvertToMarchaF;
            public static float DistanceToGetDirection;
            public static float FilterLockAlgorithm;
            public static int TimeModeManual;
            public static MarchaRModeHeadland MarchaRModeHeadland1;
            public static MarchaRModeNormal MarchaRModeNormal1;
        }

        public static class PlayStop
        {
            public static ModesPlayStopSpeedZero WithSpeedZero;
            public static bool ExternEnable;
            public static bool PlayToOffWithSections;
            public static bool SectionsToOffWithPlayInOff;
        }

        public static class DriftObjects
        {
            public static bool MapAppEnable;
            public static bool BordeEnable;
            public static bool MapJobEnable;
            public static bool PatronEnable;
            public static float ValueInc;
        }

        /// <summary>
        /// Passed to the language string list and to message prompts in MainForm. The factory value
        /// is 0, and text that is not a whole number keeps it.
        /// </summary>
        public static int Idioma;
        /// <summary>
        /// Set to 0 by every ValoresFabrica call, and so by every GetInfoFromRegistry. MainForm
        /// overwrites it right after loading, so the stored number only lasts until then.
        /// </summary>
        public static uint VersionAppMain;
        /// <summary>
        /// When this reads as true, MainForm clears it, restores factory values and saves, so the
        /// flag does not trigger again on the next start.
        /// </summary>
        public static bool ToUpdateApplication;

        /// <summary>
        /// Empty by default and saved like any other string. It is read back from the registry, so
        /// code that uses it before MainForm recomputes it gets the last saved folder.
        /// </summary>
        public static string PathRunApplication;
        public static string PathWorksJob;
        public static string PathWorksApp;
        public static string FileToJob;
        public static string MapAppFile;
        public static string DriveUSB;
        public static string DriveSD;

        /// <summary>
        /// Port name and speed pairs default to COM1 to COM4, each at 19200. A name stored as empty
        /// text reads back as empty, because only a missing value keeps the factory name.
        /// </summary>
        public static string PortAntenaNumber;
        public static int PortAntenaSpeed;
        public static string PortModuleNumber;
        public static int PortModuleSpeed;
        public static string PortModuleMFRNumber;
        public static int PortModuleMFRSpeed;
        public static string PortModuleSwicheraNumber;
        public static int PortModuleSwicheraSpeed;
        public static int TypeAntena;
        public static double OffsetAntenaY;

        public static double AnchoLabor;
        public static double Zoom;
        public static double ZoomPerimetro;
        public static float MapAppZoomGrf;
        public static int SectionsCount;
        /// <summary>
        /// Seven entries by default, and the count never changes through a load. It is not stored
        /// through a plain Value call but as one joined string at the end of Exchange.
        /// </summary>
        public static float[] SectionsLength;
        public static float SectionsOverPorcent;
        public static ushort SectionsManualBack;
        public static bool ForceSectionVirtualSpecial;
        public static float DistanceBetweenNpzzle;

        /// <summary>
        /// The enum fields below are written as their numbers and accepted on read only when the
        /// number is a defined member of the enum.
        /// </summary>
        public static FirmwareModulePulve FirmwareModulePulve1;
        public static ModeWorkSystem VariModeWorkSystem;
        public static ModeConsigna VariModeConsigna;
        public static ModeLighting ModeLightingMap;
        public static ModuleMFRMode ModuleMFRMode1;
        public static ModuleSwichera ModuleSwichera1;
        public static float VariDosisManual;
        public static float VariDosisManual1;
        public static float VariDosisManual2;
        public static float VariDosisManual3;
        public static int VariDosisManualKeySelected;
        public static bool VariPanelConsignaManualEnable;
        public static int RegLevelMinimumTank;
        public static int RegPorcentToleranceRegulation;
        public static ushort TestSpeed;
        public static ushort TestLxHa;
        public static ushort TestPower;
        public static int MenuConfModuloTestSolapa;

        /// <summary>
        /// Loaded and saved like the other settings, but MainForm sets it to false on every start
        /// after loading, so the stored value does not survive a restart in effect.
        /// </summary>
        public static bool SpeedManualMode;
        public static bool SpeedManualEnableFuntion;
        public static float SpeedManualValue;
        public static int SpeedAverageCount;
        public static double SpeedUmbralMin;
        public static bool FilterSpeedZeroEnable;
        public static int GradesAverageCount;
        public static bool ReadGradesEnableWithSpeed;
        public static float ReadGradesConditionSpeed;
        public static int iApertura;
        public static double DistanceOutReference;
        public static bool SimulatorAutoRef;
        public static bool SimulatorContinue;
        public static double HoraAjusteGPS;
        public static double HoraAjusteDevice;
        public static bool HoraToUpdateDevice;

        /// <summary>
        /// Timer settings are whole numbers. Stored text with a fraction, such as "2.5", fails
        /// Convert.ChangeType to int and keeps the factory value.
        /// </summary>
        public static int TimerPatron;
        public static int TimerRMCandVTG;
        public static int TimerBar;
        public static int TimerShp;
        public static int TimerSaveMapshp;
        public static int TimerUpdateCorteAll;

        public static bool EnableInfoFabricante;
        public static bool EnableKeyOtherConf;
        public static bool EnablePanelCorteVirtualInfoTest;
        public static bool CommDisableMsnFail;
        public static bool ShpJobToReferenceToGps;

        /// <summary>
        /// Colour settings are "R,G,B" text. On read, each is checked with ConvertStringColorToInt,
        /// so text such as "0,64" or "0,300,0" leaves the factory colour in place.
        /// </summary>
        public static string ColorBackgroundDay;
        public static string ColorBackgroundNight;
        public static string ColorNoZolapado;
        public static string ColorPalygonInProcess;
        public static float DesDistanceRectToPoint;
        public static float DistanceMinimumTwoPoint;
        public static float DistanceMaximumTwoPoint;
        public static double DesAngular;
        public static double FactorAjusteDiscriminacion;
        public static float FactorSolapamiento;
        public static bool MapJobEnableDiscriminate;
        public static bool MapJobEnableMarkAnticipo;
        public static float MapJobFactorAjustmentSpeedAngular;
        public static float MapShpAlfa;
        public static int TypeOfZolapamiento;
        public static float SectAnticipoOnTimerMs;
        public static float SectAnticipoOffTimerMs;
        public static bool CorVirProEnableAngularComponent;
        public static int CuMaSpAnAverageCount;
        public static int CuMaTrayectoryAverageCount;
        public static float CuMaFactorAjustmentSpeedAngular;

        /// <summary>
        /// Stored as the TypeCuves number. The factory value CreateAB is 1, and Null is 0.
        /// </summary>
        public static TypesPoint.TypeCuves TypeOfGuie;
        public static double ExtendRectaAB;
        public static bool GuieModoA;
        public static bool GuieModoB;
        public static bool GuieModoC;
        public static bool GuieCorrectionA;
        public static bool GuieCorrectionB;
        public static double GuieControlDoubleA;
        public static double GuieControlDoubleB;
        public static double GuieControlDoubleC;
        public static double GuiaCurvaAnchoLinea;
        public static string GuiaCurvaColorLinea;
        public static double GuiaCurvaZoomInfo;
        public static double GuiaHeadAnchoLinea;
        public static string GuiaHeadColorLinea;
        public static double GuiaHeadZoomInfo;
        public static double GuiaLineaAnchoLinea;
        public static string GuiaLineaColorLinea;
        public static double GuiaLineaZoomInfo;
        public static double GuiaParallelAnchoLinea;
        public static string GuiaParallelColorLinea;
        public static double GuiaParallelZoomInfo;
        public static double UmbralCurveDistanceToRect;
        public static double UmbralCurveDistanceToPointMin;
        public static double UmbralCurveDistanceToPointMax;
        public static double UmbralCurveGradesToRect;
        public static double UmbralHeadDistanceToRect;
        public static double UmbralHeadDistanceToPointMin;
        public static double UmbralHeadDistanceToPointMax;
        public static double UmbralHeadGradesToRect;

        public static string MachineColorTractor;
        public static string MachineColorTriangle;
        public static string MachineColorBar;
        public static string MachineColorBarB;
        public static float MachineAlfaTractor;
        public static float MachineAlfaTriangle;
        public static float MachineAlfaBar;
        public static int iCmPorLedF;
        public static bool ModoTrabajoBarra;
        public static bool BarLightWithAntReal;

        /// <summary>
        /// Opened under Registry.Users, the root of all user hives, not under the current user's
        /// key. The same path is used for both reading and writing.
        /// </summary>
        internal const string KeyRegistry = "Software\\quataTro\\BackInfoSect";

        /// <summary>
        /// Runs before the first use of any member, so every field holds its factory value even if
        /// the registry is never read.
        /// </summary>
        static BackInfoSect()
        {
            ValoresFabrica();
        }

        /// <summary>
        /// Colour text as stored, "R,G,B" (0 to 255 each), to the opaque ARGB value for
        /// Color.FromArgb. Throws on any other text.
        /// </summary>
        public static int ConvertStringColorToInt(string ColorText)
        {
            // Called on null text, Split throws. Text with two or four comma parts fails the count
            // check below and throws FormatException.
            string[] Rgb = ColorText.Split(',');
            if (Rgb.Length != 3)
                throw new FormatException(ColorText);
            // byte.Parse throws FormatException on non-numeric text and OverflowException for
            // values above 255 or below 0. FromArgb with three parts sets alpha to 255, so
            // "0,64,0" returns 0xFF004000, which as an int is -16760832.
            return Color.FromArgb(byte.Parse(Rgb[0]), byte.Parse(Rgb[1]), byte.Parse(Rgb[2])).ToArgb();
        }

        /// <summary>
        /// Sets every field declared above, including those of the nested classes. SectionsLength
        /// gets a new array, so any caller holding the old array keeps its old values.
        /// </summary>
        public static void ValoresFabrica()
        {
            Idioma = 0;
            VersionAppMain = 0;
            ToUpdateApplication = false;

            PathRunApplication = "";
            PathWorksJob = "";
            PathWorksApp = "";
            FileToJob = "";
            MapAppFile = "";
            // The doubled backslash in the source is one character in the value, so the text
            // stored is \Hard Disk.
            DriveUSB = "\\Hard Disk";
            DriveSD = "\\Storage Card";

            PortAntenaNumber = "COM1";
            PortAntenaSpeed = 19200;
            PortModuleNumber = "COM2";
            PortModuleSpeed = 19200;
            PortModuleMFRNumber = "COM3";
            PortModuleMFRSpeed = 19200;
            PortModuleSwicheraNumber = "COM4";
            PortModuleSwicheraSpeed = 19200;
            TypeAntena = 0;
            OffsetAntenaY = 0;

            AnchoLabor = 20;
            Zoom = 50;
            ZoomPerimetro = 2.5;
            MapAppZoomGrf = 1;
            SectionsCount = 5;
            // With SectionsCount 5, the first five lengths of 4 add up to 20, the factory
            // AnchoLabor. The two trailing slots are 0.
            SectionsLength = new float[] { 4, 4, 4, 4, 4, 0, 0 };
            SectionsOverPorcent = 0.5f;
            SectionsManualBack = 0;
            ForceSectionVirtualSpecial = false;
            DistanceBetweenNpzzle = 50;

            FirmwareModulePulve1 = FirmwareModulePulve.Version400;
            VariModeWorkSystem = ModeWorkSystem.Map;
            VariModeConsigna = ModeConsigna.Manual;
            ModeLightingMap = ModeLighting.Day;
            ModuleMFRMode1 = ModuleMFRMode.NoUse;
            ModuleSwichera1 = ModuleSwichera.NoUse;
            VariDosisManual = 0;
            VariDosisManual1 = 10;
            VariDosisManual2 = 20;
            VariDosisManual3 = 30;
            VariDosisManualKeySelected = 1;
            VariPanelConsignaManualEnable = true;
            RegLevelMinimumTank = 100;
            RegPorcentToleranceRegulation = 10;
            TestSpeed = 10;
            TestLxHa = 100;
            TestPower = 50;
            MenuConfModuloTestSolapa = 0;

            SpeedManualMode = false;
            SpeedManualEnableFuntion = false;
            SpeedManualValue = 10;
            SpeedAverageCount = 3;
            SpeedUmbralMin = 1.5;
            FilterSpeedZeroEnable = true;
            GradesAverageCount = 3;
            ReadGradesEnableWithSpeed = true;
            ReadGradesConditionSpeed = 2;
            iApertura = 90;
            DistanceOutReference = 5000;
            SimulatorAutoRef = false;
            SimulatorContinue = false;
            HoraAjusteGPS = 0;
            HoraAjusteDevice = 0;
            HoraToUpdateDevice = false;

            TimerPatron = 100;
            TimerRMCandVTG = 3;
            TimerBar = 3;
            TimerShp = 10;
            TimerSaveMapshp = 600;
            TimerUpdateCorteAll = 2;

            EnableInfoFabricante = false;
            EnableKeyOtherConf = true;
            EnablePanelCorteVirtualInfoTest = false;
            CommDisableMsnFail = false;
            ShpJobToReferenceToGps = false;

            ColorBackgroundDay = "0,64,0";
            ColorBackgroundNight = "0,0,0";
            ColorNoZolapado = "119,229,177";
            ColorPalygonInProcess = "119,229,177";
            DesDistanceRectToPoint = 0.4f;
            DistanceMinimumTwoPoint = 1;
            DistanceMaximumTwoPoint = 1;
            DesAngular = 5;
            FactorAjusteDiscriminacion = 1;
            FactorSolapamiento = 1.2f;
            MapJobEnableDiscriminate = true;
            MapJobEnableMarkAnticipo = false;
            MapJobFactorAjustmentSpeedAngular = 0.74f;
            MapShpAlfa = 0.6f;
            TypeOfZolapamiento = 0;
            SectAnticipoOnTimerMs = 200;
            SectAnticipoOffTimerMs = 200;
            CorVirProEnableAngularComponent = true;
            CuMaSpAnAverageCount = 3;
            CuMaTrayectoryAverageCount = 3;
            CuMaFactorAjustmentSpeedAngular = 1.3f;

            TypeOfGuie = TypesPoint.TypeCuves.CreateAB;
            ExtendRectaAB = 50;
            GuieModoA = true;
            GuieModoB = true;
            GuieModoC = true;
            GuieCorrectionA = true;
            GuieCorrectionB = true;
            GuieControlDoubleA = 18;
            GuieControlDoubleB = 50;
            GuieControlDoubleC = 1;
            GuiaCurvaAnchoLinea = 0.3;
            GuiaCurvaColorLinea = "119,229,177";
            GuiaCurvaZoomInfo = 1;
            GuiaHeadAnchoLinea = 0.6;
            GuiaHeadColorLinea = "119,229,177";
            GuiaHeadZoomInfo = 1;
            GuiaLineaAnchoLinea = 0.3;
            GuiaLineaColorLinea = "119,229,177";
            GuiaLineaZoomInfo = 1;
            GuiaParallelAnchoLinea = 0.4;
            GuiaParallelColorLinea = "119,229,177";
            GuiaParallelZoomInfo = 1;
            UmbralCurveDistanceToRect = 0.6;
            UmbralCurveDistanceToPointMin = 2.5;
            UmbralCurveDistanceToPointMax = 5;
            UmbralCurveGradesToRect = 18;
            UmbralHeadDistanceToRect = 0.6;
            UmbralHeadDistanceToPointMin = 2.5;
            UmbralHeadDistanceToPointMax = 5;
            UmbralHeadGradesToRect = 18;

            MachineColorTractor = "0,0,128";
            MachineColorTriangle = "255,255,255";
            MachineColorBar = "0,128,0";
            MachineColorBarB = "173,255,47";
            MachineAlfaTractor = 0.8f;
            MachineAlfaTriangle = 0.8f;
            MachineAlfaBar = 1;
            iCmPorLedF = 10;
            ModoTrabajoBarra = false;
            BarLightWithAntReal = false;

            MarchaR.EnableInvertHeading = true;
            MarchaR.DistanceMaxInvertToMarchaF = 20;
            MarchaR.DistanceToGetDirection = 0.5f;
            MarchaR.FilterLockAlgorithm = 15;
            MarchaR.TimeModeManual = 3;
            MarchaR.MarchaRModeHeadland1 = MarchaRModeHeadland.Disable;
            MarchaR.MarchaRModeNormal1 = MarchaRModeNormal.Disable;

            PlayStop.WithSpeedZero = ModesPlayStopSpeedZero.NotStop;
            PlayStop.ExternEnable = false;
            PlayStop.PlayToOffWithSections = true;
            PlayStop.SectionsToOffWithPlayInOff = false;

            DriftObjects.MapAppEnable = true;
            DriftObjects.BordeEnable = true;
            DriftObjects.MapJobEnable = true;
            DriftObjects.PatronEnable = true;
            DriftObjects.ValueInc = 0.1f;
        }

        /// <summary>
        /// Loads every field from the registry. Fields whose value is missing or does not read
        /// take the factory value; with no key at all, the factory values are also saved.
        /// </summary>
        public static void GetInfoFromRegistry()
        {
            // Resetting first means that a value missing from the key, or one that fails to
            // convert, ends up as the factory value. Anything set in memory before this call is
            // discarded.
            ValoresFabrica();
            // OpenSubKey opens the key read-only and returns null when the key does not exist, as
            // on a first start.
            RegistryKey rkFK = Registry.Users.OpenSubKey(KeyRegistry);
            if (rkFK == null)
            {
                // Writes the factory values just set, so the key exists on the next start. Nothing
                // is read in this case.
                SaveToRegistry();
                return;
            }
            // Passing false selects reading, and each Value call overwrites only the fields whose
            // stored text converts and validates.
            Exchange(rkFK, false);
            rkFK.Close();
        }

        /// <summary>
        /// Writes every field. A failure is shown to the user in a dialog instead of being thrown
        /// to the caller.
        /// </summary>
        public static void SaveToRegistry()
        {
            try
            {
                // CreateSubKey opens the key for writing and creates it if it is missing.
                RegistryKey rkFK = Registry.Users.CreateSubKey(KeyRegistry);
                // Fields are written in Exchange order. If a write throws, the values already
                // written stay in the key, and the remaining ones keep their old stored text.
                Exchange(rkFK, true);
                rkFK.Close();
            }
            catch
            {
                // Any failure to open or write the key ends here. The fixed message text does not
                // come from the language list, and no exception leaves the method.
                CMensajeOK Mensage = new CMensajeOK("Parametros", "Los parametros no pudieron ser grabados, verifique los permisos del sistema operativo");
                Mensage.ShowDialog();
                Mensage.Dispose();
            }
        }

        /// <summary>Writes (Save) or reads every field, one value per field.</summary>
        private static void Exchange(RegistryKey rkFK, bool Save)
        {
            // Each line both reads and writes under the same name, so stored names and fields
            // always match. Renaming a string here leaves the old stored value unread, and the
            // field falls back to its factory value.
            Value(rkFK, Save, "Idioma", ref Idioma);
            Value(rkFK, Save, "VersionAppMain", ref VersionAppMain);
            Value(rkFK, Save, "ToUpdateApplication", ref ToUpdateApplication);

            Value(rkFK, Save, "PathRunApplication", ref PathRunApplication);
            Value(rkFK, Save, "PathWorksJob", ref PathWorksJob);
            Value(rkFK, Save, "PathWorksApp", ref PathWorksApp);
            Value(rkFK, Save, "FileToJob", ref FileToJob);
            Value(rkFK, Save, "MapAppFile", ref MapAppFile);
            Value(rkFK, Save, "DriveUSB", ref DriveUSB);
            Value(rkFK, Save, "DriveSD", ref DriveSD);

            Value(rkFK, Save, "PortAntenaNumber", ref PortAntenaNumber);
            Value(rkFK, Save, "PortAntenaSpeed", ref PortAntenaSpeed);
            Value(rkFK, Save, "PortModuleNumber", ref PortModuleNumber);
            Value(rkFK, Save, "PortModuleSpeed", ref PortModuleSpeed);
            Value(rkFK, Save, "PortModuleMFRNumber", ref PortModuleMFRNumber);
            Value(rkFK, Save, "PortModuleMFRSpeed", ref PortModuleMFRSpeed);
            Value(rkFK, Save, "PortModuleSwicheraNumber", ref PortModuleSwicheraNumber);
            Value(rkFK, Save, "PortModuleSwicheraSpeed", ref PortModuleSwicheraSpeed);
            Value(rkFK, Save, "TypeAntena", ref TypeAntena);
            Value(rkFK, Save, "OffsetAntenaY", ref OffsetAntenaY);

            Value(rkFK, Save, "AnchoLabor", ref AnchoLabor);
            Value(rkFK, Save, "Zoom", ref Zoom);
            Value(rkFK, Save, "ZoomPerimetro", ref ZoomPerimetro);
            Value(rkFK, Save, "MapAppZoomGrf", ref MapAppZoomGrf);
            Value(rkFK, Save, "SectionsCount", ref SectionsCount);
            Value(rkFK, Save, "SectionsOverPorcent", ref SectionsOverPorcent);
            Value(rkFK, Save, "SectionsManualBack", ref SectionsManualBack);
            Value(rkFK, Save, "ForceSectionVirtualSpecial", ref ForceSectionVirtualSpecial);
            Value(rkFK, Save, "DistanceBetweenNpzzle", ref DistanceBetweenNpzzle);

            Value(rkFK, Save, "FirmwareModulePulve1", ref FirmwareModulePulve1);
            Value(rkFK, Save, "VariModeWorkSystem", ref VariModeWorkSystem);
            Value(rkFK, Save, "VariModeConsigna", ref VariModeConsigna);
            Value(rkFK, Save, "ModeLightingMap", ref ModeLightingMap);
            Value(rkFK, Save, "ModuleMFRMode1", ref ModuleMFRMode1);
            Value(rkFK, Save, "ModuleSwichera1", ref ModuleSwichera1);
            Value(rkFK, Save, "VariDosisManual", ref VariDosisManual);
            Value(rkFK, Save, "VariDosisManual1", ref VariDosisManual1);
            Value(rkFK, Save, "VariDosisManual2", ref VariDosisManual2);
            Value(rkFK, Save, "VariDosisManual3", ref VariDosisManual3);
            Value(rkFK, Save, "VariDosisManualKeySelected", ref VariDosisManualKeySelected);
            Value(rkFK, Save, "VariPanelConsignaManualEnable", ref VariPanelConsignaManualEnable);
            Value(rkFK, Save, "RegLevelMinimumTank", ref RegLevelMinimumTank);
            Value(rkFK, Save, "RegPorcentToleranceRegulation", ref RegPorcentToleranceRegulation);
            Value(rkFK, Save, "TestSpeed", ref TestSpeed);
            Value(rkFK, Save, "TestLxHa", ref TestLxHa);
            Value(rkFK, Save, "TestPower", ref TestPower);
            Value(rkFK, Save, "MenuConfModuloTestSolapa", ref MenuConfModuloTestSolapa);

            Value(rkFK, Save, "SpeedManualMode", ref SpeedManualMode);
            Value(rkFK, Save, "SpeedManualEnableFuntion", ref SpeedManualEnableFuntion);
            Value(rkFK, Save, "SpeedManualValue", ref SpeedManualValue);
            Value(rkFK, Save, "SpeedAverageCount", ref SpeedAverageCount);
            Value(rkFK, Save, "SpeedUmbralMin", ref SpeedUmbralMin);
            Value(rkFK, Save, "FilterSpeedZeroEnable", ref FilterSpeedZeroEnable);
            Value(rkFK, Save, "GradesAverageCount", ref GradesAverageCount);
            Value(rkFK, Save, "ReadGradesEnableWithSpeed", ref ReadGradesEnableWithSpeed);
            Value(rkFK, Save, "ReadGradesConditionSpeed", ref ReadGradesConditionSpeed);
            Value(rkFK, Save, "iApertura", ref iApertura);
            Value(rkFK, Save, "DistanceOutReference", ref DistanceOutReference);
            Value(rkFK, Save, "SimulatorAutoRef", ref SimulatorAutoRef);
            Value(rkFK, Save, "SimulatorContinue", ref SimulatorContinue);
            Value(rkFK, Save, "HoraAjusteGPS", ref HoraAjusteGPS);
            Value(rkFK, Save, "HoraAjusteDevice", ref HoraAjusteDevice);
            Value(rkFK, Save, "HoraToUpdateDevice", ref HoraToUpdateDevice);

            Value(rkFK, Save, "TimerPatron", ref TimerPatron);
            Value(rkFK, Save, "TimerRMCandVTG", ref TimerRMCandVTG);
            Value(rkFK, Save, "TimerBar", ref TimerBar);
            Value(rkFK, Save, "TimerShp", ref TimerShp);
            Value(rkFK, Save, "TimerSaveMapshp", ref TimerSaveMapshp);
            Value(rkFK, Save, "TimerUpdateCorteAll", ref TimerUpdateCorteAll);

            Value(rkFK, Save, "EnableInfoFabricante", ref EnableInfoFabricante);
            Value(rkFK, Save, "EnableKeyOtherConf", ref EnableKeyOtherConf);
            Value(rkFK, Save, "EnablePanelCorteVirtualInfoTest", ref EnablePanelCorteVirtualInfoTest);
            Value(rkFK, Save, "CommDisableMsnFail", ref CommDisableMsnFail);
            Value(rkFK, Save, "ShpJobToReferenceToGps", ref ShpJobToReferenceToGps);

            Value(rkFK, Save, "ColorBackgroundDay", ref ColorBackgroundDay);
            Value(rkFK, Save, "ColorBackgroundNight", ref ColorBackgroundNight);
            Value(rkFK, Save, "ColorNoZolapado", ref ColorNoZolapado);
            Value(rkFK, Save, "ColorPalygonInProcess", ref ColorPalygonInProcess);
            Value(rkFK, Save, "DesDistanceRectToPoint", ref DesDistanceRectToPoint);
            Value(rkFK, Save, "DistanceMinimumTwoPoint", ref DistanceMinimumTwoPoint);
            Value(rkFK, Save, "DistanceMaximumTwoPoint", ref DistanceMaximumTwoPoint);
            Value(rkFK, Save, "DesAngular", ref DesAngular);
            Value(rkFK, Save, "FactorAjusteDiscriminacion", ref FactorAjusteDiscriminacion);
            Value(rkFK, Save, "FactorSolapamiento", ref FactorSolapamiento);
            Value(rkFK, Save, "MapJobEnableDiscriminate", ref MapJobEnableDiscriminate);
            Value(rkFK, Save, "MapJobEnableMarkAnticipo", ref MapJobEnableMarkAnticipo);
            Value(rkFK, Save, "MapJobFactorAjustmentSpeedAngular", ref MapJobFactorAjustmentSpeedAngular);
            Value(rkFK, Save, "MapShpAlfa", ref MapShpAlfa);
            Value(rkFK, Save, "TypeOfZolapamiento", ref TypeOfZolapamiento);
            Value(rkFK, Save, "SectAnticipoOnTimerMs", ref SectAnticipoOnTimerMs);
            Value(rkFK, Save, "SectAnticipoOffTimerMs", ref SectAnticipoOffTimerMs);
            Value(rkFK, Save, "CorVirProEnableAngularComponent", ref CorVirProEnableAngularComponent);
            Value(rkFK, Save, "CuMaSpAnAverageCount", ref CuMaSpAnAverageCount);
            Value(rkFK, Save, "CuMaTrayectoryAverageCount", ref CuMaTrayectoryAverageCount);
            Value(rkFK, Save, "CuMaFactorAjustmentSpeedAngular", ref CuMaFactorAjustmentSpeedAngular);

            Value(rkFK, Save, "TypeOfGuie", ref TypeOfGuie);
            Value(rkFK, Save, "ExtendRectaAB", ref ExtendRectaAB);
            Value(rkFK, Save, "GuieModoA", ref GuieModoA);
            Value(rkFK, Save, "GuieModoB", ref GuieModoB);
            Value(rkFK, Save, "GuieModoC", ref GuieModoC);
            Value(rkFK, Save, "GuieCorrectionA", ref GuieCorrectionA);
            Value(rkFK, Save, "GuieCorrectionB", ref GuieCorrectionB);
            Value(rkFK, Save, "GuieControlDoubleA", ref GuieControlDoubleA);
            Value(rkFK, Save, "GuieControlDoubleB", ref GuieControlDoubleB);
            Value(rkFK, Save, "GuieControlDoubleC", ref GuieControlDoubleC);
            Value(rkFK, Save, "GuiaCurvaAnchoLinea", ref GuiaCurvaAnchoLinea);
            Value(rkFK, Save, "GuiaCurvaColorLinea", ref GuiaCurvaColorLinea);
            Value(rkFK, Save, "GuiaCurvaZoomInfo", ref GuiaCurvaZoomInfo);
            Value(rkFK, Save, "GuiaHeadAnchoLinea", ref GuiaHeadAnchoLinea);
            Value(rkFK, Save, "GuiaHeadColorLinea", ref GuiaHeadColorLinea);
            Value(rkFK, Save, "GuiaHeadZoomInfo", ref GuiaHeadZoomInfo);
            Value(rkFK, Save, "GuiaLineaAnchoLinea", ref GuiaLineaAnchoLinea);
            Value(rkFK, Save, "GuiaLineaColorLinea", ref GuiaLineaColorLinea);
            Value(rkFK, Save, "GuiaLineaZoomInfo", ref GuiaLineaZoomInfo);
            Value(rkFK, Save, "GuiaParallelAnchoLinea", ref GuiaParallelAnchoLinea);
            Value(rkFK, Save, "GuiaParallelColorLinea", ref GuiaParallelColorLinea);
            Value(rkFK, Save, "GuiaParallelZoomInfo", ref GuiaParallelZoomInfo);
            Value(rkFK, Save, "UmbralCurveDistanceToRect", ref UmbralCurveDistanceToRect);
            Value(rkFK, Save, "UmbralCurveDistanceToPointMin", ref UmbralCurveDistanceToPointMin);
            Value(rkFK, Save, "UmbralCurveDistanceToPointMax", ref UmbralCurveDistanceToPointMax);
            Value(rkFK, Save, "UmbralCurveGradesToRect", ref UmbralCurveGradesToRect);
            Value(rkFK, Save, "UmbralHeadDistanceToRect", ref UmbralHeadDistanceToRect);
            Value(rkFK, Save, "UmbralHeadDistanceToPointMin", ref UmbralHeadDistanceToPointMin);
            Value(rkFK, Save, "UmbralHeadDistanceToPointMax", ref UmbralHeadDistanceToPointMax);
            Value(rkFK, Save, "UmbralHeadGradesToRect", ref UmbralHeadGradesToRect);

            Value(rkFK, Save, "MachineColorTractor", ref MachineColorTractor);
            Value(rkFK, Save, "MachineColorTriangle", ref MachineColorTriangle);
            Value(rkFK, Save, "MachineColorBar", ref MachineColorBar);
            Value(rkFK, Save, "MachineColorBarB", ref MachineColorBarB);
            Value(rkFK, Save, "MachineAlfaTractor", ref MachineAlfaTractor);
            Value(rkFK, Save, "MachineAlfaTriangle", ref MachineAlfaTriangle);
            Value(rkFK, Save, "MachineAlfaBar", ref MachineAlfaBar);
            Value(rkFK, Save, "iCmPorLedF", ref iCmPorLedF);
            Value(rkFK, Save, "ModoTrabajoBarra", ref ModoTrabajoBarra);
            Value(rkFK, Save, "BarLightWithAntReal", ref BarLightWithAntReal);

            // The dot is part of the value name, not a subkey, so these values sit in the same key
            // as all the others.
            Value(rkFK, Save, "MarchaR.EnableInvertHeading", ref MarchaR.EnableInvertHeading);
            Value(rkFK, Save, "MarchaR.DistanceMaxInvertToMarchaF", ref MarchaR.DistanceMaxInvertToMarchaF);
            Value(rkFK, Save, "MarchaR.DistanceToGetDirection", ref MarchaR.DistanceToGetDirection);
            Value(rkFK, Save, "MarchaR.FilterLockAlgorithm", ref MarchaR.FilterLockAlgorithm);
            Value(rkFK, Save, "MarchaR.TimeModeManual", ref MarchaR.TimeModeManual);
            Value(rkFK, Save, "MarchaR.MarchaRModeHeadland1", ref MarchaR.MarchaRModeHeadland1);
            Value(rkFK, Save, "MarchaR.MarchaRModeNormal1", ref MarchaR.MarchaRModeNormal1);

            Value(rkFK, Save, "PlayStop.WithSpeedZero", ref PlayStop.WithSpeedZero);
            Value(rkFK, Save, "PlayStop.ExternEnable", ref PlayStop.ExternEnable);
            Value(rkFK, Save, "PlayStop.PlayToOffWithSections", ref PlayStop.PlayToOffWithSections);
            Value(rkFK, Save, "PlayStop.SectionsToOffWithPlayInOff", ref PlayStop.SectionsToOffWithPlayInOff);

            Value(rkFK, Save, "DriftObjects.MapAppEnable", ref DriftObjects.MapAppEnable);
            Value(rkFK, Save, "DriftObjects.BordeEnable", ref DriftObjects.BordeEnable);
            Value(rkFK, Save, "DriftObjects.MapJobEnable", ref DriftObjects.MapJobEnable);
            Value(rkFK, Save, "DriftObjects.PatronEnable", ref DriftObjects.PatronEnable);
            Value(rkFK, Save, "DriftObjects.ValueInc", ref DriftObjects.ValueInc);

            // The section lengths are one value, "4;4;4;4;4;0;0".
            string Lengths = string.Join(";", SectionsLength);
            // Lengths is passed by ref. On read it is replaced by the stored text if there is one;
            // otherwise it keeps the join of the current array, so the parse below rebuilds the
            // same values.
            Value(rkFK, Save, "SectionsLength", ref Lengths);
            try
            {
                // Runs after a save as well, where it reparses the text just written and replaces
                // SectionsLength with an equal new array. Any entry that is not a float throws,
                // and the catch leaves the array unchanged.
                float[] Read = Array.ConvertAll(Lengths.Split(';'), float.Parse);
                // A stored list of a different count, such as "3;3;3" against seven entries, is
                // dropped as a whole.
                if (Read.Length == SectionsLength.Length)
                    SectionsLength = Read;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Save: writes Field as text (an enum as its number). Read: sets Field from the value
        /// Name; a value that is missing, does not convert, is no member of the enum or is no
        /// "R,G,B" colour (for the Color... fields) leaves Field as it is.
        /// </summary>
        private static void Value<T>(RegistryKey rkFK, bool Save, string Name, ref T Field)
        {
            // Save and read share this method, so each field's name appears only once in Exchange.
            if (Save)
            {
                // An enum is written as its number, for example Version400 as "400". Other types
                // go through Convert.ToString, which writes a null string as empty text and
                // numbers in the current culture's format.
                rkFK.SetValue(Name, Field is Enum ? Convert.ToInt32(Field).ToString() : Convert.ToString(Field));
                return;
            }
            try
            {
                // A value stored as a non-text registry type fails this cast, and the catch keeps
                // the field. A missing value returns null.
                string Text = (string)rkFK.GetValue(Name);
                // For a missing value the field keeps what it already holds, which after
                // GetInfoFromRegistry's reset is the factory value.
                if (Text == null)
                    return;
                // Every field whose name contains "Color" is a string. The conversion result is
                // discarded; only the exception matters, because it sends bad colour text to the
                // catch.
                if (Name.IndexOf("Color") >= 0)
                    ConvertStringColorToInt(Text);
                // Enums are parsed from their number, and other types use Convert.ChangeType. So a
                // bool needs "True" or "False" ("1" throws), and a ushort above 65535 throws
                // OverflowException.
                T Read = typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), Convert.ToInt32(Text)) : (T)Convert.ChangeType(Text, typeof(T));
                // An enum number that names no member, for example 3 for MarchaRModeNormal, is
                // ignored. Non-enum values are always accepted once they convert.
                if (!typeof(T).IsEnum || Enum.IsDefined(typeof(T), Read))
                    Field = Read;
            }
            catch
            {
                // A bad value keeps the factory value.
            }
        }
    }
}
