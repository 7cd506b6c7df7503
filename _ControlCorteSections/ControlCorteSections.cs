/*
 * Drives a row of ControlSection buttons and exchanges comma-separated text commands with a
 * spraying module over a serial port. Received bytes arrive on the SerialPort event thread. There
 * they are split into newline-ended lines, checked against their checksum and parked in static
 * mailboxes with pending flags. The host then calls ProccesMsnReceived, and
 * ProccesMsnReceived36_03 for test lines, to parse them into InfoModule, InfoMain, Fail,
 * DebuggerRam and InfoTestReceived and to raise the play, stop and mode-change events. The SendMsn
 * methods build frames whose section bitmask is read from ListSections; the level, sync, test and
 * debugger-read senders also advance a missed-reply counter that any valid incoming line resets.
 * Layout setters rebuild the buttons through AddRemoveControlSections, which creates them only
 * when the mode is not NoUse and adding is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _ControlSection;
using _FuncionesRS232;
using _SectClassAux;

namespace _ControlCorteSections
{
    /// <summary>
    /// The nested ReceivedMessages, Fail, DebuggerRam, InfoTestReceived and Status types hold
    /// static fields, so every instance of this control shares one receive buffer, one set of
    /// mailboxes and one set of failure and test values.
    /// </summary>
    public class ControlCorteSections : UserControl
    {
        // --------------------------------------------------------
        // --------------------------------------------------------
        // --------------------------------------------------------     
        struct ReceivedMessages
        {
            /// <summary>
            /// Everything in this struct is static. The serial receive handler writes it on the
            /// port's event thread, and the processing methods read it on whatever thread the host
            /// calls them from.
            /// </summary>
            public static int retryLimit = 3;
            public static bool isEnabled = true;

            /// <summary>
            /// checksumErrors counts lines whose carried checksum differs from the recomputed one.
            /// exceptionCount counts lines or whole reads that threw, such as a checksum-valid line
            /// with fewer than three comma fields. Both counters only ever grow.
            /// </summary>
            public static int checksumErrors;     //Errores de CRC
            public static int exceptionCount;     //Errores en paquetes

            //Flags de llegada de paquetes segun el modo
            public static volatile bool pendingModuleMsg = false;
            public static volatile bool pendingMainMsg = false;
            public static volatile bool pendingSectionMsg = false;
            public static volatile bool pendingResetMsg = false;
            public static volatile bool pendingTestMsg = false;
            public static volatile bool pendingDebugMsg = false;

            //Buffer de entrada de datos recibido
            public static string rxBuffer = "";
            /// <summary>
            /// rxBuffer keeps the unfinished text after the last '\n'. Each of these six strings
            /// holds only the latest complete line of its type, so a second line of the same type
            /// arriving before processing replaces the first. Its pending flag, set after the
            /// string is stored, tells the processing methods there is something to parse.
            /// </summary>
            public static string moduleMsg;
            public static string mainMsg;
            public static string sectionMsg;
            public static string resetMsg;
            public static string testMsg;
            public static string debugMsg;
        }

        /// <summary>
        /// Failure state filled from two sources. Bits 3 to 5 of the module line's flag byte set
        /// the three Flag fields directly, while the section line stores four raw bytes and derives
        /// the flags from whether they are nonzero. SomeFail is true whenever any flag is.
        /// </summary>
        public class Fail
        {
            public static bool SomeFail = false;
            public static bool FlagSection = false;
            public static bool FlagRegulator = false;
            public static bool FlagMaster = false;
            public static byte SectionVcc = 0;
            public static byte SectionFail = 0;
            public static byte Regulator = 0;
            public static byte Master = 0;
        }

        /// <summary>
        /// Raw text of fields 3, 4 and 5 of the debug line, kept unparsed; NewData is raised after
        /// all three are replaced.
        /// </summary>
        public static class DebuggerRam
        {
            public static bool NewData = false;
            public static string AddH = String.Empty;
            public static string CountH = String.Empty;
            public static string DataH = String.Empty;
        }

        /// <summary>
        /// Six floats parsed from fields 3 to 8 of the test line by ProccesMsnReceived36_03.
        /// </summary>
        public struct InfoTestReceived
        {
            public static float LxHa;
            public static float Error;
            public static float TermProportional;
            public static float TermIntegral;
            public static float Output;
            public static float LxM;
        }        
        

        //Estructura para status de net comunicaciones
        public struct TStatusRs232
        {
            /// <summary>
            /// Number of counted sends since the last line that passed its checksum. Once it
            /// exceeds 5, the sender sets Fail.
            /// </summary>
            internal int missedCount;       //Timeout de espera para la llega de un mest
            public bool Fail;           //Flag de no comunicacion
            public bool NewMsn;          //Nuevo paquete recibido
        }

        /// <summary>
        /// Fail starts true in the constructor and becomes false only when a line with a matching
        /// checksum arrives.
        /// </summary>
        public TStatusRs232 StatusRs232;

        //Estructura para la informacion de la maquina
        public struct TInfoAcum
        {
            /// <summary>
            /// Ha, Tn and Time come from fields 3, 4 and 5 of the main line, parsed with the
            /// invariant culture so a dot is the decimal separator.
            /// </summary>
            public float Ha;       //Hectareas de trabajo acumuladas
            public float Tn;
            public float Time;
        }

        public struct Status
        {
            /// <summary>
            /// Set true by the receive handler whenever a checksum-valid reset line arrives; in
            /// this class it is only ever assigned true.
            /// </summary>
            public static bool ResetModuloActive;
        }

        public TInfoAcum InfoMain;        

        //Variables
        bool cEnableModulo = false;
        /// <summary>
        /// While this is false, AddRemoveControlSections leaves existing buttons alone in every
        /// mode except NoUse, so most layout setters then only store their value.
        /// </summary>
        bool cEnableAddControls = false;
        /// <summary>
        /// Starts at NoUse, so no section buttons exist until another mode is assigned and a
        /// rebuild with adding enabled follows.
        /// </summary>
        SectionsModeWork cModeWork = SectionsModeWork.NoUse;
        int cCountSections = 7;
        int cMarginTopBotton = 2;
        int cMarginInterSection = 5;
        int cMarginLeft = 60;
        int cMarginRight = 60;
        /// <summary>
        /// Used only when auto width is off; with auto width on, the button width is computed from
        /// the control's width.
        /// </summary>
        int cSectionWidth = 95;
        Font cSectionFont = new Font("Microsoft Sans Serif", 14, FontStyle.Bold);
        Color cSectionFontColor = Color.White;
        Color cSectionBackColor = Color.Gray;
        Color cSectionStateOffColor = Color.Black;
        Color cSectionStateOnLeftColor = Color.Green;
        Color cSectionStateOnRightColor = Color.Red;        
        int cSectionPorcenjeTop = 70;        

        /// <summary>
        /// Last seen PlayExtern value, shared by both processing methods so that one play edge,
        /// reported in either, raises PlayTrigger or StopTrigger only once.
        /// </summary>
        bool FlagPulso = false;
        /// <summary>
        /// Last seen ReguladoraAuto and SectionsAuto values; ProccesMsnReceived raises a
        /// mode-change event when the incoming bit differs from these.
        /// </summary>
        bool FlagUpDownRegulator = false;
        bool FlagSectionsModeWork = false;

        private IContainer components;
        /// <summary>
        /// Opened through PortConfAndOpen or OpenPort. Every send method writes only while it is
        /// open, and its DataReceived event feeds the receive side.
        /// </summary>
        private System.IO.Ports.SerialPort Serial_Rs_232;
        public PictureBox pictureBoxOptions;
        public Label labelInfoReg;
        public Label labelInfoSec;

        //Constantes
        public FirmwareModulePulve FirmwareModule = FirmwareModulePulve.Version400;

        /// <summary>
        /// Selects how the section bitmask is written in SYN and RTS frames. 100 and 260 send the
        /// low 8 bits as a plain number, while 400 and 600 send the full value padded to five
        /// digits.
        /// </summary>
        public enum FirmwareModulePulve
        {
            Version100 = 100,
            Version260 = 260,
            Version400 = 400,
            Version600 = 600,
        }

        /// <summary>
        /// Module state decoded from the module line: three mode bits from its flag byte, then two
        /// rates and the tank level from fields 4 to 6.
        /// </summary>
        public struct CInfoModule
        {
            public bool PlayExtern;
            public bool ReguladoraAuto;
            public bool SectionsAuto;
            public float LxM;
            public float LxHa;
            /// <summary>
            /// Parsed from hex in the module line. SendMsnSetLevelTank also overwrites it locally
            /// with the level the host requests.
            /// </summary>
            public UInt16 LevelTank;            
        }

        public CInfoModule InfoModule = new CInfoModule();
        /// <summary>
        /// When true, button width is derived so the row fills the space between the margins. When
        /// false, cSectionWidth is used and the row is centred.
        /// </summary>
        bool c_AutoAjustWidthSecctions = true; 

        /// <summary>
        /// One entry per button in creation order. Index i matches the label i+1 and bit i of the
        /// section masks, and AddRemoveControlSections keeps it in step with Controls.
        /// </summary>
        public List<ControlSection> ListSections = new List<ControlSection>();
        bool cSectionForceSectionVirtualSpecial = false;

        /// <summary>
        /// Gates the section loop of SendMsnToSyncroAuto and UpdateSetSectionsVirtual; when false,
        /// those loops neither touch buttons nor set mask bits.
        /// </summary>
        bool cEnableSecctionOffWithPlay = true;
        /// <summary>
        /// When true, manual sync follows Play: while stopped, buttons get UPlay false and no bits
        /// are sent. When false, buttons stay playing and manual bits are sent regardless of Play.
        /// </summary>
        bool cEnableSecctionOffWithPlayModeManual = false;

        /// <summary>
        /// Setting UCountSections here runs a rebuild, but with the mode still NoUse it only
        /// clears. The control therefore starts with no section buttons and with the link marked as
        /// failed.
        /// </summary>
        public ControlCorteSections()
        {
            InitializeComponent();
            Height = 37;
            Width = 800;
            UCountSections = 3;

            //Estado inicial
            StatusRs232.Fail = true;
        }

        // --------------------------------------------------------
        // --------------------------------------------------------
        // --------------------------------------------------------
        #region => Propiedades CCSection

        public bool UEnableModulo
        {
            get { return cEnableModulo; }
            set { cEnableModulo = value; }
        }

        public bool UEnableAddControls
        {
            get { return cEnableAddControls; }
            set
            {
                cEnableAddControls = value;

                // Setting true rebuilds at once and leaves adding enabled, so later margin, font
                // and colour changes rebuild too. Setting false only stops future rebuilds.
                if (cEnableAddControls == true)
                {
                    AddRemoveControlSections();
                    Refresh();
                }
            }
        }

        public SectionsModeWork UModeWork
        {
            get { return cModeWork; }
            set
            {
                // Changing the mode does not rebuild. Switching to NoUse keeps the existing
                // buttons until some setter runs AddRemoveControlSections, which then removes them
                // all.
                cModeWork = value;

                switch (cModeWork)
                {
                    case SectionsModeWork.Test3State:
                        labelInfoSec.Text = "MANUAL";
                        break;
                    case SectionsModeWork.Virtual:
                        labelInfoSec.Text = "AUTOMATICO";
                        break;
                    case SectionsModeWork.NoUse:
                        labelInfoSec.Text = "INVÁLIDO";
                        break;
                    case SectionsModeWork.TestOnOff:
                        labelInfoSec.Text = "TEST";
                        break;
                    case SectionsModeWork.Manual:
                        labelInfoSec.Text = "MANUAL";
                        break;
                    case SectionsModeWork.Auto:
                        labelInfoSec.Text = "AUTOMATICO";
                        break;
                }

                for (int i = 0; i < ListSections.Count; i++)
                {
                    ListSections[i].UModeWork = cModeWork;
                }
            }
        }

        public bool UEnableSecctionOffWithPlay
        {
            get { return cEnableSecctionOffWithPlay; }
            set { cEnableSecctionOffWithPlay = value; }
        }

        public bool UEnableSecctionOffWithPlayModeManual
        {
            get { return cEnableSecctionOffWithPlayModeManual; }
            set { cEnableSecctionOffWithPlayModeManual = value; }
        }

        public int UCountSections
        {
            get { return cCountSections; }
            set
            {
                cCountSections = value;

                // Adding is forced on just for this rebuild and then switched off. The new count
                // therefore applies even if UEnableAddControls was never set, and afterwards an
                // earlier UEnableAddControls = true is cleared. A count of zero leaves the old
                // buttons, because the rebuild returns before clearing.
                cEnableAddControls = true;
                AddRemoveControlSections();
                cEnableAddControls = false;

                Refresh();
            }
        }

        public int UMarginTopBotton
        {
            get { return cMarginTopBotton; }
            set
            {
                // Like the margin, font and colour setters below, this rebuilds only when adding
                // is enabled; otherwise the value waits for the next rebuild. In NoUse the rebuild
                // removes all buttons.
                cMarginTopBotton = value;
                AddRemoveControlSections();

                Refresh();
            }
        }

        public int UMarginInterSection
        {
            get { return cMarginInterSection; }
            set
            {
                cMarginInterSection = value;
                AddRemoveControlSections();

                Refresh();
            }
        }

        public int UMarginLeft
        {
            get { return cMarginLeft; }
            set
            {
                cMarginLeft = value;
                AddRemoveControlSections();

                Refresh();
            }
        }

        public int UMarginRight
        {
            get { return cMarginRight; }
            set
            {
                cMarginRight = value;
                AddRemoveControlSections();

                Refresh();
            }
        }

        public bool UModeAutoAjustWidthSection
        {
            get { return c_AutoAjustWidthSecctions; }
            // Unlike the other layout properties, this does not rebuild; it takes effect at the
            // next rebuild.
            set { c_AutoAjustWidthSecctions = value; }
        }

        // --------------------------------------------------------
        // --------------------------------------------------------
        // --------------------------------------------------------
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// Runs on the serial port's event thread, not the UI thread, so it only updates static
        /// mailboxes and counters and never touches controls. Each call reads just the bytes
        /// available now, which may be part of a line, several lines, or both.
        /// </summary>
        private void Serial_Rs_232_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {

                string LineBuffer;
                string[] ListStrByte;
                int Index;
                string MsnType = String.Empty;
                string FrDirMsn = String.Empty;

                int Count = Serial_Rs_232.BytesToRead;
                byte[] bBufferL = new byte[Count];
                Serial_Rs_232.Read(bBufferL, 0, Count);

                String NewLine = System.Text.Encoding.UTF8.GetString(bBufferL, 0, bBufferL.Length);

                // New text is appended to the leftover tail and the whole is split at '\n'. For
                // example, a tail of "$AB" plus "C,1\n$D" gives ["$ABC,1", "$D"]: the first
                // element is processed and "$D" becomes the new tail.
                ReceivedMessages.rxBuffer += NewLine;

                ListStrByte = ReceivedMessages.rxBuffer.Split('\n');

                // With no '\n' yet, the split has one element and the buffer stays as it is until
                // more bytes come.
                if (ListStrByte.Length > 1)
                {
                    // The last element is always the unfinished remainder; when the data ends with
                    // '\n', it is the empty string.
                    ReceivedMessages.rxBuffer = ListStrByte[ListStrByte.Length - 1];

                    for (Index = 0; Index < ListStrByte.Length - 1; Index++)
                    {
                        // Each line has its own try, so a malformed line is counted and skipped
                        // without losing the lines after it.
                        try
                        {

                        byte bChkscreceived = CFuncionesRS232.ChecksumNMEAExtract(ListStrByte[Index]);
                        byte bchksc = byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(ListStrByte[Index]), System.Globalization.NumberStyles.HexNumber);
                        // The checksum carried in the line is compared with one recomputed by
                        // ChecksumNMEAGenerar, whose hex text is parsed into a byte. Any matching
                        // line, even one of an unrecognised type, resets the missed counter and
                        // clears Fail.
                        if (bChkscreceived == bchksc)
                        {
                            //Reset el estado comunicacion
                            StatusRs232.missedCount = 0;
                            StatusRs232.Fail = false;

                            LineBuffer = ListStrByte[Index];
                            // Index 1 is the message type and index 2 a direction letter. A line
                            // with fewer than three fields throws here, after the link status was
                            // already reset, and is counted in exceptionCount.
                            string[] s = LineBuffer.Split(',');
                            MsnType = (s)[1];
                            FrDirMsn = (s)[2];

                            // A line is stored only for an exact type and direction pair: the
                            // first four types with S, the last two with H. Any other combination
                            // is dropped after resetting the link status.
                            if (MsnType == "EGS" && FrDirMsn == "S")
                            {
                                ReceivedMessages.mainMsg = ListStrByte[Index];
                                ReceivedMessages.pendingMainMsg = true;
                                StatusRs232.NewMsn = true;
                            }
                            else if (MsnType == "FUS" && FrDirMsn == "S")
                            {
                                ReceivedMessages.moduleMsg = ListStrByte[Index];
                                ReceivedMessages.pendingModuleMsg = true;
                                StatusRs232.NewMsn = true;
                            }
                            else if (MsnType == "EUD" && FrDirMsn == "S")
                            {
                                ReceivedMessages.sectionMsg = ListStrByte[Index];
                                ReceivedMessages.pendingSectionMsg = true;
                                StatusRs232.NewMsn = true;
                            }
                            else if (MsnType == "EUS" && FrDirMsn == "S")
                            {
                                ReceivedMessages.resetMsg = ListStrByte[Index];
                                ReceivedMessages.pendingResetMsg = true;
                                StatusRs232.NewMsn = true;

                                // Besides filling its mailbox, a reset line also sets the shared
                                // Status flag.
                                Status.ResetModuloActive = true;
                            }
                            else if (MsnType == "EFS" && FrDirMsn == "H")
                            {
                                ReceivedMessages.testMsg = ListStrByte[Index];
                                ReceivedMessages.pendingTestMsg = true;
                                StatusRs232.NewMsn = true;
                            }
                            else if (MsnType == "ERH" && FrDirMsn == "H")
                            {
                                ReceivedMessages.debugMsg = ListStrByte[Index];
                                ReceivedMessages.pendingDebugMsg = true;
                                StatusRs232.NewMsn = true;
                            }
                        }
                        else
                        {
                            // A mismatched checksum drops the line without touching the link
                            // status.
                            ReceivedMessages.checksumErrors++;
                        }
                        }
                        catch
                        {
                            ReceivedMessages.exceptionCount++;
                        }
                    }
                }
            }
            catch
            {
                // A failure while reading or decoding the chunk is counted once, and that chunk is
                // not processed.
                ReceivedMessages.exceptionCount++;
            }
        }

        //Este metodo se debe llamar por el exterior cada vez que se recibe un mesaje. De esta forma soluciono
        //el tema de la comunicacion entre usuarios.
        public void ProccesMsnReceived()
        {
            // Must be called by the host; events raised here run on the caller's thread. It parses
            // whichever of the module, main, section and debug mailboxes are pending, in that
            // order, and leaves test and reset lines alone.
            StatusRs232.NewMsn = false;

            string[] Values;

            if (ReceivedMessages.pendingModuleMsg)
            {
                // The flag is cleared before parsing, so a line that fails to parse is dropped
                // rather than retried.
                ReceivedMessages.pendingModuleMsg = false;

                Values = ReceivedMessages.moduleMsg.Split(',');
                Byte TempByte;
                try
                {
                    // Field 3 is a hex flag byte. For example, "2C" is 44, binary 101100, so
                    // IsBitSet reports bits 2, 3 and 5: sections auto, regulator failure and
                    // master failure.
                    TempByte = System.Convert.ToByte(Values[3], 16);
                    InfoModule.PlayExtern = CFuncionesRS232.IsBitSet(TempByte, 0);
                    InfoModule.ReguladoraAuto = CFuncionesRS232.IsBitSet(TempByte, 1);
                    InfoModule.SectionsAuto = CFuncionesRS232.IsBitSet(TempByte, 2);

                    Fail.FlagRegulator = CFuncionesRS232.IsBitSet(TempByte, 3);
                    Fail.FlagSection = CFuncionesRS232.IsBitSet(TempByte, 4);
                    Fail.FlagMaster = CFuncionesRS232.IsBitSet(TempByte, 5);

                    if (Fail.FlagRegulator == false && Fail.FlagSection == false && Fail.FlagMaster == false)
                    {
                        Fail.SomeFail = false;
                    }
                    else
                    {
                        Fail.SomeFail = true;
                    }

                    // Only a change fires an event: false to true raises PlayTrigger, true to
                    // false raises StopTrigger, and repeated lines with the same bit fire nothing.
                    if (FlagPulso == false && InfoModule.PlayExtern == true)
                    {
                        FlagPulso = InfoModule.PlayExtern;
                        OnPlayTrigger(EventArgs.Empty);
                    }
                    if (FlagPulso == true && InfoModule.PlayExtern == false)
                    {
                        FlagPulso = InfoModule.PlayExtern;
                        OnStopTrigger(EventArgs.Empty);
                    }

                    // A change in either direction raises one event, and the handler reads
                    // InfoModule to learn the new mode, which is already stored.
                    if ((FlagUpDownRegulator == false && InfoModule.ReguladoraAuto == true) ||
                        (FlagUpDownRegulator == true && InfoModule.ReguladoraAuto == false))
                    {
                        FlagUpDownRegulator = InfoModule.ReguladoraAuto;
                        OnChangeModeRegulator(EventArgs.Empty);
                    }

                    if ((FlagSectionsModeWork == false && InfoModule.SectionsAuto == true) ||
                        (FlagSectionsModeWork == true && InfoModule.SectionsAuto == false))
                    {
                        FlagSectionsModeWork = InfoModule.SectionsAuto;
                        OnChangeModeSections(EventArgs.Empty);
                    }

                    // The rates and level are parsed after the events are raised, so handlers
                    // still see the previous values. A parse failure here keeps the old values,
                    // while the flags and events above have already been applied.
                    InfoModule.LxM = System.Convert.ToSingle(Values[4], System.Globalization.CultureInfo.InvariantCulture);
                    InfoModule.LxHa = System.Convert.ToSingle(Values[5], System.Globalization.CultureInfo.InvariantCulture);
                    InfoModule.LevelTank = System.Convert.ToUInt16(Values[6], 16);
                }
                catch
                {

                }
            }

            if (ReceivedMessages.pendingMainMsg)
            {
                ReceivedMessages.pendingMainMsg = false;

                // If one of fields 3 to 5 fails to parse, the earlier ones keep their new values.
                Values = ReceivedMessages.mainMsg.Split(',');
                try
                {
                    InfoMain.Ha = System.Convert.ToSingle(Values[3], System.Globalization.CultureInfo.InvariantCulture);
                    InfoMain.Tn = System.Convert.ToSingle(Values[4], System.Globalization.CultureInfo.InvariantCulture);
                    InfoMain.Time = System.Convert.ToSingle(Values[5], System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {

                }
            }

            //Fail
            if (ReceivedMessages.pendingSectionMsg)
            {
                ReceivedMessages.pendingSectionMsg = false;
                Values = ReceivedMessages.sectionMsg.Split(',');
                try
                {
                    // Processed after the module line, so when both are pending, this line's
                    // failure fields win. For example, fields "00","01","00","00" give SectionVcc
                    // 1, FlagSection and SomeFail true, and the regulator and master flags false.
                    Fail.SomeFail = false;
                    Fail.FlagSection = false;
                    Fail.SectionFail = System.Convert.ToByte(Values[3], 16);
                    if (Fail.SectionFail != 0)
                    {
                        Fail.FlagSection = true;
                        Fail.SomeFail = true;
                    }
                    Fail.SectionVcc = System.Convert.ToByte(Values[4], 16);
                    if (Fail.SectionVcc != 0)
                    {
                        Fail.FlagSection = true;
                        Fail.SomeFail = true;
                    }

                    Fail.FlagRegulator = false;
                    Fail.Regulator = System.Convert.ToByte(Values[5], 16);
                    if (Fail.Regulator != 0)
                    {
                        Fail.FlagRegulator = true;
                        Fail.SomeFail = true;
                    }

                    Fail.FlagMaster = false;
                    Fail.Master = System.Convert.ToByte(Values[6], 16);
                    if (Fail.Master != 0)
                    {
                        Fail.FlagMaster = true;
                        Fail.SomeFail = true;
                    }
                }
                catch
                {

                }
            }

            //DebuggerRam Received
            if (ReceivedMessages.pendingDebugMsg)
            {
                ReceivedMessages.pendingDebugMsg = false;
                Values = ReceivedMessages.debugMsg.Split(',');
                // At least six fields are needed, so a shorter debug line is ignored without
                // counting.
                if (Values.Length > 5)
                {
                    try
                    {
                        DebuggerRam.AddH = Values[3];
                        DebuggerRam.CountH = Values[4];
                        DebuggerRam.DataH = Values[5];

                        DebuggerRam.NewData = true;
                    }
                    catch
                    {
                    }
                }
            }
        }

        //Este metodo se debe llamar por el exterior cada vez que se recibe un mesaje. De esta forma soluciono
        //el tema de la comunicacion entre usuarios.
        public void ProccesMsnReceived36_03()
        {
            // Separate entry point for test lines: fields 3 to 8 are floats and field 9 a hex flag
            // byte whose bits 0 to 2 update the same InfoModule modes. Only the play edge raises
            // events here. Regulator and sections mode changes are stored without their events and
            // without updating FlagUpDownRegulator or FlagSectionsModeWork, so the next module
            // line compares against the older values.
            if (ReceivedMessages.pendingTestMsg)
            {
                ReceivedMessages.pendingTestMsg = false;

                string[] Values = ReceivedMessages.testMsg.Split(',');
                Byte TempByte;
                try
                {
                    InfoTestReceived.LxHa = System.Convert.ToSingle(Values[3], System.Globalization.CultureInfo.InvariantCulture);
                    InfoTestReceived.Error = System.Convert.ToSingle(Values[4], System.Globalization.CultureInfo.InvariantCulture);
                    InfoTestReceived.TermProportional = System.Convert.ToSingle(Values[5], System.Globalization.CultureInfo.InvariantCulture);
                    InfoTestReceived.TermIntegral = System.Convert.ToSingle(Values[6], System.Globalization.CultureInfo.InvariantCulture);
                    InfoTestReceived.Output = System.Convert.ToSingle(Values[7], System.Globalization.CultureInfo.InvariantCulture);
                    InfoTestReceived.LxM = System.Convert.ToSingle(Values[8], System.Globalization.CultureInfo.InvariantCulture);
                    TempByte = System.Convert.ToByte(Values[9], 16);

                    InfoModule.PlayExtern = CFuncionesRS232.IsBitSet(TempByte, 0);
                    InfoModule.ReguladoraAuto = CFuncionesRS232.IsBitSet(TempByte, 1);
                    InfoModule.SectionsAuto = CFuncionesRS232.IsBitSet(TempByte, 2);

                    if (FlagPulso == false && InfoModule.PlayExtern == true)
                    {
                        FlagPulso = InfoModule.PlayExtern;
                        OnPlayTrigger(EventArgs.Empty);
                    }
                    if (FlagPulso == true && InfoModule.PlayExtern == false)
                    {
                        FlagPulso = InfoModule.PlayExtern;
                        OnStopTrigger(EventArgs.Empty);
                    }
                }
                catch
                {

                }
            }
        }

        #endregion
        // --------------------------------------------------------
        // --------------------------------------------------------
        // --------------------------------------------------------
        #region => Eventos CCSection

        private void pictureBoxOptions_Click(object sender, EventArgs e)
        {
            OnClickOptions(EventArgs.Empty);
        }

        /// <summary>
        /// Used only when UModeAutoAjustWidthSection is false.
        /// </summary>
        public int USectionWidth
        {
            get { return cSectionWidth; }
            set
            {
                cSectionWidth = value;

                AddRemoveControlSections();
                Refresh();
            }
        }

        public Font UFont
        {
            get { return cSectionFont; }
            set
            {
                cSectionFont = value;

                AddRemoveControlSections();
                Refresh();
            }
        }

        public Color USectionFontColor
        {
            get { return cSectionFontColor; }
            set
            {
                cSectionFontColor = value;

                AddRemoveControlSections();
                Refresh();
            }
        }

        /// <summary>
        /// The only appearance setter that restyles existing buttons in place instead of
        /// rebuilding, so it works even while adding is disabled.
        /// </summary>
        public Color USectionBackColor
        {
            get { return cSectionBackColor; }
            set
            {
                cSectionBackColor = value;

                for (int i = 0; i < ListSections.Count; i++)
                {
                    ListSections[i].BackColor = cSectionBackColor;
                    ListSections[i].DrawInfo();
                }

                Refresh();
            }
        }

        public Color USectionStateOffColor
        {
            get { return cSectionStateOffColor; }
            set
            {
                cSectionStateOffColor = value;

                AddRemoveControlSections();
                Refresh();
            }
        }

        public Color USectionStateOnLeftColor
        {
            get { return cSectionStateOnLeftColor; }
            set
            {
                cSectionStateOnLeftColor = value;

                AddRemoveControlSections();
                Refresh();
            }
        }

        public Color USectionStateOnRightColor
        {
            get { return cSectionStateOnRightColor; }
            set
            {
                cSectionStateOnRightColor = value;

                AddRemoveControlSections();
                Refresh();
            }
        }

        public int USectionPorcenjeTop
        {
            get { return cSectionPorcenjeTop; }
            set
            {
                cSectionPorcenjeTop = value;

                AddRemoveControlSections();
                Refresh();
            }
        }

        public bool USectionForceSectionVirtualSpecial
        {
            get { return cSectionForceSectionVirtualSpecial; }
            set
            {
                cSectionForceSectionVirtualSpecial = value;

                AddRemoveControlSections();
                Refresh();
            }
        }
        
        //------------Evento ClickOptions
        public event EventHandler ClickOptions;

        protected virtual void OnClickOptions(EventArgs e)
        {
            if (ClickOptions != null)
                ClickOptions(this, e);
        }

        //------------Evento ChangeModeRegulator
        public event EventHandler ChangeModeRegulator;

        /// <summary>
        /// Raised from ProccesMsnReceived when the regulator-auto bit of a module line changes.
        /// </summary>
        protected virtual void OnChangeModeRegulator(EventArgs e)
        {
            if (ChangeModeRegulator != null)
                ChangeModeRegulator(this, e);
        }

        //------------Evento ChangeModeSections
        public event EventHandler ChangeModeSections;

        /// <summary>
        /// Raised from ProccesMsnReceived when the sections-auto bit of a module line changes.
        /// </summary>
        protected virtual void OnChangeModeSections(EventArgs e)
        {
            if (ChangeModeSections != null)
                ChangeModeSections(this, e);
        }

        public event EventHandler PlayTrigger;

        /// <summary>
        /// Raised on a false-to-true edge of the play bit from either processing method.
        /// </summary>
        protected virtual void OnPlayTrigger(EventArgs e)
        {
            if (PlayTrigger != null)
                PlayTrigger(this, e);
        }

        public event EventHandler StopTrigger;

        /// <summary>
        /// Raised on a true-to-false edge of the play bit from either processing method.
        /// </summary>
        protected virtual void OnStopTrigger(EventArgs e)
        {
            if (StopTrigger != null)
                StopTrigger(this, e);
        }
        

        /// <summary>
        /// Attached to each button's MouseDown during a rebuild; the sender is the clicked button.
        /// </summary>
        private void ControlSections_MouseDown(object sender, MouseEventArgs e)
        {
            ControlSection ParentSection = (ControlSection)sender;

            switch (cModeWork)
            {
                case SectionsModeWork.Test3State:
                    {
                        // A click on an off button turns it on, on the opposite side from the last
                        // one used; a click on an on button turns it off. For example, Off with
                        // last OnRight becomes OnLeft, the next click gives Off, and the click
                        // after that gives OnRight.
                        if (ParentSection.UStateFull == SectionState.Off)
                        {
                            if (ParentSection.UStateFullLast == SectionState.OnRight)
                            {
                                ParentSection.UStateFull = SectionState.OnLeft;
                                ParentSection.UStateFullLast = SectionState.OnLeft;
                            }
                            else
                            {
                                ParentSection.UStateFull = SectionState.OnRight;
                                ParentSection.UStateFullLast = SectionState.OnRight;
                            }
                        }
                        else
                        {
                            ParentSection.UStateFull = SectionState.Off;
                        }
                        break;
                    }
                // Manual and TestOnOff toggle the simple manual state that the manual sync and
                // test frames read as mask bits.
                case SectionsModeWork.Manual:
                    {
                        ParentSection.UStateSimpleManual = !ParentSection.UStateSimpleManual;
                        break;
                    }
                // Auto and Virtual ignore clicks, since their state comes from the sync methods
                // and UpdateSetSectionsVirtual.
                case SectionsModeWork.Auto:
                    {
                        break;
                    }
                case SectionsModeWork.Virtual:
                    {
                        break;
                    }
                case SectionsModeWork.TestOnOff:
                    {
                        ParentSection.UStateSimpleManual = !ParentSection.UStateSimpleManual;
                        break;
                    }
            }
        }

        #endregion
        // --------------------------------------------------------
        // --------------------------------------------------------
        // --------------------------------------------------------
        #region => Metodos publicos

        private void AddRemoveControlSections()
        {
            // Tears down and recreates the section buttons from the stored settings. In NoUse it
            // removes every button whatever the adding flag; otherwise it does nothing unless
            // adding is enabled and the count is nonzero.
            int iIndice;
            int Top = cMarginTopBotton;
            int Left;
            int SectionWidthAuto;

            ControlSection pControl;

            // ToList takes a snapshot, so removing from Controls inside the loop does not disturb
            // the enumeration. The labels and picture box are not ControlSection and stay in
            // place.
            if (cModeWork == SectionsModeWork.NoUse)
            {
                //Eliminar la todos los controles
                foreach (Control Ctrl in this.Controls.Cast<Control>().ToList())
                {
                    if (Ctrl is ControlSection)
                    {
                        this.Controls.Remove(Ctrl);
                        Ctrl.Dispose();
                    }
                }
                ListSections.Clear();
            }

            if (cModeWork != SectionsModeWork.NoUse)
            {

                if (cEnableAddControls == true)
                {
                    // Returning here skips the clear below, so the old buttons survive a change to
                    // zero.
                    if (cCountSections == 0) //Si la cantidad de secciones es igual a cero retorna.
                    {
                        return;
                    }

                    //Eliminar la totales controles
                    foreach (Control Ctrl in this.Controls.Cast<Control>().ToList())
                    {
                        if (Ctrl is ControlSection)
                        {
                            this.Controls.Remove(Ctrl);
                            Ctrl.Dispose();
                        }
                    }
                    // Buttons are disposed and the list cleared before recreation, so a rebuild
                    // discards every button's previous state.
                    ListSections.Clear();


                    //AutoAjustWidthSecctions

                    if (c_AutoAjustWidthSecctions == true)
                    {
                        //Calcular el ancho de la seccion
                        SectionWidthAuto = (this.Width - cMarginLeft - cMarginRight - (cCountSections + 1) * cMarginInterSection) / cCountSections;
                        // Auto width splits the space between the margins into equal buttons, with
                        // one more gap than buttons. With Width 800, margins 60 and 60, gap 5 and
                        // 3 buttons: (800 - 60 - 60 - 4*5) / 3 = 220, and Left is 65, then 290 and
                        // 515, the last ending at 735. Integer division drops leftover pixels.
                        Left = cMarginLeft + cMarginInterSection;
                    }
                    else
                    {
                        SectionWidthAuto = cSectionWidth;
                        // Fixed width centres the row. With Width 800, width 95, gap 5 and 3
                        // buttons: Left = (800 - 285 - 10) / 2 = 252. A row wider than the control
                        // gives a negative Left.
                        Left = (this.Width - cCountSections * SectionWidthAuto - (cCountSections - 1) * cMarginInterSection) / 2; ;
                    }

                    //Crear e insertar las secciones   
                    for (iIndice = 0; iIndice < cCountSections; iIndice++)
                    {
                        // Height leaves cMarginTopBotton above and below, and Top is that same
                        // margin for every button.
                        pControl = new ControlSection(SectionWidthAuto, this.Height - cMarginTopBotton - cMarginTopBotton);
                        pControl.Height = this.Height - cMarginTopBotton - cMarginTopBotton;
                        pControl.Width = SectionWidthAuto;
                        pControl.Top = Top;
                        pControl.UFont = cSectionFont;
                        pControl.UTextColor = cSectionFontColor;
                        pControl.BackColor = cSectionBackColor;
                        pControl.UStateOnLeftColor = cSectionStateOnLeftColor;
                        pControl.UStateOnRightColor = cSectionStateOnRightColor;
                        pControl.UStateOffColor = cSectionStateOffColor;
                        // New buttons start off, with no remembered side and no manual or auto
                        // state.
                        pControl.UStateFull = SectionState.Off;
                        pControl.UStateFullLast = SectionState.Off;
                        pControl.UStateSimpleManual = false;
                        pControl.UStateSimpleAuto = false;
                        pControl.UModeWork = cModeWork;
                        // Each button sits one width plus one gap to the right of the previous
                        // one, and its label is its 1-based position.
                        pControl.Left = Left + iIndice * (SectionWidthAuto + cMarginInterSection);
                        pControl.UNumber = (iIndice + 1).ToString();
                        pControl.UPorcenjeTop = cSectionPorcenjeTop;
                        pControl.UForceSectionVirtualSpecial = cSectionForceSectionVirtualSpecial;

                        // The old buttons were disposed above, so each new button gets this
                        // handler once.
                        pControl.MouseDown += ControlSections_MouseDown;

                        pControl.DrawInfo();

                        // ListSections and Controls are filled in the same order, keeping index i
                        // tied to mask bit i in the send methods.
                        ListSections.Add(pControl);

                        this.Controls.Add(pControl);
                    }
                }
            }
        }

        /// <summary>
        /// Only changes settings; the port stays closed until OpenPort or PortConfAndOpen is
        /// called.
        /// </summary>
        public void PortConfig(String PortModuleNumber, Int32 PortModuleSpeed)
        {
            //Cerrar el puerto actual
            if (Serial_Rs_232.IsOpen)
            {
                Serial_Rs_232.Close();
            }

            Serial_Rs_232.PortName = PortModuleNumber;
            Serial_Rs_232.BaudRate = PortModuleSpeed;
        }

        /// <summary>
        /// Closes, reconfigures and opens the port, discarding bytes already waiting so the receive
        /// handler does not read them. Any exception from Open, such as a missing or busy port,
        /// returns false.
        /// </summary>
        public bool PortConfAndOpen(String PortModuleNumber, Int32 PortModuleSpeed)
        {
            //Cerrar el puerto actual
            if (Serial_Rs_232.IsOpen)
            {
                Serial_Rs_232.Close();
            }

            Serial_Rs_232.PortName = PortModuleNumber;
            Serial_Rs_232.BaudRate = PortModuleSpeed;

            try
            {
                Serial_Rs_232.Open();
                Serial_Rs_232.DiscardInBuffer();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void ClosePort()
        {
            if (Serial_Rs_232.IsOpen)
            {
                Serial_Rs_232.Close();
            }
        }

        /// <summary>
        /// Also returns true when the port was already open; in that case the input buffer is not
        /// discarded.
        /// </summary>
        public bool OpenPort()
        {
            try
            {
                if (Serial_Rs_232.IsOpen == false)
                {
                    Serial_Rs_232.Open();
                    Serial_Rs_232.DiscardInBuffer();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void InfoMainClear(TypesPoint.TypeClearInfo TypeClear)
        {
            string Msn = string.Empty;
            // Each outgoing frame is "$PC_ARD", a command word and its fields, all
            // comma-separated, then the literal text <CR>. The checksum text from
            // ChecksumNMEAGenerar is computed over all of that and appended, followed by the
            // literal text <LF>. Both markers are plain characters, not control codes. Here the
            // field is the enum's integer value.
            Msn = "$PC" + "_ARD" + "," + "REA" + "," + string.Format("{0}", (int)TypeClear) + "," + "<CR>";
            Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";
            if (Serial_Rs_232.IsOpen == true)
                Serial_Rs_232.Write(Msn);
        }

        public void MsnJobMainClear()
        {
            string Msn = string.Empty;
            // Same frame shape, with no fields after the command word.
            Msn = "$PC" + "_ARD" + "," + "RIS" + "," + "<CR>";
            Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";
            if (Serial_Rs_232.IsOpen == true)
                Serial_Rs_232.Write(Msn);
        }

        public void MsnJobParallelClear()
        {
            string Msn = string.Empty;
            Msn = "$PC" + "_ARD" + "," + "REG" + "," + "<CR>";
            Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";
            if (Serial_Rs_232.IsOpen == true)
                Serial_Rs_232.Write(Msn);
        }
        public bool IsPortOpen()
        {            
            return Serial_Rs_232.IsOpen;
        }

        /// <summary>
        /// Sets button i's manual state from bit i of Value as reported by IsBitSet, so bit 0
        /// drives the button labelled 1.
        /// </summary>
        public void UpdateSetSectionsManual(ushort Value)
        {
            for (int i = 0; i < ListSections.Count; i++)
            {
                ListSections[i].UStateSimpleManual = CFuncionesRS232.IsBitSet(Value, i);
            }
        }

        /// <summary>
        /// Mirrors the section loop of SendMsnToSyncroAuto without sending. With the option on,
        /// Play copies Valvules into the auto states, and stop marks buttons as not playing while
        /// keeping their auto state. The loop indexes ListSections by Valvules position, so
        /// Valvules needs no more entries than there are buttons.
        /// </summary>
        public void UpdateSetSectionsVirtual(bool Play, bool[] Valvules)
        {
            for (int i = 0; i < Valvules.Length; i++)
            {
                if (cEnableSecctionOffWithPlay)
                {
                    if (Play)
                    {
                        ListSections[i].UPlay = true;
                        ListSections[i].UStateSimpleAuto = Valvules[i];
                    }
                    else
                    {
                        ListSections[i].UPlay = false;
                    }
                }
            }
        }

        private bool pSectionsAnyActive = false;
        /// <summary>
        /// Builds the manual bitmask with one bit per button by index and refreshes
        /// SectionsAnyActive as a side effect. The cast keeps only the low 16 bits.
        /// </summary>
        public UInt16 UpdateGetSectionsManual()
        {
            pSectionsAnyActive = false;

            int TempValveGroup = 0;
            for (int i = 0; i < ListSections.Count; i++)
            {
                if (ListSections[i].UStateSimpleManual)
                {
                    CFuncionesRS232.BitSet(ref TempValveGroup, i);
                    pSectionsAnyActive = true;
                }
            }

            return (UInt16)TempValveGroup;
        }

        //Indica si alguna seccion esta activa
        public bool SectionsAnyActive
        {
            // Reflects the last call to UpdateGetSectionsManual, not the buttons' current state.
            get { return pSectionsAnyActive; }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The serial port was created inside components, so disposing the container also
            // disposes the port.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the serial port at 19200 baud with its DataReceived handler, plus the options
        /// picture and the two status labels. The section buttons are added later by
        /// AddRemoveControlSections.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlCorteSections));
            this.Serial_Rs_232 = new System.IO.Ports.SerialPort(this.components);
            this.pictureBoxOptions = new System.Windows.Forms.PictureBox();
            this.labelInfoReg = new System.Windows.Forms.Label();
            this.labelInfoSec = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Serial_Rs_232
            // 
            this.Serial_Rs_232.BaudRate = 19200;
            this.Serial_Rs_232.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.Serial_Rs_232_DataReceived);
            // 
            // pictureBoxOptions
            // 
            this.pictureBoxOptions.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.pictureBoxOptions, "pictureBoxOptions");
            this.pictureBoxOptions.Name = "pictureBoxOptions";
            this.pictureBoxOptions.Click += new System.EventHandler(this.pictureBoxOptions_Click);
            // 
            // labelInfoReg
            // 
            resources.ApplyResources(this.labelInfoReg, "labelInfoReg");
            this.labelInfoReg.ForeColor = System.Drawing.Color.White;
            this.labelInfoReg.Name = "labelInfoReg";
            // 
            // labelInfoSec
            // 
            resources.ApplyResources(this.labelInfoSec, "labelInfoSec");
            this.labelInfoSec.ForeColor = System.Drawing.Color.White;
            this.labelInfoSec.Name = "labelInfoSec";
            // 
            // ControlCorteSections
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.labelInfoSec);
            this.Controls.Add(this.labelInfoReg);
            this.Controls.Add(this.pictureBoxOptions);
            this.Name = "ControlCorteSections";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        public void SendMsnResetFallos()
        {
            string Msn = string.Empty;
            Msn = "$PC" + "_ARD" + "," + "PGR" + "," + "<CR>";
            Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";
            if (Serial_Rs_232.IsOpen)
                Serial_Rs_232.Write(Msn);
        }

        public void SendMsnSetModesWork(ValvuleRegModeWork RegMode, SectionsModeWork SectMode)
        {
            string Msn = string.Empty;
            // Both modes are cast to byte and sent as plain decimal numbers.
            Msn = "$PC" + "_ARD" + "," + "MTR" + "," + string.Format("{0}", (byte)RegMode) + "," + string.Format("{0}", (byte)SectMode) + "," + "<CR>";
            Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";

            if (Serial_Rs_232.IsOpen)
                Serial_Rs_232.Write(Msn);
        }

        public void SendMsnSetModesWorkRegulator(ValvuleRegModeWork RegMode)
        {
            string Msn = string.Empty;
            Msn = "$PC" + "_ARD" + "," + "MTV" + "," + string.Format("{0}", (byte)RegMode) + "," + "<CR>";
            Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";
            if (Serial_Rs_232.IsOpen)
                Serial_Rs_232.Write(Msn);
        }

        public void SendMsnSetModesWorkSections(SectionsModeWork SectMode)
        {
            string Msn = string.Empty;
            Msn = "$PC" + "_ARD" + "," + "MTS" + "," + string.Format("{0}", (byte)SectMode) + "," + "<CR>";
            Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";
            if (Serial_Rs_232.IsOpen)
                Serial_Rs_232.Write(Msn);
        }

        public void SendMsnSetLevelTank(UInt16 Level)
        {
            string Msn = string.Empty;

            // The local level is updated before sending, so InfoModule.LevelTank shows the
            // requested value even when the port is closed, until a module line overwrites it.
            InfoModule.LevelTank = Level;

            // D5 pads to five digits, so 250 is sent as 00250.
            Msn = "$PC" + "_ARD" + "," + "NTQ" + "," + string.Format("{0:D5}", Level) + "," + "<CR>";
            Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";
            if (Serial_Rs_232.IsOpen)
                Serial_Rs_232.Write(Msn);

            // While the module is enabled, each counted send raises missedCount, even with the
            // port closed. Starting from 0, the sixth send without a valid line in between makes
            // it 6, which exceeds 5 and sets Fail.
            if (cEnableModulo)
            {
                StatusRs232.missedCount++;
                if (StatusRs232.missedCount > 5)
                {
                    StatusRs232.Fail = true;
                }
            }
        }

        public void SendMsnToSyncroAuto(bool Play, bool KeyUpReg, bool KeyDownReg, float Speed, float SetpointLxHa, bool[] Valvules)
        {
            string Msn = string.Empty;
            byte TempByte = 0;

            // Flag byte: bit 0 is play, set only when the module is enabled; bits 1 and 2 are the
            // regulator up and down keys.
            if (Play && cEnableModulo)
            {
                CFuncionesRS232.BitSet(ref TempByte, 0);
            }

            if (KeyUpReg)
            {
                CFuncionesRS232.BitSet(ref TempByte, 1);
            }
            if (KeyDownReg)
            {
                CFuncionesRS232.BitSet(ref TempByte, 2);
            }

            // Valvules is walked by index into ListSections, so it needs no more entries than
            // there are buttons. While playing, each button is marked playing, its auto state
            // copied and its bit set when on. When stopped, buttons are marked not playing and no
            // bits are sent.
            int ValvuleGroup = 0;
            for (int i = 0; i < Valvules.Length; i++)
            {
                if (cEnableSecctionOffWithPlay)
                {
                    if (Play)
                    {
                        ListSections[i].UPlay = true;
                        ListSections[i].UStateSimpleAuto = Valvules[i];

                        if (ListSections[i].UStateSimpleAuto)
                        {
                            CFuncionesRS232.BitSet(ref ValvuleGroup, i);
                        }
                    }
                    else
                    {
                        ListSections[i].UPlay = false;
                    }
                }
            }

            // Speed and setpoint go out with three decimals and a dot, so 12.5 becomes 12.500.
            switch (FirmwareModule)
            {
                case FirmwareModulePulve.Version100:
                case FirmwareModulePulve.Version260:

                    // Older firmware gets only the low byte as plain decimal, so a mask of 300
                    // goes out as 44. Newer firmware gets the full value padded to five digits, so
                    // 300 goes out as 00300.
                    ValvuleGroup = (ValvuleGroup & 0xFF);

                    Msn = "$"  + "PC_ARD" + "," + "SYN" + "," + string.Format("{0}", TempByte) + "," +
                    Speed.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + "," + SetpointLxHa.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + ",";
                    Msn = Msn + string.Format("{0}", ValvuleGroup) + "," + "<CR>";
                    break;


                case FirmwareModulePulve.Version400:
                case FirmwareModulePulve.Version600:

                    Msn = "$PC_ARD" + "," + "SYN" + "," + string.Format("{0}", TempByte) + "," +
                                            Speed.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + "," + SetpointLxHa.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + "," +
                                            string.Format("{0:D5}", ValvuleGroup) + "," + "<CR>";
                    break;
            }

            //Agregar el chksum
            Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";
            //Enviar el mensaje.
            if (Serial_Rs_232.IsOpen)
                Serial_Rs_232.Write(Msn);

            // Counted toward the missed-reply limit in the same way as SendMsnSetLevelTank.
            if (cEnableModulo)
            {
                StatusRs232.missedCount++;
                if (StatusRs232.missedCount > 5)
                {
                    StatusRs232.Fail = true;
                }
            }
        }

        /// <summary>
        /// Same SYN frame and flag byte as the auto version, but the mask comes from the buttons'
        /// manual states over all of ListSections.
        /// </summary>
        public void SendMsnToSyncroManual(bool Play, bool KeyUpReg, bool KeyDownReg,
            float Speed, float SetpointLxHa)
        {
            string Msn = string.Empty;
            byte TempByte = 0;
            if (Play && cEnableModulo)
            {
                //Setear el bit 0 del byte de banderas para iniciar con el funcionamiento
                CFuncionesRS232.BitSet(ref TempByte, 0);
            }

            if (KeyUpReg)
            {
                CFuncionesRS232.BitSet(ref TempByte, 1);
            }
            if (KeyDownReg)
            {
                CFuncionesRS232.BitSet(ref TempByte, 2);
            }

            //Obtener el estado de cada seccion
            int ValvuleGroup = 0;

            for (int i = 0; i < ListSections.Count; i++)
            {
                // With the option on, stopping marks buttons not playing and sends no bits. With
                // it off, buttons stay playing and their manual bits are sent whether or not Play
                // is set.
                if (cEnableSecctionOffWithPlayModeManual)
                {
                    if (Play)
                    {
                        ListSections[i].UPlay = true;
                        if (ListSections[i].UStateSimpleManual)
                        {
                            CFuncionesRS232.BitSet(ref ValvuleGroup, i);
                        }
                    }
                    else
                    {
                        ListSections[i].UPlay = false;
                    }
                }
                else
                {
                    ListSections[i].UPlay = true;
                    if (ListSections[i].UStateSimpleManual)
                    {
                        CFuncionesRS232.BitSet(ref ValvuleGroup, i);
                    }
                }
            }


            // Mask formatting per firmware matches SendMsnToSyncroAuto: low byte in plain decimal
            // for 100 and 260, five padded digits for 400 and 600.
            switch (FirmwareModule)
            {
                case FirmwareModulePulve.Version100:
                case FirmwareModulePulve.Version260:

                    ValvuleGroup = (ValvuleGroup & 0xFF);

                    Msn = "$" + "PC_ARD" + "," + "SYN" + "," + string.Format("{0}", TempByte) + "," +
                    Speed.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + "," + SetpointLxHa.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + ",";
                    Msn = Msn + string.Format("{0}", ValvuleGroup) + "," + "<CR>";
                    break;

                case FirmwareModulePulve.Version400:
                case FirmwareModulePulve.Version600:

                    Msn = "$PC_ARD" + "," + "SYN" + "," + string.Format("{0}", TempByte) + "," +
                                            Speed.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + "," + SetpointLxHa.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + "," +
                                            string.Format("{0:D5}", ValvuleGroup) + "," + "<CR>";
                    break;
            }

            Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";

            if (Serial_Rs_232.IsOpen)
                Serial_Rs_232.Write(Msn);

            if (cEnableModulo)
            {
                StatusRs232.missedCount++;
                if (StatusRs232.missedCount > 5)
                {
                    StatusRs232.Fail = true;
                }
            }
        }

        //Metodo utlizado para setear la potencia, si el pc quiere correrlo en test
        public void SendMsnTest(bool Play, bool KeyUpReg, bool KeyDownReg, bool ModoReg, Int32 Speed, int SetpointLxHa, byte Power)
        {
            //$PC_ARD,RTS,Potencia[00 a FF],Secciones[00 a FF],Flags[XXXXXXXD|S¨],Velocidad[400a1188],setpoint LxHa[00 a FF],<CR>

            string Msn = string.Empty;
            // Sends an RTS frame only in TestOnOff and a SYS frame only in Test3State. In any
            // other mode nothing is written, but the missed counter still advances.
            int ValvuleGroup = 0;
            byte TempByteFlags = 0;

            switch (FirmwareModule)
            {
                case FirmwareModulePulve.Version100:
                case FirmwareModulePulve.Version260:

                    ValvuleGroup = 0;
                    TempByteFlags = 0;

                    Msn = string.Empty;

                    //Modo Manual del test, if, si no entonces simple manual(no se hace nada).
                    if (cModeWork == SectionsModeWork.TestOnOff)
                    {
                        // The mask uses the manual states, one bit per button by index.
                        for (int i = 0; i < ListSections.Count; i++)
                        {
                            if (ListSections[i].UStateSimpleManual)
                            {
                                CFuncionesRS232.BitSet(ref ValvuleGroup, i);
                            }
                        }

                        // The flag layout differs from the SYN frame: bit 0 is the up key, bit 1
                        // the down key, bit 2 play (not gated by UEnableModulo) and bit 3 ModoReg.
                        if (KeyUpReg)
                            CFuncionesRS232.BitSet(ref TempByteFlags, 0);
                        else
                            CFuncionesRS232.BitClear(ref TempByteFlags, 0);
                        if (KeyDownReg)
                            CFuncionesRS232.BitSet(ref TempByteFlags, 1);
                        else
                            CFuncionesRS232.BitClear(ref TempByteFlags, 1);
                        if (Play)
                            CFuncionesRS232.BitSet(ref TempByteFlags, 2);
                        else
                            CFuncionesRS232.BitClear(ref TempByteFlags, 2);
                        if (ModoReg)
                            CFuncionesRS232.BitSet(ref TempByteFlags, 3);
                        else
                            CFuncionesRS232.BitClear(ref TempByteFlags, 3);

                        ValvuleGroup = (ValvuleGroup & 0xFF);

                        // Older firmware: the low 8 bits of the mask, Power and the flags are
                        // plain decimal, Speed is an integer, and the setpoint is padded to five
                        // digits, so 120 is sent as 00120.
                        Msn = "$" + "PC_ARD" + "," + "RTS" + "," + string.Format("{0}", Power) + "," + string.Format("{0}", ValvuleGroup) + "," + string.Format("{0}", TempByteFlags);

                        Msn = Msn + "," + string.Format("{0}", Speed) + "," + string.Format("{0:D5}", SetpointLxHa) + "," + "<CR>";
                        Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";

                        if (Serial_Rs_232.IsOpen)
                            Serial_Rs_232.Write(Msn);
                    }

                    break;

                case FirmwareModulePulve.Version400:
                case FirmwareModulePulve.Version600:

                    ValvuleGroup = 0;
                    TempByteFlags = 0;

                    Msn = string.Empty;

                    //Modo Manual del test, if, si no entonces simple manual(no se hace nada).
                    if (cModeWork == SectionsModeWork.TestOnOff)
                    {
                        for (int i = 0; i < ListSections.Count; i++)
                        {
                            if (ListSections[i].UStateSimpleManual)
                            {
                                CFuncionesRS232.BitSet(ref ValvuleGroup, i);
                            }
                        }

                        if (KeyUpReg)
                            CFuncionesRS232.BitSet(ref TempByteFlags, 0);
                        else
                            CFuncionesRS232.BitClear(ref TempByteFlags, 0);
                        if (KeyDownReg)
                            CFuncionesRS232.BitSet(ref TempByteFlags, 1);
                        else
                            CFuncionesRS232.BitClear(ref TempByteFlags, 1);
                        if (Play)
                            CFuncionesRS232.BitSet(ref TempByteFlags, 2);
                        else
                            CFuncionesRS232.BitClear(ref TempByteFlags, 2);
                        if (ModoReg)
                            CFuncionesRS232.BitSet(ref TempByteFlags, 3);
                        else
                            CFuncionesRS232.BitClear(ref TempByteFlags, 3);

                        // Newer firmware sends the same fields, but with the mask padded to five
                        // digits.
                        Msn = "$" + "PC_ARD" + "," + "RTS" + "," + string.Format("{0}", Power) + "," + string.Format("{0:D5}", ValvuleGroup) + "," + string.Format("{0}", TempByteFlags);

                        Msn = Msn + "," + string.Format("{0}", Speed) + "," + string.Format("{0:D5}", SetpointLxHa) + "," + "<CR>";
                        Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";

                        if (Serial_Rs_232.IsOpen)
                            Serial_Rs_232.Write(Msn);
                    }
                    break;
            }

            // SYS carries Power, the flag byte and exactly eight section fields: 0 for off, 1 for
            // OnLeft, 2 for OnRight. Buttons past the eighth are left out, and missing ones are
            // sent as 0.
            if (cModeWork == SectionsModeWork.Test3State)
            {
                Msn = string.Empty;

                //$PC_ARD,SYS,Potencia,Flags,Secciones,1,1,1,1,1,1,1,1,0,0,0,0,0,0,0,0<CR><LF>
                //Flags
                //RF RegUp, RB RegDown, S Start, AM Automanual
                TempByteFlags = 0;
                if (KeyUpReg)
                    CFuncionesRS232.BitSet(ref TempByteFlags, 0);
                if (KeyDownReg)
                    CFuncionesRS232.BitSet(ref TempByteFlags, 1);
                if (Play)
                    CFuncionesRS232.BitSet(ref TempByteFlags, 2);
                if (ModoReg)
                    CFuncionesRS232.BitSet(ref TempByteFlags, 3);

                Msn = "$" + "PC_ARD" + "," + "SYS" + "," + string.Format("{0}", Power) + "," + string.Format("{0}", TempByteFlags) + ",";

                //Secciones
                for (int i = 0; i < 8; i++)
                {
                    // With three buttons Off, OnLeft and OnRight, the fields read 0,1,2,0,0,0,0,0,
                    // each followed by a comma.
                    if (i < ListSections.Count)
                    {
                        switch (ListSections[i].UStateFull)
                        {
                            case SectionState.Off:
                                Msn = Msn + "0" + ",";
                                break;
                            case SectionState.OnLeft:
                                Msn = Msn + "1" + ",";
                                break;
                            case SectionState.OnRight:
                                Msn = Msn + "2" + ",";
                                break;
                        }
                    }
                    else
                    { Msn = Msn + "0" + ","; }
                }

                // Each section field already ends with a comma, so this adds an empty field before
                // <CR>.
                Msn = Msn + "," + "<CR>";

                //Agregar el chksum
                Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";

                //Enviar el mensaje.
                if (Serial_Rs_232.IsOpen)
                    Serial_Rs_232.Write(Msn);
            }

            // Counted toward the missed-reply limit whether or not a frame was written.
            if (cEnableModulo)
            {
                StatusRs232.missedCount++;
                if (StatusRs232.missedCount > 5)
                {
                    StatusRs232.Fail = true;
                }
            }
        }

        public void SendMsnDebuggerRead(Int32 Add, int Count)
        {
            string Msn = string.Empty;

            // The address is padded to five digits, so 42 becomes 00042; the count is plain
            // decimal.
            Msn = "$" + "PC_ARD" + "," + "GRD" + "," + string.Format("{0:D5}", Add) + "," + string.Format("{0}", Count) + "," + "<CR>";
            Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";

            if (Serial_Rs_232.IsOpen)
                Serial_Rs_232.Write(Msn);

            // Counted toward the missed-reply limit in the same way as the other periodic senders.
            if (cEnableModulo)
            {
                StatusRs232.missedCount++;
                if (StatusRs232.missedCount > 5)
                {
                    StatusRs232.Fail = true;
                }
            }
        }
    }
}
