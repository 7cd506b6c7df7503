/*
 * A Windows Forms dialog that upgrades a controller's firmware over a serial port. Construction
 * loads the UI strings, reads the ports for the main or secondary device from Ports.txt, selects
 * the requested port and speed, and opens the port. The user then picks a .hex file, or an .exe
 * package whose hex content is unpacked to a temp file; loading counts the hex records and reads
 * an embedded version into UpdateState's static fields. Start runs the worker thread from the
 * logic part while the UI thread polls the static status and percentage and pumps messages until
 * the run ends.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace _LoaderFirmware
{
    /// <summary>
    /// Clase LoaderFirmware: actualiza el firmware de un controlador a traves del puerto serie
    /// </summary>
    public partial class LoaderFirmware : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used for every message box, including the yes/no question the worker raises through
        /// GuiMessageDisplayQuestionYN.
        /// </summary>
        private CMensajesFP.Mensaje guiMessage = new CMensajesFP.Mensaje();
        private string pathExe;
        private string pathDefaultImage;
        private int LanguageToUse;
        /// <summary>
        /// 0 selects the MAIN tag from the ports file; any other value selects SECONDARY.
        /// </summary>
        private int DeviceToUse;

        /// <summary>
        /// Uses device 0, so the MAIN entries of the ports file are listed.
        /// </summary>
        public LoaderFirmware(int LanguageToUse, string PortModuleNumber, int PortModuleSpeed)
        {
            this.DeviceToUse = 0;
            this.LanguageToUse = LanguageToUse;
            InitLoaderFirmware(PortModuleNumber, PortModuleSpeed);
        }

        public LoaderFirmware(int LanguageToUse, string PortModuleNumber, int PortModuleSpeed, int DeviceToUse)
        {
            this.DeviceToUse = DeviceToUse;
            this.LanguageToUse = LanguageToUse;
            InitLoaderFirmware(PortModuleNumber, PortModuleSpeed);
        }

        /// <summary>
        /// The status properties are static and shared by every instance, so these start values are
        /// set once per process, not once per form.
        /// </summary>
        static LoaderFirmware()
        {
            SetUpdateStatus(UpdateStatus.Idle);
            SetUpdateErrorStatus(UpdateErrorStatus.Sucess);
            SetUpdatePercentage(0);
        }

        /// <summary>
        /// Order matters: controls must exist before texts are applied and before the port list
        /// fills cbxSelectedPort.
        /// </summary>
        public void InitLoaderFirmware(string PortModuleNumber, int PortModuleSpeed)
        {
            InitializeComponent();
            this.Location = new System.Drawing.Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            // CodeBase is a URI, so it is converted to a local path before its directory is taken.
            pathExe = System.IO.Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            pathDefaultImage = pathExe + Constants.FIRMWARE_FOLDER;

            // Any failed lookup jumps to a fixed English message; the remaining strings, label
            // texts and UpdateState.Reset are then skipped, so UpdateState keeps whatever static
            // values it already had.
            try
            {
                UiStrings.AppTitle = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(431);
                UiStrings.MsgNoResponse = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(432);
                UiStrings.StatusPrefix = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(438);
                UiStrings.MsgUnused = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(439);
                UiStrings.UpdateButtonText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(436);
                UiStrings.CheckButtonText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(437);
                UiStrings.TabTitle = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(442);
                UiStrings.ErrorCaption = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(149);
                UiStrings.ErrorMessageGeneric = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(37);
                UiStrings.MsgUnknown = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(823);
                UiStrings.MsgFileNotFound = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(366);
                UiStrings.MsgSuccess = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(550);
                UiStrings.MsgProgress = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(439);
                UiStrings.MsgCommLost = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(433);
                UiStrings.MsgProductMismatch = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(824);
                UiStrings.QuestionCaption = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(25);
                UiStrings.QuestionText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(825);
                UiStrings.QuestionSuffix = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(826);
                UiStrings.LeftCaption = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(827);
                UiStrings.RightCaption = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(828);
                UiStrings.MsgMustSelectFirst = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(829);
                UiStrings.MsgNoFile = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(830);
                UiStrings.MsgUpdateFailed = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(831);
                UiStrings.MsgIdle = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(832);

                this.Text = UiStrings.AppTitle;
                lbUpload.Text = UiStrings.StatusPrefix;
                btnFirmwareCancel.Text = UiStrings.UpdateButtonText;
                btnStartFirmwareUpgrade.Text = UiStrings.CheckButtonText;
                tpgUploadFile.Text = Constants.TAB_TITLE_PADDING + UiStrings.TabTitle + Constants.TAB_TITLE_PADDING;
                lblPort.Text = UiStrings.LeftCaption;
                lblPortType.Text = UiStrings.RightCaption;
                UpdateState.Reset();
            }
            catch
            {
                guiMessage.MostrarOK(Constants.LANGUAGE_ERROR_CAPTION, Constants.LANGUAGE_ERROR_MESSAGE);
            }

            CreateFirmwareDirectory();
            LoadPortOptions(System.IO.Path.Combine(pathExe, Constants.PORTS_FILE_NAME), DeviceToUse == 0 ? Constants.DEVICE_TAG_MAIN : Constants.DEVICE_TAG_SECONDARY);

            // The initial selection is made with handlers detached:
            // PortSelectedIndexChangedEventHandler reads cbxBauds.SelectedItem, which is still
            // null when the port is chosen first, and the port is opened once below instead of
            // once per selection. Removing and re-adding leaves the single subscription made by
            // InitializeComponent.
            cbxSelectedPort.SelectedIndexChanged -= new System.EventHandler(PortSelectedIndexChangedEventHandler);
            cbxBauds.SelectedIndexChanged -= new System.EventHandler(PortModuleChangeEventHandler);
            SelectPortOption(PortModuleNumber);
            SelectBaudRate(PortModuleSpeed);
            cbxSelectedPort.SelectedIndexChanged += new System.EventHandler(PortSelectedIndexChangedEventHandler);
            cbxBauds.SelectedIndexChanged += new System.EventHandler(PortModuleChangeEventHandler);

            // Opens the requested port, which may differ from the one shown when PortModuleNumber
            // is not in the list and the first entry was selected instead.
            InitSerialPort(PortModuleNumber, PortModuleSpeed);
        }

        /// <summary>
        /// Selecciona en la lista el puerto indicado, o el primero si no existe.
        /// </summary>
        private void SelectPortOption(string portNumber)
        {
            for (int i = 0; i < cbxSelectedPort.Items.Count; i++)
            {
                // PortNumber is compared exactly, so "COM3" does not match "com3"; with an empty
                // list nothing is selected.
                if (((PortEntry)cbxSelectedPort.Items[i]).PortNumber == portNumber)
                {
                    cbxSelectedPort.SelectedIndex = i;
                    return;
                }
            }

            if (cbxSelectedPort.Items.Count > 0)
            {
                cbxSelectedPort.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Selecciona en la lista la velocidad indicada, o la primera si no existe.
        /// </summary>
        private void SelectBaudRate(int baudRate)
        {
            // An item that does not parse is skipped. For 57600 index 2 is chosen; for 38400
            // nothing matches and index 0, 9600, is used.
            for (int i = 0; i < cbxBauds.Items.Count; i++)
            {
                int itemBaud;
                try
                {
                    itemBaud = int.Parse(cbxBauds.Items[i].ToString());
                }
                catch
                {
                    continue;
                }

                if (itemBaud == baudRate)
                {
                    cbxBauds.SelectedIndex = i;
                    return;
                }
            }

            if (cbxBauds.Items.Count > 0)
            {
                cbxBauds.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Carga los puertos disponibles para el dispositivo desde el archivo de configuracion.
        /// Formato de cada linea: tipo | puerto | descripcion | dispositivos separados por coma
        /// </summary>
        private void LoadPortOptions(string filePath, string deviceTag)
        {
            // Without the file the combo keeps its designer contents, which are empty, so no port
            // can be selected and Start returns early.
            if (!System.IO.File.Exists(filePath))
            {
                return;
            }

            cbxSelectedPort.Items.Clear();

            using (System.IO.StreamReader reader = new System.IO.StreamReader(filePath))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (string.IsNullOrEmpty(line.Trim()) || line.StartsWith(Constants.PORTS_FILE_COMMENT_PREFIX))
                    {
                        continue;
                    }

                    // A line needs exactly four '|' fields, for example "RS232 | COM1 | Serial 1 |
                    // MAIN,SECONDARY"; a description containing '|' makes the line be skipped.
                    string[] parts = line.Split('|');
                    if (parts.Length != 4)
                    {
                        continue;
                    }

                    string portTypeText = parts[0].Trim();
                    string portNumber = parts[1].Trim();
                    string portDescription = parts[2].Trim();
                    string devices = parts[3].Trim();

                    // Tags are split on ',' without trimming each one, so "MAIN, SECONDARY"
                    // matches MAIN but not SECONDARY.
                    if (string.IsNullOrEmpty(devices) || !devices.Split(',').Contains(deviceTag))
                    {
                        continue;
                    }

                    PortType portType;
                    // The type text is case-sensitive; anything other than RS232 or CAN drops the
                    // line.
                    if (portTypeText == Constants.PORT_RS232_STRING)
                    {
                        portType = PortType.PORT_TYPE_RS232;
                    }
                    else if (portTypeText == Constants.PORT_CAN_STRING)
                    {
                        portType = PortType.PORT_TYPE_CAN;
                    }
                    else
                    {
                        continue;
                    }

                    PortEntry entry = new PortEntry();
                    entry.PortType = portType;
                    entry.PortNumber = portNumber;
                    entry.PortDescription = portDescription;
                    // The combo shows PortEntry.ToString, the description, and
                    // StartFirmwareUpgradeEventHandler later chooses RS232 or CAN from that text's
                    // prefix.
                    cbxSelectedPort.Items.Add(entry);
                }
            }
        }

        /// <summary>
        /// Crea el directorio de archivos de firmware si no existe.
        /// </summary>
        private void CreateFirmwareDirectory()
        {
            // CreateDirectory also creates any missing parent folders.
            if (!System.IO.Directory.Exists(pathDefaultImage))
            {
                System.IO.Directory.CreateDirectory(pathDefaultImage);
            }
        }

        //------------------------
        // GUI
        //------------------------

        /// <summary>
        /// Obtiene una referencia al estado del proceso de actualizacion
        /// </summary>
        public static UpdateStatus updateStatus { get; private set; }
        /// <summary>
        /// Written by the worker thread and read by the UI thread's polling loop without locking;
        /// being static, every form instance sees the same value.
        /// </summary>
        private static void SetUpdateStatus(UpdateStatus state) 
        {
            updateStatus = state;
        }

        /// <summary>
        /// Obtiene el tipo de error que se obtuvo durante la actualizacion
        /// </summary>
        public static UpdateErrorStatus errorStatus { get; private set; }
        private static void SetUpdateErrorStatus(UpdateErrorStatus status) 
        {
            errorStatus = status;
        }

        /// <summary>
        /// Obtiene el porcentaje completado del proceso de actualizacion
        /// </summary>
        public static int Percentage { get; private set; }
        /// <summary>
        /// Holds 0 to 100 for the transfer alone; ExecuteFirmwareUpgrade maps it into the range it
        /// was given.
        /// </summary>
        private static void SetUpdatePercentage(int value) 
        {
            Percentage = value;
        }

        /// <summary>
        /// Called from the worker: Invoke runs the question on the UI thread and blocks the worker
        /// until the user answers, so the transfer pauses on the dialog.
        /// </summary>
        private bool GuiMessageDisplayQuestionYN()
        {
            // Check if I need to run on the GUI thread
            if (this.InvokeRequired)
            {
                return (bool)this.Invoke((System.Func<bool>)GuiMessageDisplayQuestionYN);
            }
            else
            {
                bool res = guiMessage.MostrarSiNo(UiStrings.QuestionCaption, UiStrings.QuestionText + "\n" + UiStrings.QuestionSuffix);
                
                Application.DoEvents();
                return res;
            }
        }

        //------------------------
        // Internal logic
        //------------------------

        System.IO.Ports.SerialPort updateControllerSerialPort = null;

        /// <summary>
        /// Informacion de version de 4 bytes del controlador o del archivo de firmware.
        /// </summary>
        private sealed class FirmwareVersion
        {
            public FirmwareVersion(byte versionMajor, byte versionMinor, byte versionBuild, byte versionRevision) 
            {
                this.versionMajor = versionMajor;
                this.versionMinor = versionMinor;
                this.versionBuild = versionBuild;
                this.versionRevision = versionRevision;
            }
            public FirmwareVersion()
            {
            }

            /// <summary>
            /// Requires the exact same runtime type and compares all four bytes; GetHashCode mixes
            /// the same four bytes, so equal versions hash alike.
            /// </summary>
            public override bool Equals(object obj)
            {
                //Check for null and compare run-time types.
                if ((obj == null) || !this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                else
                {
                    FirmwareVersion p = (FirmwareVersion)obj;
                    return (versionMajor == p.versionMajor) && (versionMinor == p.versionMinor) && (versionBuild == p.versionBuild) && (versionRevision == p.versionRevision);
                }
            }

            public override int GetHashCode()
            {
                int hash = 17;
                hash = hash * 23 + versionMajor.GetHashCode();
                hash = hash * 23 + versionMinor.GetHashCode();
                hash = hash * 23 + versionBuild.GetHashCode();
                hash = hash * 23 + versionRevision.GetHashCode();
                return hash;
            }

            public byte versionMajor;
            public byte versionMinor;
            public byte versionBuild;
            public byte versionRevision;
        }
        /// <summary>
        /// Filled by UpdateControllerInfoValidation, which points it at controllerInfoFormatInvalid
        /// rather than a new object.
        /// </summary>
        private FirmwareVersion updateControllerInfo;
        /// <summary>
        /// All four bytes are 0xFF until a controller reply overwrites them in place;
        /// UpdateState.Reset builds its own object with the same bytes.
        /// </summary>
        private FirmwareVersion controllerInfoFormatInvalid = new FirmwareVersion(0xFF, 0xFF, 0xFF, 0xFF);

        /// <summary>
        /// Reads exactly the first two characters as hex digits, treating anything at or above 'A'
        /// as a letter: "1F" gives 1*16 + 15 = 31. Input shorter than two characters throws
        /// IndexOutOfRangeException.
        /// </summary>
        int StringToByte(string num)
        {
            int HexaVal = 0;
            for (int i = 0; i < 2; i++)
            {
                if (num[i] >= 'A')
                {
                    HexaVal = HexaVal * 16 + num[i] - 'A' + 10;
                }
                else
                {
                    HexaVal = HexaVal * 16 + num[i] - '0';
                }
            }

            return HexaVal;
        }

        private void PortModuleChangeEventHandler(object sender, System.EventArgs e)
        {
            if (cbxSelectedPort.SelectedItem != null && cbxSelectedPort.SelectedItem is PortEntry)
            {
                PortEntry portOption = (PortEntry)cbxSelectedPort.SelectedItem;

                // A speed change reopens the port only for an RS232 entry; CAN entries ignore it.
                if (portOption.PortType == PortType.PORT_TYPE_RS232)
                {
                    int SelectedBaud = System.Convert.ToInt32(cbxBauds.Items[cbxBauds.SelectedIndex].ToString());
                    InitSerialPort(portOption.PortNumber, SelectedBaud);
                }
            }
        }


        //Habilita | deshabilita el combobox de puertos o velocidades segun el tipo de puerto seleccionado
        private void PortSelectedIndexChangedEventHandler(object sender, System.EventArgs e)
        {
            var selectedItem = cbxSelectedPort.SelectedItem;
            if (selectedItem != null && selectedItem is PortEntry)
            {
                PortEntry portOption = (PortEntry)selectedItem;

                // RS232 enables the speed list and reopens the port at the chosen speed;
                // cbxBauds.SelectedItem must already be set, which is why construction selects the
                // speed before re-attaching this handler.
                if (portOption.PortType == PortType.PORT_TYPE_RS232)
                {
                    cbxBauds.Enabled = true;
                    int SelectedBaud = System.Convert.ToInt32(cbxBauds.SelectedItem.ToString());
                    InitSerialPort(portOption.PortNumber, SelectedBaud);
                    UpdateState.portTypeChoice = PortType.PORT_TYPE_RS232;
                }
                else if (portOption.PortType == PortType.PORT_TYPE_CAN)
                {
                    try
                    {
                        string portNumber = portOption.PortNumber;
                    }
                    catch //Puerto No valido
                    {
                        guiMessage.MostrarOK(UiStrings.ErrorCaption, UiStrings.ErrorMessageGeneric);
                    }
                   
                    // A CAN entry leaves the port as it was and locks the speed list.
                    cbxBauds.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Verifiaca si el port ya fue utilizado y cierra el mismo.
        /// </summary>
        private void InitSerialPort(string PortNumber, int BaudRate)
        {
            try 
            {
                // The SerialPort object is created once and reused; only its name and speed
                // change.
                if (updateControllerSerialPort == null)
                {
                    updateControllerSerialPort = new System.IO.Ports.SerialPort();
                }

                // Reopens only when closed or when the name or speed differs, so reselecting the
                // same entry does nothing; an open SerialPort cannot change PortName, hence the
                // close first.
                if (!updateControllerSerialPort.IsOpen || updateControllerSerialPort.PortName != PortNumber || updateControllerSerialPort.BaudRate != BaudRate)
                {
                    if (updateControllerSerialPort.IsOpen)
                    {
                        updateControllerSerialPort.Close();
                    }

                    updateControllerSerialPort.PortName = PortNumber;
                    updateControllerSerialPort.BaudRate = BaudRate;

                    updateControllerSerialPort.Open();
                    updateControllerSerialPort.DiscardInBuffer();
                    updateControllerSerialPort.DiscardOutBuffer();
                }
            }
            catch //Puerto No valido
            {
                // On failure the generic error is shown and the port stays closed, so a later
                // start reports PortDoesNotExist.
                guiMessage.MostrarOK(UiStrings.ErrorCaption, UiStrings.ErrorMessageGeneric);
            }
        }

        /// <summary>
        /// closes the loading panel
        /// </summary>
        void btnFirmwareCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closes the serial port and the current panel.
        /// </summary>
        void btnFirmwareHome_Click(object sender, System.EventArgs e)
        {
            // Ignored while a transfer runs, because the worker still uses the port; otherwise the
            // port is closed and package temp files removed before the form closes.
            if (updateStatus != UpdateStatus.InProgress)
            {
                updateControllerSerialPort.Close();
                ClearExeDirectory();
                this.Close();
            }
        }

        /// <summary>
        /// Borra los archivos temporales de la actualizacion si existen.
        /// </summary>
        void ClearExeDirectory()
        {
            // Only files from a setup package are deleted: when tempPackageReady is set, hexPath
            // names a temp file, so a .hex picked directly is never deleted here.
            if (UpdateState.tempHexReady && System.IO.File.Exists(UpdateState.tempHexFile))
            {
                System.IO.File.Delete(UpdateState.tempHexFile);
            }
            if (UpdateState.tempPackageReady && System.IO.File.Exists(UpdateState.hexPath))
            {
                System.IO.File.Delete(UpdateState.hexPath);
            }
        }

        /// <summary>
        /// Obtiene la cantidad de lineas que posee el archivo con el firmware...
        /// </summary>
        void BuildFirmwareFromHexaLoading(string hexaFilePath) 
        {
            UpdateState.hexPath = hexaFilePath;
            UpdateState.hexLoaded = true;
            // Cleared so a version from an earlier file is not reused unless this file has its own
            // LD_INFO line.
            UpdateState.versionKnown = false;

            using (System.IO.StreamReader hexFile = new System.IO.StreamReader(UpdateState.hexPath))
            {
                // Starts at 1, so lineTotal is one more than the number of ':' records;
                // ExecuteUpgradingProcess divides by it and never divides by zero.
                int _firmwareHexLineCounter = 1;
                while (hexFile.Peek() != -1)
                {
                    string line = hexFile.ReadLine();
                    if (line.StartsWith(Constants.HEXA_LINE_PREFIX))
                    {
                        _firmwareHexLineCounter++;
                    }
                    else if (line.StartsWith(Constants.HEXA_LINE_PREFIX_LD_INFO))
                    {
                        // The word after "LD_ID:" is parsed as a decimal int and split into bytes
                        // from the top: 16909060 is 0x01020304, giving major 1, minor 2, build 3,
                        // revision 4. A non-numeric word makes int.Parse throw.
                        string matchInfo = System.Text.RegularExpressions.Regex.Match(line, Constants.HEXA_LINE_PREFIX_LD_INFO_VALUE).Value;
                        int value = int.Parse(matchInfo);

                        UpdateState.deviceVersion.versionMajor = (byte)((value >> 24));
                        UpdateState.deviceVersion.versionMinor = (byte)((value >> 16));
                        UpdateState.deviceVersion.versionBuild = (byte)((value >> 8));
                        UpdateState.deviceVersion.versionRevision = (byte)(value);

                        UpdateState.versionKnown = true;
                    }
                }

                UpdateState.lineTotal = _firmwareHexLineCounter;
            }
        }

        /// <summary>
        /// Reads the whole package, XORs every byte with the key from Constants, then reads two
        /// blocks, each a little-endian Int32 size followed by that many bytes: first the hex
        /// content, then a second block.
        /// </summary>
        void BuildFirmwareFromFSSetupFileLoading(string fsSetupFilePath) 
        {
            byte[] rawData;
            using (System.IO.FileStream fs = new System.IO.FileStream(fsSetupFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                rawData = new byte[fs.Length];
                fs.Read(rawData, 0, (int)(rawData.Length));
            }
            var xb_pass = Constants.HEXA_OBFUSCATING_PASSWORD;  // A nominal pasword for a simple "XOR" obfuscation
            var xRawData = DecodeEncodeFromSetupObfuscateForLoad(rawData,xb_pass);
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(xRawData))
            {
                using (System.IO.BinaryReader reader = new System.IO.BinaryReader(memoryStream))
                {
                    // read setup file content!
                    int hexaFileSize = reader.ReadInt32();
                    // ReadBytes returns fewer bytes without error when the data ends early, while
                    // ReadInt32 throws EndOfStreamException.
                    byte[] hexaFileContent = reader.ReadBytes(hexaFileSize); // read the hexa file content
                    int ldrFileSize = reader.ReadInt32();
                    byte[] ldrFileContent = reader.ReadBytes(ldrFileSize);  // read the ldr file cotent

                    // get the temp files name
                    string auxFileName1 = System.IO.Path.GetTempFileName();
                    // GetTempFileName creates an empty file with a unique name; both files are
                    // overwritten below.
                    string auxFileName2 = System.IO.Path.GetTempFileName();

                    // write the hexa file content for firmware upgrade
                    using (System.IO.FileStream fs = new System.IO.FileStream(auxFileName1, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs))
                        {
                            writer.Write(hexaFileContent);
                        }
                    }

                    // write the LDR file content for firmware upgrade
                    using (System.IO.FileStream fs = new System.IO.FileStream(auxFileName2, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs))
                        {
                            writer.Write(ldrFileContent);
                        }
                    }
                    // The first temp file becomes hexPath through BuildFirmwareFromHexaLoading;
                    // the second is only recorded in tempHexFile so ClearExeDirectory can delete
                    // it.
                    UpdateState.tempPackageReady = true;
                    UpdateState.tempHexFile = auxFileName2;
                    UpdateState.tempHexReady = true;
                    BuildFirmwareFromHexaLoading(auxFileName1);
                }
            }
        }

        //Encode or decode from the Setup file!!!
        byte[] DecodeEncodeFromSetupObfuscateForLoad(byte[] rawData, byte xorPassword)
        {
            // XOR with one key is its own inverse, so the same routine encodes and decodes: for
            // any byte x and key k, (x ^ k) ^ k is x. Output length always equals input length.
            byte[] result = new byte[rawData.Length];

            for (int i = 0; i < rawData.Length; i++)
            {
                result[i] = (byte)(rawData[i] ^ xorPassword);
            }

            return result;
        }
        /// <summary>
        /// Loading SelectFile: GUI
        /// </summary>
        void btnLoadFile_Click(object sender, System.EventArgs e)
        {
            // Package temp files are removed and UpdateState reset, which also clears retryCount,
            // before a new file is chosen.
            ClearExeDirectory();
            this.Text = UiStrings.AppTitle;

            UpdateState.Reset();
            UpdateControllerGUIParams(String.Empty, 0);

            _SelectFile.SelectFile SelectFile = new _SelectFile.SelectFile(pathDefaultImage, Constants.FIRMWARE_FILES_MASK, global::_LoaderFirmware.Properties.Resources.FileHexa, LanguageToUse, 226, Constants.SELECT_FILE_OK_TEXT);
            SelectFile.ShowDialog();
            if(SelectFile.ResuSelectFileStates == _SelectFile.SelectFileStates.Open)
            {
                // Rebuilds the full path from the chosen name and extension, for example
                // Firmware_A(LCD7) plus ".hex" under the executable's Firmware folder.
                string selectedFilePath = pathDefaultImage + Constants.PATH_SEPATATOR_CHAR + SelectFile.ResuItemSelected + SelectFile.ResuItemSelectedExtension;

                this.Text = UiStrings.AppTitle + Constants.TEXT_SEPARATOR + selectedFilePath + Constants.TEXT_SEPARATOR + "                                                                        ";

                // Extensions other than .hex and .exe load nothing, so hexLoaded stays false after
                // the Reset above.
                if (SelectFile.ResuItemSelectedExtension == Constants.FILE_EXTENSION_HEXA) 
                {
                    BuildFirmwareFromHexaLoading(selectedFilePath);                    
                }
                else if (SelectFile.ResuItemSelectedExtension == Constants.FILE_EXTENSION_SETUP) 
                {
                    BuildFirmwareFromFSSetupFileLoading(selectedFilePath);
                }
            }
            SelectFile.Close();
        }

        private void SendResetCommandToBootloader()
        {
            // SerialPort.Write(string) sends the text in the port's encoding, ASCII unless
            // changed, then the code pauses BOOTLOADER_START_TIMEOUT_MS.
            updateControllerSerialPort.Write(Constants.dummyCommandForEntryPointStart);
            System.Threading.Thread.Sleep(Constants.BOOTLOADER_START_TIMEOUT_MS);
        }

        private void SendEndUpdateCommandToBootloader()
        {
            updateControllerSerialPort.Write(Constants.dummyCommandForEndPointStart);
            System.Threading.Thread.Sleep(Constants.BOOTLOADER_START_TIMEOUT_MS);
        }

        /// <summary>
        /// Execute the upgrading process...
        /// </summary>
        void WriteFirmwareWithoutChangingCommunication() 
        {
            bool ok_sms = false;

            // Plain path: one transfer mapped onto 0 to 100 percent, then the outcome is shown.
            if (UpdateState.hexLoaded && !UpdateState.isVerified)
            {
                ExecuteFirmwareUpgrade(0, 100);
                UpdateErrorGUIControlInfo(updateStatus, errorStatus); // verify if all was eventually OK!, otherwise set error description!!!
                ok_sms = (updateStatus == UpdateStatus.Done);
            }

            if (UpdateState.hexLoaded && UpdateState.isVerified)
            {
                // BootloaderReady returns true, so in this path the transfer fills only 0 to 10
                // percent and, on success, is followed by the restart strings without an outcome
                // box.
                bool needToUpdateSecondUpgradableController = BootloaderReady();

                ExecuteFirmwareUpgrade(0, needToUpdateSecondUpgradableController ? 10 : 100);
                if (updateStatus == UpdateStatus.Error)
                {
                    // ocurrio un error en la actualizacion, seteamos la descripcion!
                    UpdateErrorGUIControlInfo(updateStatus, errorStatus);
                    ok_sms = (updateStatus == UpdateStatus.Done);
                }
                else 
                {
                    ok_sms = true;

                    if (needToUpdateSecondUpgradableController)
                    {
                        RestartControllerAfterUpgrade(10, 100, false);
                    }
                    else 
                    {
                        UpdateErrorGUIControlInfo(updateStatus, errorStatus);
                    }
                }
            }

            //Actualizacion Terminada
            UpdateControllerGUIParams(ok_sms ? UiStrings.MsgSuccess : UiStrings.MsgIdle, 0);
        }

        /// <summary>
        /// Executes the firmware upgrade.
        /// </summary>
        void ExecuteFirmwareUpgrade(int from, int to)
        {
            // If the port is not open the start fails at once with Error and the loop below does
            // not run.
            StartFirmwareUpgradeThread(updateControllerSerialPort);

            // Runs on the UI thread: every 100 ms the worker's Percentage is mapped into from..to
            // and DoEvents keeps the form responsive, which also lets button clicks arrive
            // mid-transfer.
            while (updateStatus == UpdateStatus.InProgress)
            {
                System.Threading.Thread.Sleep(100);

                UpdateControllerGUIParams(UiStrings.MsgProgress, CalculatePercentage(Percentage, from, to));
                Application.DoEvents();
            }
        }

        void BackgroundActionSimulation() 
        {
            return;
        }

        int CalculatePercentage(int porcentaje, int from, int to)
        {
            // Integer mapping of 0..100 into from..to: 50 percent in 0..10 gives 5, and in 10..100
            // gives 10 + 45 = 55.
            return (from + ((porcentaje * (to - from)) / 100));
        }

        /// <summary>
        /// Shows the error message box according to the given error code.
        /// </summary>
        void UpdateErrorGUIControlInfo(UpdateStatus updateStatus, UpdateErrorStatus errorStatus)
        {
            // Done with Sucess shows success; Error shows a message per code, with UnknownError
            // and UserCancel silent; any other status with a non-success code shows the generic
            // failure and resets the label.
            if (updateStatus == UpdateStatus.Done && errorStatus == UpdateErrorStatus.Sucess)
            {
                guiMessage.MostrarOK(UiStrings.AppTitle, UiStrings.MsgSuccess);
            }
            else if (updateStatus == UpdateStatus.Error)
            {
                switch (errorStatus)
                {
                    case UpdateErrorStatus.ProductTypeDontMatch: guiMessage.MostrarOK(UiStrings.AppTitle, UiStrings.MsgProductMismatch); break;
                    case UpdateErrorStatus.CommuncationLost:      guiMessage.MostrarOK(UiStrings.AppTitle, UiStrings.MsgCommLost); break;
                    
                    case UpdateErrorStatus.DeviceDoesNotRespond: guiMessage.MostrarOK(UiStrings.AppTitle, UiStrings.MsgNoResponse); break;
                    case UpdateErrorStatus.FileNotFound:         guiMessage.MostrarOK(UiStrings.AppTitle, UiStrings.MsgFileNotFound); break;

                    case UpdateErrorStatus.UnknownError:
                    case UpdateErrorStatus.UserCancel:
                    default:
                        break;
                }
            }
            else if (updateStatus != UpdateStatus.Done && errorStatus != UpdateErrorStatus.Sucess)
            {
                guiMessage.MostrarOK(UiStrings.AppTitle, UiStrings.MsgUpdateFailed);
                UpdateControllerGUIParams(UiStrings.MsgIdle, 0);
            }
        }

        /// <summary>
        /// Pone el controlador en bootloader si corresponde y envia el fin de la actualizacion.
        /// </summary>
        void RestartControllerAfterUpgrade(int from, int to, bool shouldSetToBootloader)
        {
            bool goOn = false;

            // Enters the bootloader when the flag asks for it or BootloaderReady agrees, then
            // sends the end string in every case.
            if (shouldSetToBootloader)
            {
                goOn = true;
            }
            else
            {
                goOn = BootloaderReady();
            }

            if (goOn)
            {
                // setting display to bootloader!!!
                SendResetCommandToBootloader();
            }

            SendEndUpdateCommandToBootloader();
        }

        void WriteFirmwareChangingCommunication()
        {
            // With isVerified set, this path only shows MsgMustSelectFirst.
            if (UpdateState.isVerified)
            {
                guiMessage.MostrarOK(UiStrings.AppTitle, UiStrings.MsgMustSelectFirst);
                return;
            }

            bool ok_sms = false;
            // BackgroundActionSimulation returns at once, so the message and label reflect the
            // static status left by the last run.
            BackgroundActionSimulation();
            UpdateErrorGUIControlInfo(updateStatus, errorStatus);
            ok_sms = (updateStatus == UpdateStatus.Done);

            UpdateControllerGUIParams(ok_sms ? UiStrings.MsgSuccess : UiStrings.MsgIdle, 0);
        }

        private bool BootloaderReady()
        {
            return true;
        }

        void UpdateControllerGUIParams(string action, int percentage)
        {
            // The ProgressBar keeps its default 0 to 100 range, so a value outside it makes the
            // setter throw ArgumentOutOfRangeException.
            prbUpload.Value = percentage;
            lbUpload.Text = UiStrings.StatusPrefix + Constants.TEXT_SEPARATOR + action;
            // Repaints at once, since the caller may be inside a loop that only pumps messages
            // between sleeps.
            lbUpload.Refresh();
        }

        #region Events handler
        private void StartFirmwareUpgradeEventHandler(object sender, System.EventArgs e)
        {
            // Start needs a loaded file or the isVerified flag; with neither a message is shown.
            if (!UpdateState.hexLoaded && !UpdateState.isVerified)
            {
                guiMessage.MostrarOK(UiStrings.AppTitle, UiStrings.MsgNoFile);
                return;
            }

            //send the command to the serial port
            if (cbxSelectedPort.SelectedIndex < 0)
            {
                return;
            }
            // This is the entry's description via PortEntry.ToString, so the branch below depends
            // on the description starting with RS232 or CAN, not on its PortType; any other prefix
            // does nothing.
            string PortType = cbxSelectedPort.Items[cbxSelectedPort.SelectedIndex].ToString();

            if (PortType.StartsWith(Constants.PORT_RS232_STRING))   //Corresponde a RS232
            {
                WriteFirmwareWithoutChangingCommunication();
            }
            else if (PortType.StartsWith(Constants.PORT_CAN_STRING)) //Corresponde a CANBUS
            {
                WriteFirmwareChangingCommunication();
            }
        }
        #endregion Events handler
    }
}
