/*
 * A Windows Forms dialog that reads and changes, over a serial port in the UBX binary protocol,
 * which satellite systems a receiver uses, and can send a save-configuration frame. The
 * constructor opens the port, and a 500 ms timer then runs three deferred jobs: on the first tick
 * it sets the GGA, GSA and RMC output rates to 0; after a poll it reads the CFG-GNSS (class 0x06,
 * id 0x3E) reply; after Salir it restores those rates and closes the form. Each sender fills the
 * TxBuffer of the single shared UbxPacketBuilder, calls SetChecksum, clears both port buffers and
 * writes the frame. The enable and disable frames copy header and block fields from the last
 * parsed reply, and the buttons that send them stay disabled until a poll has been parsed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using CMensajesFP;
using System.Globalization;

namespace _UbloxConfGnss
{
    public class UbloxConfGnss : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button Salir;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnGlonassActivar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnGpsTest;
        private System.Windows.Forms.CheckBox chkGpsDisable;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkGlonassDisable;
        private System.Windows.Forms.Button btnGlonassTest;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// The one packet builder used by every handler. Its TxBuffer is rewritten by each sender
        /// and its WorkBuffer holds received bytes, so no two frames can be built at once;
        /// everything here runs on the UI thread.
        /// </summary>
        UbxPacketBuilder BufferGpsOut = new UbxPacketBuilder();
        CMensajesFP.Mensaje Msj = new Mensaje();
        string GPSRxStringBuffer = string.Empty;
        /// <summary>
        /// Counts timer ticks since the poll button was pressed; the reply is read when it passes
        /// 2.
        /// </summary>
        int _contador;
        /// <summary>
        /// Counts timer ticks since Salir was pressed. It is 0 only on the first such tick, which
        /// sends the rate-restore frames, and the form closes once it passes 3.
        /// </summary>
        int _contadorBuscarGPS;
        /// <summary>
        /// Set by Salir; the timer, not the click handler, does the shutdown work.
        /// </summary>
        bool _salir;
        /// <summary>
        /// One-shot flag: starts true so the first tick sends the zero-rate frames, and is cleared
        /// by that tick or by a failed port open.
        /// </summary>
        bool _timer1 = true;
        /// <summary>
        /// Set by the poll button so the timer knows a CFG-GNSS reply is pending.
        /// </summary>
        bool _btnGpsTest;

        #region Constructor

        /// <summary>
        /// Contructor que recibe idioma, nombre del puerto y velocidad de configuracion del GPS
        /// </summary>
        /// <param name="Idioma"></param>
        /// <param name="PortName"></param>
        /// <param name="BaudRate"></param>
        public UbloxConfGnss(int Idioma, string PortName, int BaudRate)
        {
            // InitializeComponent sets 19200 baud; the next two lines replace that and the port
            // name with the caller's values before the port is opened.
            InitializeComponent();
            serialPort1.PortName = PortName;
            serialPort1.BaudRate    = BaudRate;
            // Centres the form on an 800x480 area; for example, a form 530 wide and 260 high lands
            // at (135, 110).
            this.Location = new Point((800 - this.Width) / 2, (480 - this.Height) / 2);
            try
            {
                // The port is opened only if it is not already open. On failure the startup frames
                // are skipped and the poll and save buttons are disabled, but the timer keeps
                // ticking, so Salir still closes the form.
                if (!serialPort1.IsOpen)
                    serialPort1.Open();
            }
            catch
            {
                MessageBox.Show("Error al abrir el puerto");
                _timer1 = false;
                btnGpsTest.Enabled = false;
                btnConfig.Enabled = false;
            }

        }


        #endregion Constructor

        #region Destructor
        /// <summary>
        /// serialPort1 was created with this container, so disposing components also disposes the
        /// port. timer1 was created without it and is not in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Destructor

         /// <summary>
         /// Designer-style layout. It matters that timer1 is enabled here at 500 ms, so the startup
         /// frames go out on the first tick after the message loop starts. It also matters that
         /// btnGlonassActivar and btnGlonassTest start disabled.
         /// </summary>
         private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.timer1 = new System.Windows.Forms.Timer();
            this.Salir = new System.Windows.Forms.Button();
            this.btnConfig = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkGpsDisable = new System.Windows.Forms.CheckBox();
            this.btnGlonassActivar = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnGpsTest = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkGlonassDisable = new System.Windows.Forms.CheckBox();
            this.btnGlonassTest = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();

            // 
            // serialPort1
            // 
            this.serialPort1.BaudRate = 19200;
            this.serialPort1.Handshake = System.IO.Ports.Handshake.XOnXOff;
           
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

            // 
            // Salir
            // 
            this.Salir.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.Salir.Location = new System.Drawing.Point(397, 177);
            this.Salir.Name = "Salir";
            this.Salir.Size = new System.Drawing.Size(120, 50);
            this.Salir.TabIndex = 13;
            this.Salir.Text = "Salir";
            this.Salir.Click += new System.EventHandler(this.Salir_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.btnConfig.Location = new System.Drawing.Point(264, 177);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(127, 50);
            this.btnConfig.TabIndex = 29;
            this.btnConfig.Text = "Aceptar";
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkGpsDisable);
            this.panel1.Controls.Add(this.btnGlonassActivar);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Name = "panel1";
            this.panel1.Location = new System.Drawing.Point(5, 3);
            this.panel1.Size = new System.Drawing.Size(253, 168);
            
            //
            //chkGpsDisable
            //
            this.chkGpsDisable.BackColor = System.Drawing.Color.Red;
            this.chkGpsDisable.Font = new System.Drawing.Font("Arial", 12F, FontStyle.Bold);
            this.chkGpsDisable.Location = new System.Drawing.Point(3, 50);
            this.chkGpsDisable.Name = "chkGpsDisable";
            this.chkGpsDisable.Size = new System.Drawing.Size(247, 20);
            this.chkGpsDisable.TabIndex = 36;
            this.chkGpsDisable.Text = "GPS Habilitado";
            // 
            // btnGlonassActivar
            // 
            this.btnGlonassActivar.Enabled = false;
            this.btnGlonassActivar.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.btnGlonassActivar.Location = new System.Drawing.Point(3, 89);
            this.btnGlonassActivar.Name = "btnGlonassActivar";
            this.btnGlonassActivar.Size = new System.Drawing.Size(247, 49);
            this.btnGlonassActivar.TabIndex = 31;
            this.btnGlonassActivar.Text = "Activar";
            this.btnGlonassActivar.Click += new System.EventHandler(this.btnGlonassActivar_Click); 
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Gray;
            this.label1.Font = new System.Drawing.Font("Arial", 14F, FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(253, 28);
            this.label1.Text = "GPS";
            this.label1.TextAlign =  System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnGpsTest
            // 
            this.btnGpsTest.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.btnGpsTest.Location = new System.Drawing.Point(5, 177);
            this.btnGpsTest.Name = "btnGpsTest";
            this.btnGpsTest.Size = new System.Drawing.Size(253, 50);
            this.btnGpsTest.TabIndex = 34;
            this.btnGpsTest.Text = "BUSCAR GPS";
            this.btnGpsTest.Click += new System.EventHandler(this.btnGpsTest_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkGlonassDisable);
            this.panel2.Controls.Add(this.btnGlonassTest);
            this.panel2.Controls.Add(this.label2);

            this.panel2.Name = "panel2";
            this.panel2.Location = new System.Drawing.Point(264, 3);
            this.panel2.Size = new System.Drawing.Size(253, 168);
            // 
            // chkGlonassDisable
            // 
            this.chkGlonassDisable.BackColor = System.Drawing.Color.Red;
            this.chkGlonassDisable.Font = new System.Drawing.Font("Arial", 12F, FontStyle.Bold);
            this.chkGlonassDisable.Location = new System.Drawing.Point(3, 50);
            this.chkGlonassDisable.Name = "chkGlonassDisable";
            this.chkGlonassDisable.Size = new System.Drawing.Size(247, 20);
            this.chkGlonassDisable.TabIndex = 36;
            this.chkGlonassDisable.Text = "GLONASS Habilitado";

            // 
            // btnGlonassTest
            // 
            this.btnGlonassTest.Enabled = false;
            this.btnGlonassTest.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.btnGlonassTest.Location = new System.Drawing.Point(3, 89);
            this.btnGlonassTest.Name = "btnGlonassTest";
            this.btnGlonassTest.Size = new System.Drawing.Size(247, 49);
            this.btnGlonassTest.TabIndex = 31;
            this.btnGlonassTest.Text = "Activar";
            this.btnGlonassTest.Click += new System.EventHandler(this.btnGlonassTest_Click);

            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Gray;
            this.label2.Font = new System.Drawing.Font("Arial", 14F, FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(253, 28);
            this.label2.Text = "GLONASS";
            this.label2.TextAlign =  System.Drawing.ContentAlignment.TopCenter;            
            // 
            // UbloxConfGnss
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(520, 230);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.btnGpsTest);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.Salir);
            this.Name = "UbloxConfGnss";
            this.Text = "Configura puertos GPS-GLONASS ";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

            
        #region Función para calcular el Checksum de la trama de protocolo UBX

        /// <summary>
        /// Función para calcular el Checksum de la trama de protocolo UBX
        /// </summary>
        /// <param name="BufferGpsOut">String de los bytes de datos respectivos</param>
        /// <returns></returns>
        public short GetCheckSumUBX(byte[] BufferGpsOut)
        {
            // Byte 4 is the low byte of the payload length; adding 6 gives the end of the range
            // the checksum covers. For a 3-byte payload that is 9, so bytes 2 to 8 are summed:
            // class, id, both length bytes and the payload. The high length byte is not read, so
            // payloads over 255 bytes give a short range.
            int _numRegs = BufferGpsOut[4] + 6;
            int i;
            byte CK_A = 0;
            byte CK_B = 0;
            // Running Fletcher-style sums: CK_A adds each byte and CK_B adds each new CK_A, both
            // wrapping at 256. For bytes 0x01, 0x02, CK_A goes 1 then 3 and CK_B goes 1 then 4.
            for (i = 2; i < _numRegs; i++)
            {
                CK_A = (byte)(CK_A + BufferGpsOut[i]);
                CK_B = (byte)(CK_B + CK_A);
            }
            // CK_B goes in the high byte and CK_A in the low byte, so the example above returns
            // 0x0403.
            short CheckSum = (short)((CK_B << 8) | CK_A);
            return CheckSum;
        }
        #endregion Función para calcular el Checksum de la trama de protocolo UBX
        #region  Generar Checksum de la trama NMEA
        /// <summary>
        /// Este procedimiento calcula el Checksum respectivo de la trama de protocolo NMEA.
        /// </summary>
        /// <param name="Buffer"></param>
        /// <returns></returns>
        public string ChecksumNMEAGenerar(string Buffer)
        {
            byte BufferResultado;
            int Condition = 1;
            string Resultado = string.Empty;

            BufferResultado = 0;
            // Starts at index 1, past the leading '$', and XORs every character up to the first
            // '*'. If the string has no '*', indexing runs past its end and throws.
            while (Buffer[Condition] != '*')
            {
                BufferResultado = (byte)(BufferResultado ^ Buffer[Condition]);
                Condition = Condition + 1;
            }
            Condition = Condition + 1;
            // Transformando el dato en un string hexadecimal
            Resultado = string.Format("{0:X2}", BufferResultado);
            return Resultado;

        }

        #endregion  Generar Checksum de la trama NMEA
        #region Evento DataReveived de objeto serialPort
        private void BuscarGPS_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            
        }
        #endregion Evento DataReveived de objeto serialPort



        #region DeterminarCheckSum
        private byte DeterminarCheckSum(string data)
        {
            string regex = data;
            string[] resultquery; ;
            resultquery = regex.Split('*');
            // Parses the two characters after the first '*' as hex, so "...*3F" yields 63. It
            // throws if there is no '*' or fewer than two characters follow it.
            return byte.Parse(resultquery[1].Substring(0, 2), NumberStyles.HexNumber);

        }
        #endregion
        #region Función SetCheckSumm

        /// <summary>
        /// Función para calcular el Checksum de la trama de protocolo UBX
        /// </summary>
        /// <param name="BufferGpsOut">String de los bytes de datos respectivos</param>
        /// <returns></returns>
        public static short SetCheckSumUBX(byte[] BufferGpsOut)
        {
            // Same computation as GetCheckSumUBX, but static, so it can be used without a form
            // instance.
            int _numRegs = BufferGpsOut[4] + 6;
            int i;
            byte CK_A = 0;
            byte CK_B = 0;
            for (i = 2; i < _numRegs; i++)
            {
                CK_A = (byte)(CK_A + BufferGpsOut[i]);
                CK_B = (byte)(CK_B + CK_A);
            }
            short CheckSum = (short)((CK_B << 8) | CK_A);
            return CheckSum;
        }
        #endregion Función SetCheckSumm

        #region timer1_Tick
        /// <summary>
        /// Three independent branches run on every tick, in this order: exit handling, the one-shot
        /// startup frames, then reading a pending poll reply. The Thread.Sleep calls block the UI
        /// thread for about 600 ms per branch that sends.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_salir == true)
            {
                // The restore frames are sent only on the first tick after Salir, and only if the
                // port is open.
                if (_contadorBuscarGPS == 0 && this.serialPort1.IsOpen == true)
                {
                    // Limpio el buffer de trabajo
                    BufferGpsOut.SequenceNumber = 0;
                    for (int j = 0; j < BufferGpsOut.WorkBuffer.Length; j++)
                        this.BufferGpsOut.WorkBuffer[j] = 0;

                    // CFG-MSG (class 0x06, id 0x01) with a 3-byte payload: message class 0xF0,
                    // message id, rate. The write length of dataLength + 8 is 11 bytes: a 6-byte
                    // header, 3 payload bytes and a 2-byte checksum.
                    short dataLength = 0x0003;
                    this.BufferGpsOut.TxBuffer[0] = 0xB5;
                    this.BufferGpsOut.TxBuffer[1] = 0x62;
                    this.BufferGpsOut.TxBuffer[2] = 0x06;
                    this.BufferGpsOut.TxBuffer[3] = 0x01;
                    this.BufferGpsOut.TxBuffer[4] = (byte)dataLength;
                    this.BufferGpsOut.TxBuffer[5] = (byte)(dataLength >> 8);
                    this.BufferGpsOut.TxBuffer[6] = 0xF0;
                    this.BufferGpsOut.TxBuffer[7] = (byte)MsgID.GGA;
                    this.BufferGpsOut.TxBuffer[8] = (byte)0x05; // Rate en segundos

                    // Calcular la trama de verificación de protocolo UBX
                    BufferGpsOut.SetChecksum();
                    // Both port buffers are cleared before each write, so any pending NMEA text
                    // and unsent bytes are dropped.
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(BufferGpsOut.TxBuffer, 0, dataLength + 8);

                    // Frames are sent 300 ms apart. Only bytes 7 and 8 change between them, so the
                    // header built above is reused and the checksum is recalculated each time.
                    Thread.Sleep(300);

                    this.BufferGpsOut.TxBuffer[7] = (byte)MsgID.GSA;
                    this.BufferGpsOut.TxBuffer[8] = (byte)0x05; // Rate en segundos

                    // Calcular la trama de verificación de protocolo UBX
                    BufferGpsOut.SetChecksum();
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(BufferGpsOut.TxBuffer, 0, dataLength + 8);                        
                    
                    Thread.Sleep(300);
                    this.BufferGpsOut.TxBuffer[7] = (byte)MsgID.RMC;
                    this.BufferGpsOut.TxBuffer[8] = (byte)0x01; // Rate en segundos

                    // Calcular la trama de verificación de protocolo UBX
                    BufferGpsOut.SetChecksum();
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(BufferGpsOut.TxBuffer, 0, dataLength + 8);

                }

                // Ticks run 500 ms apart: tick 1 sends (counter 0 to 1), ticks 2 to 4 only count,
                // and on tick 5 the counter is 4, so the port closes and the form closes about 2 s
                // after the click.
                if (_contadorBuscarGPS > 3)
                {
                    timer1.Enabled = false;
                    if (serialPort1.IsOpen == true)
                    {
                        serialPort1.DiscardInBuffer();
                        serialPort1.Close();
                    }
                    this.Close();
                }
                // Still incremented after Close, which is harmless because the timer was just
                // disabled.
                _contadorBuscarGPS++;
            }


            // The same three CFG-MSG frames, but with rate 0, which in CFG-MSG stops that sentence
            // on the port. The port then carries mostly the UBX replies read below.
            if (_timer1 == true)
            {
                _timer1 = false;
                BufferGpsOut.SequenceNumber = 0;
                for (int j = 0; j < BufferGpsOut.WorkBuffer.Length; j++)
                    this.BufferGpsOut.WorkBuffer[j] = 0;

                short dataLength = 0x0003;
                this.BufferGpsOut.TxBuffer[0] = 0xB5;
                this.BufferGpsOut.TxBuffer[1] = 0x62;
                this.BufferGpsOut.TxBuffer[2] = 0x06;
                this.BufferGpsOut.TxBuffer[3] = 0x01;
                this.BufferGpsOut.TxBuffer[4] = (byte)dataLength;
                this.BufferGpsOut.TxBuffer[5] = (byte)(dataLength >> 8);
                this.BufferGpsOut.TxBuffer[6] = 0xF0;
                this.BufferGpsOut.TxBuffer[7] = (byte)MsgID.GGA;
                this.BufferGpsOut.TxBuffer[8] = (byte)0x00; // Rate en segundos

                // Calcular la trama de verificación de protocolo UBX
                BufferGpsOut.SetChecksum();
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.Write(BufferGpsOut.TxBuffer, 0, dataLength + 8);

                Thread.Sleep(300);

                this.BufferGpsOut.TxBuffer[7] = (byte)MsgID.GSA;
                this.BufferGpsOut.TxBuffer[8] = (byte)0x00; // Rate en segundos
                // Calcular la trama de verificación de protocolo UBX
                BufferGpsOut.SetChecksum();

                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.Write(BufferGpsOut.TxBuffer, 0, dataLength + 8);
                Thread.Sleep(300);
                this.BufferGpsOut.TxBuffer[7] = (byte)MsgID.RMC;
                this.BufferGpsOut.TxBuffer[8] = (byte)0x00; // Rate en segundos
                // Calcular la trama de verificación de protocolo UBX
                BufferGpsOut.SetChecksum();
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.Write(BufferGpsOut.TxBuffer, 0, dataLength + 8);
            }

            // The reply is read on the third tick after the poll, about 1.5 s later, in one pass
            // with no retry. If no frame header is found, the flag is still cleared, the check
            // boxes stay red and the dependent buttons stay as they were.
            if (_btnGpsTest)
            {
                _contador++;
                if (_contador > 2)
                {
                    _btnGpsTest = false;
                    _contador = 0;
                    if (serialPort1.IsOpen == true)
                    {
                        // Reads only what has arrived, capped at the room left in WorkBuffer after
                        // SequenceNumber, which the poll button reset to 0.
                        int numDatosIn = Math.Min(serialPort1.BytesToRead, BufferGpsOut.WorkBuffer.Length - BufferGpsOut.SequenceNumber);
                        // leo los datos del serial
                        serialPort1.Read(BufferGpsOut.WorkBuffer, BufferGpsOut.SequenceNumber, numDatosIn);

                        // Actualizo el Contador de bytes
                        BufferGpsOut.SequenceNumber = numDatosIn;
                        // A reply that does not start at byte 0 is shifted to the front, so the
                        // fixed offsets below apply.
                        int ini = BuscarInicioUbx(numDatosIn);
                        if (ini >= 0)
                        {
                            numDatosIn -= ini;
                            Array.Copy(BufferGpsOut.WorkBuffer, ini, BufferGpsOut.WorkBuffer, 0, numDatosIn);

                            // Payload fields start at offset 6 (after sync, class, id and length):
                            // version, hardware channels, channels in use, then the block count.
                            BufferGpsOut.GnssConfig.msgVer = BufferGpsOut.WorkBuffer[6];
                            BufferGpsOut.GnssConfig.numTrkChHw = BufferGpsOut.WorkBuffer[7];
                            BufferGpsOut.GnssConfig.numTrkChUse = BufferGpsOut.WorkBuffer[8];
                            BufferGpsOut.GnssConfig.numConfigBlocks = BufferGpsOut.WorkBuffer[9];
                            // Blocks are 8 bytes from offset 10, and the loop stops at the block
                            // count, the array size, or when byte 16 + 8j would fall past the
                            // data. With 28 bytes after the shift, j = 0 (16) and j = 1 (24) are
                            // read, and j = 2 (32) stops the loop.
                            for (int j = 0; j < BufferGpsOut.GnssConfig.numConfigBlocks && j < BufferGpsOut.GnssConfig.BlockGnss1.Length && 16 + (j * 8) < numDatosIn; j++)
                            {
                                BufferGpsOut.GnssConfig.BlockGnss1[j].gnssId = BufferGpsOut.WorkBuffer[10 + (j * 8)];
                                BufferGpsOut.GnssConfig.BlockGnss1[j].resTrkCh = BufferGpsOut.WorkBuffer[11 + (j * 8)];
                                BufferGpsOut.GnssConfig.BlockGnss1[j].maxTrkCh = BufferGpsOut.WorkBuffer[12 + (j * 8)];
                                BufferGpsOut.GnssConfig.BlockGnss1[j].reserved1 = BufferGpsOut.WorkBuffer[13 + (j * 8)];
                                BufferGpsOut.GnssConfig.BlockGnss1[j].flagsEnable = BufferGpsOut.WorkBuffer[14 + (j * 8)];
                                // Byte 15 of each block is skipped; the value at offset 16 is
                                // stored as the mask.
                                BufferGpsOut.GnssConfig.BlockGnss1[j].flagsSigCfgMask = BufferGpsOut.WorkBuffer[16 + (j * 8)];
                            }
                            // Only a value of exactly 1 counts as enabled.
                            if (BufferGpsOut.GnssConfig.BlockGnss1[0].flagsEnable == 1)
                                chkGpsDisable.Checked = true;
                            else
                                chkGpsDisable.Checked = false;
                            // Block 6 drives the GLONASS check box. If fewer blocks were parsed,
                            // it keeps whatever it held before.
                            if (BufferGpsOut.GnssConfig.BlockGnss1[6].flagsEnable == 1)
                                chkGlonassDisable.Checked = true;
                            else
                                chkGlonassDisable.Checked = false;

                            // Green colours and enabling the two send buttons mark that a reply
                            // was parsed, so the send handlers now have real header and block
                            // values to copy.
                            chkGpsDisable.BackColor = System.Drawing.Color.GreenYellow;
                            chkGlonassDisable.BackColor = System.Drawing.Color.GreenYellow;
                            btnGlonassActivar.Enabled = true;
                            btnGlonassTest.Enabled = true;
                        }
                    }
                }
            }

        }
        #endregion timer1_Tick
        /// <summary>
        /// Returns the first index where 0xB5 0x62 0x06 0x3E begins with at least 10 bytes
        /// available from there (i + 9 &lt; numDatos), enough for the CFG-GNSS payload header. It
        /// returns -1 otherwise, including when fewer than 10 bytes were read.
        /// </summary>
        private int BuscarInicioUbx(int numDatos)
        {
            for (int i = 0; i + 9 < numDatos; i++)
            {
                if (BufferGpsOut.WorkBuffer[i] == 0xB5 && BufferGpsOut.WorkBuffer[i + 1] == 0x62 &&
                    BufferGpsOut.WorkBuffer[i + 2] == 0x06 && BufferGpsOut.WorkBuffer[i + 3] == (byte)UbxMessageId.GNSS)
                    return i;
            }
            return -1;
        }
        #region Salir_Click
        private void Salir_Click(object sender, EventArgs e)
        {
            _salir = true;
        }
        #endregion Salir_Click
        #region btnGpsTest_Click
        /// <summary>
        /// Polls the current GNSS configuration. It resets the colours to red and the buffer to
        /// empty, then leaves the reading to the timer.
        /// </summary>
        private void btnGpsTest_Click(object sender, System.EventArgs e)
        {
            chkGpsDisable.BackColor = System.Drawing.Color.Red;
            chkGlonassDisable.BackColor = System.Drawing.Color.Red;
            BufferGpsOut.SequenceNumber = 0;
            for (int j = 0; j < BufferGpsOut.WorkBuffer.Length; j++)
                this.BufferGpsOut.WorkBuffer[j] = 0;

            // A zero-length payload makes this a poll request; the frame written is 8 bytes, the
            // 6-byte header plus the checksum.
            BufferGpsOut.BuildMessage(Clase.CFG, UbxMessageId.GNSS, 0);

            // Calcular la trama de verificación de protocolo UBX
            BufferGpsOut.SetChecksum();
            serialPort1.DiscardInBuffer();
            serialPort1.DiscardOutBuffer();
            serialPort1.Write(BufferGpsOut.TxBuffer, 0, 8);
            // The timer starts counting toward the read only from this point; _contador is not
            // reset here.
            _btnGpsTest = true;
        }
        #endregion btnGpsTest_Click
        #region btnGlonassActivar_Click

        /// <summary>
        /// Writes a CFG-GNSS frame with a 12-byte payload: the 4-byte header from the last parsed
        /// reply with the block count forced to 1, then one 8-byte block copied from BlockGnss1[0].
        /// Its enable byte comes from chkGpsDisable. The frame is 20 bytes in all.
        /// </summary>
        private void btnGlonassActivar_Click(object sender, System.EventArgs e)
        {

            BufferGpsOut.SequenceNumber = 0;
            for (int j = 0; j < BufferGpsOut.WorkBuffer.Length; j++)
                this.BufferGpsOut.WorkBuffer[j] = 0;
            short dataLength = 0x000C;            
            this.BufferGpsOut.TxBuffer[0] = 0xB5;
            this.BufferGpsOut.TxBuffer[1] = 0x62;
            this.BufferGpsOut.TxBuffer[2] = 0x06;
            this.BufferGpsOut.TxBuffer[3] = (byte)UbxMessageId.GNSS;
            this.BufferGpsOut.TxBuffer[4] = (byte)dataLength;
            this.BufferGpsOut.TxBuffer[5] = (byte)(dataLength >> 8);
            this.BufferGpsOut.TxBuffer[6] = BufferGpsOut.GnssConfig.msgVer;
            this.BufferGpsOut.TxBuffer[7] = BufferGpsOut.GnssConfig.numTrkChHw;
            this.BufferGpsOut.TxBuffer[8] = BufferGpsOut.GnssConfig.numTrkChUse;
            this.BufferGpsOut.TxBuffer[9] = 1;
            this.BufferGpsOut.TxBuffer[10] = BufferGpsOut.GnssConfig.BlockGnss1[0].gnssId;
            this.BufferGpsOut.TxBuffer[11] = BufferGpsOut.GnssConfig.BlockGnss1[0].resTrkCh;
            this.BufferGpsOut.TxBuffer[12] = BufferGpsOut.GnssConfig.BlockGnss1[0].maxTrkCh;
            this.BufferGpsOut.TxBuffer[13] = BufferGpsOut.GnssConfig.BlockGnss1[0].reserved1;
            // Habilitar o deshabilitar GPS según la casilla
            if (chkGpsDisable.Checked)
                this.BufferGpsOut.TxBuffer[14] = 0x01;
            else
                this.BufferGpsOut.TxBuffer[14] = 0x00;
            // Bytes 15 and 17 are written as zero, and byte 16 carries the mask stored from offset
            // 16 of the reply.
            this.BufferGpsOut.TxBuffer[15] = 0x00;
            this.BufferGpsOut.TxBuffer[16] = BufferGpsOut.GnssConfig.BlockGnss1[0].flagsSigCfgMask;
            this.BufferGpsOut.TxBuffer[17] = 0x00;
            // Calcular la trama de verificación de protocolo UBX
            BufferGpsOut.SetChecksum();
            serialPort1.DiscardInBuffer();
            serialPort1.DiscardOutBuffer();
            serialPort1.Write(BufferGpsOut.TxBuffer, 0, dataLength + 8);
        }
        #endregion btnGlonassActivar_Click
        #region chkGpsDisable_Click
        /// <summary>
        /// Same frame as btnGlonassActivar_Click for block 0, except the enable byte is always 0
        /// whatever the check box shows.
        /// </summary>
        private void chkGpsDisable_Click(object sender, EventArgs e)
        {
            BufferGpsOut.SequenceNumber = 0;
            for (int j = 0; j < BufferGpsOut.WorkBuffer.Length; j++)
                this.BufferGpsOut.WorkBuffer[j] = 0;
            short dataLength = 0x000C;
            this.BufferGpsOut.TxBuffer[0] = 0xB5;
            this.BufferGpsOut.TxBuffer[1] = 0x62;
            this.BufferGpsOut.TxBuffer[2] = 0x06;
            this.BufferGpsOut.TxBuffer[3] = (byte)UbxMessageId.GNSS;
            this.BufferGpsOut.TxBuffer[4] = (byte)dataLength;
            this.BufferGpsOut.TxBuffer[5] = (byte)(dataLength >> 8);
            this.BufferGpsOut.TxBuffer[6] = BufferGpsOut.GnssConfig.msgVer;
            this.BufferGpsOut.TxBuffer[7] = BufferGpsOut.GnssConfig.numTrkChHw;
            this.BufferGpsOut.TxBuffer[8] = BufferGpsOut.GnssConfig.numTrkChUse;
            this.BufferGpsOut.TxBuffer[9] = 1;
            this.BufferGpsOut.TxBuffer[10] = BufferGpsOut.GnssConfig.BlockGnss1[0].gnssId;
            this.BufferGpsOut.TxBuffer[11] = BufferGpsOut.GnssConfig.BlockGnss1[0].resTrkCh;
            this.BufferGpsOut.TxBuffer[12] = BufferGpsOut.GnssConfig.BlockGnss1[0].maxTrkCh;
            this.BufferGpsOut.TxBuffer[13] = BufferGpsOut.GnssConfig.BlockGnss1[0].reserved1;
            // Deshabilitar GPS
            this.BufferGpsOut.TxBuffer[14] = 0x00;
            this.BufferGpsOut.TxBuffer[15] = 0x00;
            this.BufferGpsOut.TxBuffer[16] = BufferGpsOut.GnssConfig.BlockGnss1[0].flagsSigCfgMask;
            this.BufferGpsOut.TxBuffer[17] = 0x00;
            // Calcular la trama de verificación de protocolo UBX
            BufferGpsOut.SetChecksum();
            serialPort1.DiscardInBuffer();
            serialPort1.DiscardOutBuffer();
            serialPort1.Write(BufferGpsOut.TxBuffer, 0, dataLength + 8);
        }
        #endregion chkGpsDisable_Click
        #region btnGlonassTest_Click
        /// <summary>
        /// Same 20-byte CFG-GNSS frame built from BlockGnss1[6], with its enable byte taken from
        /// chkGlonassDisable.
        /// </summary>
        private void btnGlonassTest_Click(object sender, EventArgs e)
        {
            BufferGpsOut.SequenceNumber = 0;
            for (int j = 0; j < BufferGpsOut.WorkBuffer.Length; j++)
                this.BufferGpsOut.WorkBuffer[j] = 0;
            short dataLength = 0x000C;
            this.BufferGpsOut.TxBuffer[0] = 0xB5;
            this.BufferGpsOut.TxBuffer[1] = 0x62;
            this.BufferGpsOut.TxBuffer[2] = 0x06;
            this.BufferGpsOut.TxBuffer[3] = (byte)UbxMessageId.GNSS;
            this.BufferGpsOut.TxBuffer[4] = (byte)dataLength;
            this.BufferGpsOut.TxBuffer[5] = (byte)(dataLength >> 8);
            this.BufferGpsOut.TxBuffer[6] = BufferGpsOut.GnssConfig.msgVer;
            this.BufferGpsOut.TxBuffer[7] = BufferGpsOut.GnssConfig.numTrkChHw;
            this.BufferGpsOut.TxBuffer[8] = BufferGpsOut.GnssConfig.numTrkChUse;
            this.BufferGpsOut.TxBuffer[9] = 1;
            this.BufferGpsOut.TxBuffer[10] = BufferGpsOut.GnssConfig.BlockGnss1[6].gnssId;
            this.BufferGpsOut.TxBuffer[11] = BufferGpsOut.GnssConfig.BlockGnss1[6].resTrkCh;
            this.BufferGpsOut.TxBuffer[12] = BufferGpsOut.GnssConfig.BlockGnss1[6].maxTrkCh;
            this.BufferGpsOut.TxBuffer[13] = BufferGpsOut.GnssConfig.BlockGnss1[6].reserved1;
            // Habilitar o deshabilitar Glonass según la casilla
            if (chkGlonassDisable.Checked)
                this.BufferGpsOut.TxBuffer[14] = 0x01;
            else
                this.BufferGpsOut.TxBuffer[14] = 0x00;

            this.BufferGpsOut.TxBuffer[15] = 0x00;
            this.BufferGpsOut.TxBuffer[16] = BufferGpsOut.GnssConfig.BlockGnss1[6].flagsSigCfgMask;
            this.BufferGpsOut.TxBuffer[17] = 0x00;
            // Calcular la trama de verificación de protocolo UBX
            BufferGpsOut.SetChecksum();
            serialPort1.DiscardInBuffer();
            serialPort1.DiscardOutBuffer();
            serialPort1.Write(BufferGpsOut.TxBuffer, 0, dataLength + 8);
        }
        #endregion btnGlonassTest_Click

        #region chkGlonassDisable_Click
        /// <summary>
        /// Same frame as btnGlonassTest_Click for block 6, with the enable byte always 0.
        /// </summary>
        private void chkGlonassDisable_Click(object sender, EventArgs e)
        {
            BufferGpsOut.SequenceNumber = 0;
            for (int j = 0; j < BufferGpsOut.WorkBuffer.Length; j++)
                this.BufferGpsOut.WorkBuffer[j] = 0;
            short dataLength = 0x000C;
            this.BufferGpsOut.TxBuffer[0] = 0xB5;
            this.BufferGpsOut.TxBuffer[1] = 0x62;
            this.BufferGpsOut.TxBuffer[2] = 0x06;
            this.BufferGpsOut.TxBuffer[3] = (byte)UbxMessageId.GNSS;
            this.BufferGpsOut.TxBuffer[4] = (byte)dataLength;
            this.BufferGpsOut.TxBuffer[5] = (byte)(dataLength >> 8);
            this.BufferGpsOut.TxBuffer[6] = BufferGpsOut.GnssConfig.msgVer;
            this.BufferGpsOut.TxBuffer[7] = BufferGpsOut.GnssConfig.numTrkChHw;
            this.BufferGpsOut.TxBuffer[8] = BufferGpsOut.GnssConfig.numTrkChUse;
            this.BufferGpsOut.TxBuffer[9] = 1;
            this.BufferGpsOut.TxBuffer[10] = BufferGpsOut.GnssConfig.BlockGnss1[6].gnssId;
            this.BufferGpsOut.TxBuffer[11] = BufferGpsOut.GnssConfig.BlockGnss1[6].resTrkCh;
            this.BufferGpsOut.TxBuffer[12] = BufferGpsOut.GnssConfig.BlockGnss1[6].maxTrkCh;
            this.BufferGpsOut.TxBuffer[13] = BufferGpsOut.GnssConfig.BlockGnss1[6].reserved1;
            // Deshabilitar Glonass
            this.BufferGpsOut.TxBuffer[14] = 0x00;

            this.BufferGpsOut.TxBuffer[15] = 0x00;
            this.BufferGpsOut.TxBuffer[16] = BufferGpsOut.GnssConfig.BlockGnss1[6].flagsSigCfgMask;
            this.BufferGpsOut.TxBuffer[17] = 0x00;
            // Calcular la trama de verificación de protocolo UBX
            BufferGpsOut.SetChecksum();
            serialPort1.DiscardInBuffer();
            serialPort1.DiscardOutBuffer();
            serialPort1.Write(BufferGpsOut.TxBuffer, 0, dataLength + 8);
        }
        #endregion chkGlonassDisable_Click
        #region btnConfig_Click
        /// <summary>
        /// Writes a CFG-CFG frame (class 0x06, id 0x09) with a 13-byte payload, 21 bytes on the
        /// wire.
        /// </summary>
        private void btnConfig_Click(object sender, System.EventArgs e)
        {
            BufferGpsOut.SequenceNumber = 0;
            for (int j = 0; j < BufferGpsOut.WorkBuffer.Length; j++)
                this.BufferGpsOut.WorkBuffer[j] = 0;
            short dataLength = 0x000D;           
            this.BufferGpsOut.TxBuffer[0] = 0xB5;
            this.BufferGpsOut.TxBuffer[1] = 0x62;
            this.BufferGpsOut.TxBuffer[2] = 0x06;
            this.BufferGpsOut.TxBuffer[3] = (byte)UbxMessageId.CFG;
            this.BufferGpsOut.TxBuffer[4] = (byte)dataLength;
            this.BufferGpsOut.TxBuffer[5] = (byte)(dataLength >> 8);
            // Bytes 6 to 9 are the clear mask, all zero, so nothing is cleared.
            this.BufferGpsOut.TxBuffer[6] = 0x00;
            this.BufferGpsOut.TxBuffer[7] = 0x00;
            this.BufferGpsOut.TxBuffer[8] = 0x00;
            this.BufferGpsOut.TxBuffer[9] = 0x00;
            // Bytes 10 to 13 are the save mask and 14 to 17 the load mask, set the same way. Their
            // low byte is 0x08 | 0x10 = 0x18 from the enum, followed by 0x04 and two zero bytes.
            this.BufferGpsOut.TxBuffer[10] = (byte)(CfgMask.navConf | CfgMask.rxmConf);
            this.BufferGpsOut.TxBuffer[11] = 0x04;
            this.BufferGpsOut.TxBuffer[12] = 0x00;	               
            this.BufferGpsOut.TxBuffer[13] = 0x00;	               
            this.BufferGpsOut.TxBuffer[14] = (byte)(CfgMask.navConf | CfgMask.rxmConf);
            this.BufferGpsOut.TxBuffer[15] = 0x04;
            this.BufferGpsOut.TxBuffer[16] = 0x00;	              
            this.BufferGpsOut.TxBuffer[17] = 0x00;	       
            // The last payload byte is the device mask, sent as 0x17.
            this.BufferGpsOut.TxBuffer[18] = 0x17;
            // Calcular la trama de verificación de protocolo UBX
            BufferGpsOut.SetChecksum();
            serialPort1.DiscardInBuffer();
            serialPort1.DiscardOutBuffer();
            serialPort1.Write(BufferGpsOut.TxBuffer, 0, dataLength + 8);
        }
        #endregion  btnConfig_Click
    }

}
