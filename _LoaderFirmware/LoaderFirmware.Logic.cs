/*
 * Runs the firmware transfer on a worker thread. The thread reads the controller's version over a
 * checksummed ASCII protocol, compares it with the version taken from the loaded hex file, drives
 * the controller into its bootloader and then sends the hex file record by record, waiting for an
 * acknowledge byte after each. Progress and outcome reach the UI only through the static status,
 * error and percentage setters, which the UI thread polls. The port is handed over in a static
 * field, so StartFirmwareUpgradeThread must run before anything else here touches it.
 */
using System;

namespace _LoaderFirmware
{
    public partial class LoaderFirmware
    {
        private static System.Threading.Thread firmwareThread;
        /// <summary>
        /// Set by StartFirmwareUpgradeThread from the form's open port; every read and write in
        /// this file goes through it.
        /// </summary>
        private static System.IO.Ports.SerialPort firmwareSerialPort;
        private string pathHexaFile = string.Empty;

        /// <summary>
        /// Lanza el hilo de actualizacion sobre el puerto indicado.
        /// </summary>
        private void StartFirmwareUpgradeThread(System.IO.Ports.SerialPort serialPort)
        {
            // A missing or closed port fails at once with PortDoesNotExist; because the status
            // becomes Error, the caller's polling loop ends immediately.
            if (serialPort == null || !serialPort.IsOpen)
            {
                SetUpdateErrorStatus(UpdateErrorStatus.PortDoesNotExist);
                SetUpdateStatus(UpdateStatus.Error);
                return;
            }

            // Ignores a second start while DoEvents in the polling loop lets the user click again;
            // the running transfer is left alone.
            if (updateStatus == UpdateStatus.InProgress)
            {
                return;
            }

            // The status is set before the thread starts, so the caller's loop, which waits while
            // InProgress, cannot see a stale Idle or Done and return early; UnknownError replaces
            // any Sucess left from an earlier run.
            SetUpdateStatus(UpdateStatus.InProgress);
            SetUpdateErrorStatus(UpdateErrorStatus.UnknownError);
            firmwareSerialPort = serialPort;
            SetUpdatePercentage(0);
            firmwareThread = new System.Threading.Thread(new System.Threading.ThreadStart(ExecuteFirmwareThread));
            firmwareThread.Start();
        }

        /// <summary>
        /// Drops the leading '$' and everything from the first '*' on, then splits on commas:
        /// "$0021,047,01,0A,03,04*CS" gives the six fields 0021, 047, 01, 0A, 03, 04. Input that is
        /// too short, lacks the prefix or has '*' before index 2 yields an empty array, which
        /// callers treat as no answer.
        /// </summary>
        private string[] ValidateAndGetArrayReceivedInformation(string receivedString)
        {
            if (string.IsNullOrEmpty(receivedString) || receivedString.Length < 4 || !receivedString.StartsWith(Constants.PROTOCOL_PREFIX))
            {
                return new string[0];
            }

            int asteriscoPos = receivedString.IndexOf('*');
            if (asteriscoPos == -1 || asteriscoPos < 2)
            {
                return new string[0];
            }

            string data = receivedString.Substring(1, asteriscoPos - 1);
            return data.Split(',');
        }
        /// <summary>
        /// Sends one framed command and returns the first valid reply, or an empty string. With
        /// parameters 2 and 26 the payload is "002" + "2" + "," + "1A" = "0022,1A", whose character
        /// XOR is 0x5C, so "$0022,1A*5C\r\n" is sent.
        /// </summary>
        private string ExecuteCommand(byte commandCodeParam1, byte commandCodeParam2)
        {
            string receivedString = string.Empty;
            string result = string.Empty;

            string CommandCode = Constants.PROTOCOL_INFO_COMMAND + commandCodeParam1.ToString(Constants.COMMAND_HEXA_FORMAT) + Constants.PROTOCOL_COMMAND_SEPARATOR + commandCodeParam2.ToString(Constants.COMMAND_HEXA_FORMAT);
            // The "X" format has no width, so a checksum below 0x10 is written as a single hex
            // digit.
            byte checksum = CalcAsciiXOR(CommandCode);
            CommandCode = Constants.PROTOCOL_PREFIX + CommandCode + Constants.PROTOCOL_POSTFIX + checksum.ToString(Constants.COMMAND_HEXA_FORMAT) + Constants.PROTOCOL_POST_POSTFIX;
            SendCommand(CommandCode);

            receivedString = string.Empty;

            // Input is collected for the whole PROTOCOL_TIMEOUT_MS window even after a reply has
            // arrived, so each call takes at least that long.
            DateTime is1_time_ini = DateTime.Now;
            while ((DateTime.Now - is1_time_ini).TotalMilliseconds < Constants.PROTOCOL_TIMEOUT_MS)
            {
                int readBytes = firmwareSerialPort.BytesToRead;
                if (readBytes > 0)
                {
                    byte[] rxBuffer = new byte[readBytes];
                    firmwareSerialPort.Read(rxBuffer, 0, rxBuffer.Length);
                    receivedString += System.Text.Encoding.ASCII.GetString(rxBuffer, 0, rxBuffer.Length);
                }
                else 
                {
                    System.Threading.Thread.Sleep(10);
                }
            }

            // Scans frame by frame, each running from a '$' to the next CRLF; the scan stops at
            // the first frame with no CRLF.
            int prefixStartIndex = receivedString.IndexOf(Constants.PROTOCOL_PREFIX);

            while (prefixStartIndex != Constants.BUFFER_INDEX_NO_CONTENT && prefixStartIndex < receivedString.Length)
            {
                int prefixEndIndex = receivedString.IndexOf(Constants.PROTOCOL_POST_POSTFIX, prefixStartIndex);
                if (prefixEndIndex == Constants.BUFFER_INDEX_NO_CONTENT)
                {
                    break;
                }

                string tempReceived = receivedString.Substring(prefixStartIndex, prefixEndIndex - prefixStartIndex);
                prefixStartIndex = prefixEndIndex + Constants.PROTOCOL_POST_POSTFIX.Length;

                // Only a frame beginning with "$002" whose checksum matches is accepted; echoes
                // and other replies are skipped.
                if (tempReceived.StartsWith(Constants.PROTOCOL_PREFIX + Constants.PROTOCOL_INFO_COMMAND) && CheckAsciiXORWithAsterisc(tempReceived))
                {
                    result = tempReceived;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Asks for controller info up to PROTOCOL_MAX_RETRIES times, PROTOCOL_READ_DELAY_MS apart.
        /// A reply counts only with exactly six fields and "047" in the second; the last four
        /// fields are hex bytes, so 01, 0A, 03, 04 gives 1.10.3.4.
        /// </summary>
        private bool UpdateControllerInfoValidation()
        {
            // This refers to the controllerInfoFormatInvalid object itself, not a copy, so a
            // successful read overwrites that object's bytes in place.
            updateControllerInfo = controllerInfoFormatInvalid;
            int tryCount = 0;
            while (tryCount < Constants.PROTOCOL_MAX_RETRIES)
            {
                string receivedString = ExecuteCommand(Constants.PROTOCOL_INFO_COMMAND_P1, Constants.PROTOCOL_INFO_COMMAND_P2);
                string[] receivedData = ValidateAndGetArrayReceivedInformation(receivedString);
                if (receivedData.Length == Constants.PROTOCOL_INFO_PAYLOAD_MAX_SIZE && receivedData[1] == Constants.PROTOCOL_INFO_RESPONSE)
                {
                    // byte.Parse throws on a non-hex field; the exception ends the run in
                    // ExecuteFirmwareThread as CommuncationLost.
                    updateControllerInfo.versionMajor = byte.Parse(receivedData[2], System.Globalization.NumberStyles.HexNumber);
                    updateControllerInfo.versionMinor = byte.Parse(receivedData[3], System.Globalization.NumberStyles.HexNumber);
                    updateControllerInfo.versionBuild = byte.Parse(receivedData[4], System.Globalization.NumberStyles.HexNumber);
                    updateControllerInfo.versionRevision = byte.Parse(receivedData[5], System.Globalization.NumberStyles.HexNumber);
                    return true;
                }
                tryCount++;
                System.Threading.Thread.Sleep(Constants.PROTOCOL_READ_DELAY_MS);
            }

            return false;
        }

        /// <summary>
        /// Returns true only with the controller in its bootloader; every false return has already
        /// set an Error status, so callers only need to stop.
        /// </summary>
        private bool ValidateControllerInfo()
        {
            byte[] rxBuffer;

            if (UpdateControllerInfoValidation())
            {
                // A mismatch, or a file without a version line, counts towards retryCount, which
                // is static and cleared only by UpdateState.Reset or on reaching the limit. With a
                // limit of 5, the first four such starts fail with ProductTypeDontMatch; on the
                // fifth the count is cleared and, if the build bytes match, the user is asked,
                // otherwise the run goes on.
                if (!UpdateState.deviceVersion.Equals(updateControllerInfo) || !UpdateState.versionKnown)
                {
                    UpdateState.retryCount++;
                    if (UpdateState.retryCount >= Constants.TYPE_CHANGE_RETRY_LIMIT)
                    {
                        UpdateState.retryCount = 0;
                        if (UpdateState.deviceVersion.versionBuild == updateControllerInfo.versionBuild && GuiMessageDisplayQuestionYN() == false)
                        {
                            SetUpdateErrorStatus(UpdateErrorStatus.UserCancel);
                            SetUpdateStatus(UpdateStatus.Error);
                            return false;
                        }
                    }
                    else 
                    {
                        SetUpdateErrorStatus(UpdateErrorStatus.ProductTypeDontMatch);
                        SetUpdateStatus(UpdateStatus.Error);
                        return false;
                    }
                }

                // Polls program-memory status for up to PROTOCOL_CHECK_TIMEOUT_MS. Status 4 sends
                // a reset and restarts the window; status 3 means the bootloader is active.
                // Anything else keeps polling until the window runs out with CommuncationLost.
                DateTime time_ini = DateTime.Now;

                while ((DateTime.Now - time_ini).TotalMilliseconds < Constants.PROTOCOL_CHECK_TIMEOUT_MS)
                {
                    string receivedString = ExecuteCommand(Constants.PROTOCOL_PRGM_MEM_INFO_COMMAND_P1, Constants.PROTOCOL_PRGM_MEM_INFO_COMMAND_P2);
                    string[] receivedData = ValidateAndGetArrayReceivedInformation(receivedString);
                    if (receivedData.Length == Constants.PROTOCOL_PRGM_MEM_INFO_PAYLOAD_SIZE && receivedData[1] == Constants.PROTOCOL_PRGM_MEM_INFO_RESPONSE)
                    {
                        byte receivedStatus = byte.Parse(receivedData[2], System.Globalization.NumberStyles.HexNumber);
                        if (receivedStatus == Constants.APPLICATION_PART_SET_CORRECTLY_CODE)
                        {
                            ExecuteCommand(Constants.PROTOCOL_RESET_COMMAND_P1, Constants.PROTOCOL_RESET_COMMAND_P2);
                            System.Threading.Thread.Sleep(500);
                            time_ini = DateTime.Now;
                        }
                        else if (receivedStatus == Constants.APPLICATION_PART_RESET_CODE) // Controlador en Bootloader!!!
                        {
                            System.Threading.Thread.Sleep(500);
                            return true;
                        }
                    }
                }

                SetUpdateErrorStatus(UpdateErrorStatus.CommuncationLost);
                SetUpdateStatus(UpdateStatus.Error);
                return false;
            }
            else
            {
                if (GuiMessageDisplayQuestionYN() == false)
                {
                    SetUpdateErrorStatus(UpdateErrorStatus.UserCancel);
                    SetUpdateStatus(UpdateStatus.Error);
                    return false;
                }
                else 
                {
                    DateTime timeIni = DateTime.Now;

                    // Each pass sends RD_CMD_ACK, waits 100 ms and drains the input.
                    // RD_CMD_START_APPLICATION in the answer triggers WR_RESET;
                    // RD_CMD_START_BOOTLOADER means ready. The CONTROLLER_FAULT_TIMEOUT_MS
                    // deadline is measured from the first pass and is not restarted after a reset.
                    while (true)
                    {
                        double timeout = (DateTime.Now - timeIni).TotalMilliseconds;

                        if (timeout > Constants.CONTROLLER_FAULT_TIMEOUT_MS) //Espera a que el controlador responda
                        {
                            SetUpdateErrorStatus(UpdateErrorStatus.DeviceDoesNotRespond);
                            SetUpdateStatus(UpdateStatus.Error);
                            return false;
                        }

                        SendByteCommand(Constants.RD_CMD_ACK);  
                        System.Threading.Thread.Sleep(100);

                        rxBuffer = new byte[firmwareSerialPort.BytesToRead];
                        firmwareSerialPort.Read(rxBuffer, 0, rxBuffer.Length); //Aciendo Un flush al Puerto

                        if (System.Array.IndexOf(rxBuffer, Constants.RD_CMD_START_APPLICATION) != Constants.BUFFER_INDEX_NO_CONTENT)
                        {
                            //se Detecta que el controlador tiene firmware valido y no Entro en BootLoader...
                            SendByteCommand(Constants.WR_RESET);  
                            System.Threading.Thread.Sleep(500);
                        }
                        else if (System.Array.IndexOf(rxBuffer, Constants.RD_CMD_START_BOOTLOADER) != Constants.BUFFER_INDEX_NO_CONTENT)
                        {
                            //Caso Contrario Entro al BootLoader...
                            System.Threading.Thread.Sleep(500);
                            return true;
                        }
                        System.Threading.Thread.Sleep(200);
                    }
                }
            }
        }

        private void SendByteCommand(byte command)
        {
            byte[] rxBuffer = { command };
            SendDataToSerialPort(rxBuffer);
        }

        /// <summary>
        /// Both buffers are discarded before every write, so bytes left from an earlier exchange
        /// cannot be read as the answer to this one.
        /// </summary>
        private void SendDataToSerialPort(byte[] rxBuffer)
        {
            firmwareSerialPort.DiscardInBuffer();
            firmwareSerialPort.DiscardOutBuffer();
            firmwareSerialPort.Write(rxBuffer, 0, rxBuffer.Length);
        }

        private void SendCommand(string command)
        {
            byte[] _b = System.Text.Encoding.ASCII.GetBytes(command);
            SendDataToSerialPort(_b);
        }
        /// <summary>
        /// Sends one hex record plus CRLF and waits for WR_CMD_ACK, making at most
        /// HEXA_ATTEMPTS_COUNT sends.
        /// </summary>
        private bool RemoteWrittingLine(string hexa) 
        {
            byte line_status;
            int tryCount;
            bool isWriteOK;

            byte[] str_line = System.Text.Encoding.ASCII.GetBytes(hexa + Constants.HEXA_LINE_SUFFIX_CRLF);   // get the hex line....

            tryCount = 0;
            
            // Each ReadByte blocks at most HEXA_RESPONSE_TIMEOUT_MS; the previous timeout is
            // restored before returning.
            int prevTimeout = firmwareSerialPort.ReadTimeout;
            firmwareSerialPort.ReadTimeout = Constants.HEXA_RESPONSE_TIMEOUT_MS;
            isWriteOK = false;

            while (tryCount < Constants.HEXA_ATTEMPTS_COUNT)
            {
                DateTime time_ini = DateTime.Now;
                SendDataToSerialPort(str_line);

                do
                {
                    line_status = 0;
                    try 
                    {
                        line_status = (byte)firmwareSerialPort.ReadByte();
                    }
                    catch (TimeoutException) 
                    { 
                        //no pasa nada, se agota el tiempo de lectura sin respuesta del controlador
                    }

                    // Reject and NACK bytes keep reading for the same send rather than resending
                    // at once.
                    if (line_status == Constants.WR_CMD_REJECTED) continue;
                    else if (line_status == Constants.WR_CMD_NACK_TRUE) continue;
                    else if (line_status == Constants.WR_CMD_ACK)
                    {
                        isWriteOK = true;
                        break;
                    }
                    else 
                    {
                        // Any other byte, or a read timeout that leaves 0, ends this attempt once
                        // HEXA_WRITE_STATUS_TIMEOUT_MS has passed since the send, and the record
                        // is sent again.
                        double lastAliveTime = (DateTime.Now - time_ini).TotalMilliseconds;
                        if (lastAliveTime > Constants.HEXA_WRITE_STATUS_TIMEOUT_MS) 
                        {
                            break;
                        }
                    }
                }
                while (true);

                tryCount++;

                if (isWriteOK) break;
            }
            firmwareSerialPort.ReadTimeout = prevTimeout;

            return isWriteOK;
        }

        /// <summary>
        /// Only lines starting with ':' are sent; the first unacknowledged record aborts with
        /// false. Percentage is count*100/lineTotal, and since lineTotal is counted from 1, a file
        /// of 99 records gives lineTotal 100 and finishes at 99 percent.
        /// </summary>
        private bool ExecuteUpgradingProcess()
        {
            using (System.IO.StreamReader hexFile = new System.IO.StreamReader(pathHexaFile))
            {
                int currLineCounter = 0;
                while (hexFile.EndOfStream == false)
                {
                    string str_line = hexFile.ReadLine();
                    if (str_line.StartsWith(Constants.HEXA_LINE_PREFIX))
                    {
                        if (!RemoteWrittingLine(str_line))
                        {
                            return false;
                        }
                        currLineCounter++;

                        int currPercentage = (currLineCounter * 100) / UpdateState.lineTotal;
                        SetUpdatePercentage(currPercentage);
                    }
                }
            }
            SendByteCommand(Constants.WR_CMD_END_UPGRADE);
            return true;
        }

        /// <summary>
        /// Calculates the XOR of all characters on the hexString
        /// </summary>
        byte CalcAsciiXOR(string hexString)
        {
            byte resultado = 0;
            foreach (char c in hexString)
            {
                resultado = (byte)(resultado ^ c);
            }
            return resultado;
        }

        /// <summary>
        /// Compares the two hex digits after the first '*' with the XOR of the characters between
        /// the first character and '*'. False when '*' is missing or fewer than two characters
        /// follow it; non-hex digits make Convert.ToByte throw.
        /// </summary>
        private bool CheckAsciiXORWithAsterisc(string hexaString)
        {
            int pA = hexaString.IndexOf(Constants.PROTOCOL_POSTFIX);
            if (pA == Constants.BUFFER_INDEX_NO_CONTENT)
                return false;
            if (pA + Constants.PROTOCOL_CHECKSUM_OFFSET + Constants.PROTOCOL_CHECKSUM_SIZE > hexaString.Length)
                return false;

            string tcs = hexaString.Substring(pA + Constants.PROTOCOL_CHECKSUM_OFFSET, Constants.PROTOCOL_CHECKSUM_SIZE);
            byte cs = Convert.ToByte(tcs, Constants.CHECKSUM_HEXA_BASE);
            string data = hexaString.Substring(Constants.PROTOCOL_CHECKSUM_OFFSET, pA - Constants.PROTOCOL_CHECKSUM_OFFSET);
            byte tcalc = CalcAsciiXOR(data);
            return ((tcalc) == cs);
        }

        /// <summary>
        /// Punto de entrada del hilo de actualizacion.
        /// </summary>
        void ExecuteFirmwareThread()
        {
            // Any exception escaping the run, such as a serial timeout or a parse failure, becomes
            // CommuncationLost so the UI loop waiting on InProgress can finish.
            try
            {
                StartFirmware();
            }
            catch (Exception)
            {
                SetUpdateErrorStatus(UpdateErrorStatus.CommuncationLost);
                SetUpdateStatus(UpdateStatus.Error);
            }
        }
        #region FT_RS232 methods

        /// <summary>
        /// Inicia el Actualizador de Firmware Para cualquier producto...
        /// </summary>
        void StartFirmware()
        {
            SetUpdateStatus(UpdateStatus.InProgress);

            // With 100 ms timeouts a silent controller raises TimeoutException, which
            // ExecuteFirmwareThread catches.
            firmwareSerialPort.WriteTimeout = Constants.FIRMWARE_WRITE_TIMEOUT_MS;
            firmwareSerialPort.ReadTimeout = Constants.FIRMWARE_READ_TIMEOUT_MS;

            pathHexaFile = UpdateState.hexPath;

            // hexLoaded is set only by loading a file, and that file must still exist when the
            // thread starts.
            if (UpdateState.hexLoaded == false || System.IO.File.Exists(pathHexaFile) == false)
            {
                // Si no encuentra el archivo entonces no realiza nada...
                SetUpdateErrorStatus(UpdateErrorStatus.FileNotFound);
                SetUpdateStatus(UpdateStatus.Error);
                return;
            }

            if (!ValidateControllerInfo())
            {
                return;
            }

            if (ExecuteUpgradingProcess())
            {
                SetUpdateErrorStatus(UpdateErrorStatus.Sucess);
                SetUpdateStatus(UpdateStatus.Done);
            }
            else
            {
                SetUpdateErrorStatus(UpdateErrorStatus.CommuncationLost);
                SetUpdateStatus(UpdateStatus.Error);
            }
        }

        #endregion
    }
}
