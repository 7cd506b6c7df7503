/*
 * Reads newline-terminated text frames from a serial port, checks each frame's checksum with the
 * _FuncionesRS232 helpers, and keeps the latest "27,01" and "27,02" frames in static fields of the
 * nested Rs232 struct, each with a "new" flag. The caller then runs ProcessMsn27_02 or
 * ProcessMsn27_01, which parse hexadecimal fields of those frames into the static Status values
 * (tank level, applied volume, flow rates, master state) and raise ChangeMaster when the master
 * state flips. Because Rs232 and Status are static, every instance shares them. UpdateSpeed,
 * UpdateLevelTank and UpdateInfoApllied seed the values that the 27,02 calculations build on.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO.Ports;
using _FuncionesRS232;

namespace _MasterFlowRs232Com
{
    [ToolboxBitmap(@"D:\Lormelix\Privator\Mapeador\SITEMA NUEVO\LIBRERIAS TERMINADAS\MasterFlowRs232Com\NmeaUbloxComV02\Antena5.bmp")]
    public class MasterFlowRs232Com : System.ComponentModel.Component
    {
        /// <summary>
        /// Created inside components, so disposing the component also disposes the port; its
        /// DataReceived event feeds SetSerialPortMsn.
        /// </summary>
        public System.IO.Ports.SerialPort serialPort1;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Counts consecutive processing failures; each successful ProcessMsn call resets it to
        /// zero.
        /// </summary>
        int FailCom = 0;
        /// <summary>
        /// True until the first 27,02 frame has been processed, so that frame only sets the volume
        /// baseline and adds nothing to tank or applied totals.
        /// </summary>
        bool PrimePaq=true;

        public bool EnableModulo;
        public bool EnableUseMaster;
        public bool EnableUseFlow;

        /// <summary>
        /// Master/Flow counts per unit: divides the raw tank level and flow counts, and multiplies
        /// tank units in UpdateLevelTank.
        /// </summary>
        public float Resolution = 50;
        public float AnchoLabor = 20;
        /// <summary>
        /// Fixed 100-byte frame of 0xAA sent as-is by TramaVccBoard; both constructors fill it.
        /// </summary>
        private byte[] TramaCommBoardVcc=new byte[100];


        public MasterFlowRs232Com()
        {
            InitializeComponent();
            for (int i = 0; i < 100; i++)
	      	{
                TramaCommBoardVcc[i] = 0xAA;
	      	}
            

        }

        /// <summary>
        /// Registering with the container lets the designer's container dispose this component
        /// along with the form.
        /// </summary>
        public MasterFlowRs232Com(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();

            for (int i = 0; i < 100; i++)
	      	{
                TramaCommBoardVcc[i] = 0xAA;
	      	}

        }

        #region Métodos
        /// <summary>
        /// Disposing components also disposes serialPort1, which was created inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(SetSerialPortMsn);
        }


      

        #endregion Métodos
        /// <summary>
        /// Only the fourth consecutive failure sets FailComm: after three failures FailCom is 3,
        /// which is not greater than 3.
        /// </summary>
        public void UpdateFailComm()
        {
            FailCom++;
            if (FailCom > 3)
            {
                MasterFlowRs232Com.Status.FailComm = true;
            }
        }


        /// <summary>
        /// Writes nothing when the port is closed, so it can be called before the port is opened.
        /// </summary>
        public void TramaVccBoard()
        {
            if (serialPort1.IsOpen)
            {
                serialPort1.Write(TramaCommBoardVcc, 0, 100);
            }
        }

        /// <summary>
        /// Runs on the thread SerialPort uses for DataReceived, not on the UI thread, and writes
        /// shared static fields read by the Process methods.
        /// </summary>
        private void SetSerialPortMsn(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                string MsnComNum = string.Empty;


                // Lectura del puerto serie RS232
                byte[] TramaRS232 = new byte[serialPort1.BytesToRead];
                // Reads exactly the bytes available when the event fired; later bytes arrive in a
                // later event.
                serialPort1.Read(TramaRS232, 0, TramaRS232.Length);
                string ReadBuffer = Encoding.UTF8.GetString(TramaRS232, 0, TramaRS232.Length);
                // Bytes are appended to the text left over from earlier reads, so a frame split
                // across two events is rejoined.
                MasterFlowRs232Com.Rs232.FrameBack += ReadBuffer;
                // Example: FrameBack "A\nB" splits into ["A","B"]; "A" is complete and processed,
                // "B" is kept as the unfinished remainder. With no '\n' the array has one element,
                // nothing is processed and the text keeps accumulating.
                string[] TrameBack = MasterFlowRs232Com.Rs232.FrameBack.Split('\n');

                //revisamos que la cadena contenga más de una trama y la última trama no debe ser completada
                if (TrameBack.Length > 1)
                {
                    MasterFlowRs232Com.Rs232.ThereIsComunication = true;
                    // The last piece never ends in '\n', so it is kept and completed by the next
                    // read; if the data ended with '\n' this piece is empty.
                    MasterFlowRs232Com.Rs232.FrameBack = TrameBack[TrameBack.Length - 1];

                    //vamos a revisar las tramas de tal forma que procesamo solo tramas con formato correcto.
                    for (int i = 0; i < TrameBack.Length - 1; i++)
                    {
                        // A malformed frame (too short, bad hex) only increments CountErroresRs232
                        // and the loop moves on to the next frame.
                        try
                        {
                        //calculamos el checksum de la cadena
                        byte vChkSum = _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(TrameBack[i]);
                        // The frame is accepted only when the checksum carried in it equals the
                        // one recomputed from its contents, parsed from a hex string.
                        if (vChkSum == byte.Parse(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(TrameBack[i]), System.Globalization.NumberStyles.HexNumber))
                        {
                            MasterFlowRs232Com.Rs232.CheckComunication = 0;
                            // The five characters starting at index 4 identify the message type;
                            // frames of other types pass the checksum but are dropped.
                            MsnComNum = TrameBack[i].Substring(4, 5);

                            if (MsnComNum == "27,01")
                            {
                                // Only the newest frame of each type is kept; an older unprocessed
                                // one is overwritten.
                                MasterFlowRs232Com.Rs232.Frame_27_01_String = TrameBack[i];
                                MasterFlowRs232Com.Rs232.Frame_27_01_New = true;
                            }
                            else if (MsnComNum == "27,02")
                            {
                                MasterFlowRs232Com.Rs232.Frame_27_02_String = TrameBack[i];
                                MasterFlowRs232Com.Rs232.Frame_27_02_New = true;
                            }
                        }
                        else
                        {
                            MasterFlowRs232Com.Rs232.CountErroresChecksum++;
                        }
                        }
                        catch
                        {
                            MasterFlowRs232Com.Rs232.CountErroresRs232++;
                        }
                    }
                }
            }
            catch
            {
                MasterFlowRs232Com.Rs232.CountErroresRs232++;
            }
        }

        /// <summary>
        /// Reads the stored 27,02 frame; any parse error or a null frame falls into the catch and
        /// counts as a communication failure.
        /// </summary>
        public void ProcessMsn27_02()
        {
            bool switchMaster=false;

            try
            {
                #region 1 Volumen del Tanque
                string Volumen = MasterFlowRs232Com.Rs232.Frame_27_02_String.Substring(17, 4);

                // Four hex characters give a 16-bit volume counter from the device, for example
                // "03E8" is 1000.
                volumen = System.Convert.ToUInt16(Volumen, 16);
                ushort increment=0;
                if (!PrimePaq)
                {
                
                            // The counter wraps at 65536: previous 65530 and new 4 give (65536 -
                            // 65530) + 4 = 10.
                            if (volumen < Volumen27_02)
                            {
                                increment = (ushort)((65536- Volumen27_02) + volumen);
                                
                            }
                            else
                            {
                                increment = (ushort)(volumen - Volumen27_02);
                            }

                            // Level is clamped at zero instead of wrapping below it.
                            if (LevelTank32 > increment)
                            {
                                LevelTank32 -= increment;
                            }
                            else
                            {
                                LevelTank32 = 0;
                            }


                }

                Volumen27_02 = volumen;

                // Example: UpdateLevelTank(20) with Resolution 50 sets 1000 counts; after an
                // increment of 100 the level is 900 / 50 = 18.
                MasterFlowRs232Com.Status.LevelTank = (ushort)((float)LevelTank32 / Resolution);
                #endregion

                #region 2 Area aplicada
                if (!PrimePaq)
                {
                    RppFlowWater += increment;
                    // Example with Resolution 50: 130 counts add 2 to TotalM3 (2.6 truncated) and
                    // leave 30; a total of exactly 50 waits for the next frame.
                    if (RppFlowWater > Resolution)//calculamos el volúmen en un m3 del tanque basado en M3 acumulados de rellenado
                    {
                        TotalM3 += (uint)((float)RppFlowWater / Resolution);
                        RppFlowWater = (uint)((float)RppFlowWater % Resolution);
                    }
                }
                // TotalM3 is kept in thousandths, so 1500 reports 1.5.
                MasterFlowRs232Com.Status.AppliedM3 = (float)TotalM3 / 1000f;
                PrimePaq = false;

                #endregion

                #region 3 Velocidad

                string VelApplied = MasterFlowRs232Com.Rs232.Frame_27_02_String.Substring(12, 4);

                // Hex field divided by 10: "01F4" is 500, giving 50.0.
                float VelocityLxM = System.Convert.ToInt32(VelApplied, 16) / 10f;

                // With Resolution 50, 50.0 becomes 50 * 60 / 50 = 60.
                MasterFlowRs232Com.Status.LxM = VelocityLxM * 60 / Resolution;

                // Velocidad trabajo Lts/Has

                if (VelMPH * AnchoLabor > 0)
                {
                    // Example: LxM 60, VelMPH 10, AnchoLabor 20 gives 60 * 600 / 200 = 180. The
                    // check above keeps a zero speed or width from dividing by zero.
                    MasterFlowRs232Com.Status.LxHa = ((MasterFlowRs232Com.Status.LxM*600) / (VelMPH*AnchoLabor));
                }
                else
                {
                    MasterFlowRs232Com.Status.LxHa = 0;
                }

                #endregion

                #region 4 Estado Master
                // Character 10 of the frame is the master flag: '0' is off, any other character is
                // on.
                if (MasterFlowRs232Com.Rs232.Frame_27_02_String[10] == '0')
                {
                    if (MasterFlowRs232Com.Status.Master==true)
                    {
                        switchMaster = true;
                    }
                    MasterFlowRs232Com.Status.Master = false;

                }
                else
                {
                    if (MasterFlowRs232Com.Status.Master==false)
                    {
                        switchMaster = true;
                    }
                    MasterFlowRs232Com.Status.Master = true;
                    
                }
                if (switchMaster)
                {
                    OnChangeMaster (System.EventArgs.Empty);
                }
                #endregion
                // Reached only if every step parsed, so a good frame clears the failure state.
                MasterFlowRs232Com.Status.FailComm = false;
                FailCom = 0;
            }
            catch
            {
                UpdateFailComm();
            }
        }

        /// <summary>
        /// Updates only the master state from character 10 of the stored 27,01 frame, with the same
        /// event and failure handling as ProcessMsn27_02.
        /// </summary>
        public void ProcessMsn27_01()
        {
            bool switchMaster = false;
            
            try
            {
                if (MasterFlowRs232Com.Rs232.Frame_27_01_String[10] == '0')
                {
                    if (MasterFlowRs232Com.Status.Master == true)
                    {
                        switchMaster = true;
                    }
                    MasterFlowRs232Com.Status.Master = false;
                }
                else
                {
                    if (MasterFlowRs232Com.Status.Master == false)
                    {
                        switchMaster = true;
                    }
                    MasterFlowRs232Com.Status.Master = true;
                }
                if (switchMaster)
                {
                    OnChangeMaster(System.EventArgs.Empty);
                }
                MasterFlowRs232Com.Status.FailComm = false;
                FailCom = 0;
            }
            catch
            {
                UpdateFailComm();
            }
        }

       
        /// <summary>
        /// Backing delegate for ChangeMaster, exposed through explicit add and remove accessors.
        /// </summary>
        private EventHandler onChangeMaster;


        public event EventHandler ChangeMaster
        {

            add
            {
                onChangeMaster += value;
            }

            remove
            {
                onChangeMaster -= value;
            }
        }
        /// <summary>
        /// Called from the Process methods, so handlers run on the caller's thread.
        /// </summary>
        protected virtual void OnChangeMaster(EventArgs e)
        {
            if (onChangeMaster != null)
            {
                onChangeMaster(this, e);
            }
        }

        /// <summary>
        /// Speed used only by the LxHa calculation in the next ProcessMsn27_02 call.
        /// </summary>
        public void UpdateSpeed(float speed)
        {
            VelMPH = speed;
        }

        /// <summary>
        /// Actualiza el nivel del tanque de tal forma que se resetea el valor equivalente que indica el tanque
        /// pero que está en unidades de Master/Flow, esto se hace, debido a que el sistema realiza calculos acumulativos
        /// y siempre se actualiza con respecto a los valores pasados
        /// </summary>
        public void UpdateLevelTank(uint tank)
        {
            // Stores the level in Master/Flow counts; resetting the baseline to the last counter
            // value means only volume used after this call reduces the new level.
            LevelTank32 = tank * (uint)Resolution;
            Volumen27_02 = volumen;
        }

        /// <summary>
        /// Clears the applied volume along with its partial-count remainder.
        /// </summary>
        public void UpdateResetApllied()
        {
            RppFlowWater = 0;
            TotalM3 = 0;
            Status.AppliedM3 = 0;
        
        }

        /// <summary>
        /// Seeds the applied total so that later increments add to it; 1.5 becomes TotalM3 1500 and
        /// the remainder is cleared.
        /// </summary>
        public void UpdateInfoApllied(float aplliedM3)
        {
            MasterFlowRs232Com.Status.AppliedM3 = aplliedM3;
            RppFlowWater = 0;
            TotalM3 = (uint)(aplliedM3*(float)1000);
        }

        #region Rs232 variables
        /// <summary>
        /// Shared receive state: SetSerialPortMsn fills the frames, flags and error counters, and
        /// the caller reads them to decide which Process method to run.
        /// </summary>
        public struct Rs232
        {
            public static int CountErroresChecksum;
            public static int CountErroresRs232;
            public static string Frame_27_01_String;
            public static string Frame_27_02_String;
            public static int CuentaFirstMessage = 3;
            public static bool FirstMessage = true;
            public static bool Frame_27_01_New = false;
            public static bool Frame_27_02_New = false;
            public static int CheckComunication = 0;
            public static bool ThereIsComunication = false;
            /// <summary>
            /// Unfinished text after the last '\n' from the previous read.
            /// </summary>
            public static string FrameBack = string.Empty;
        }



        #endregion Rs232 variables

        #region Status
        /// <summary>
        /// Static results written by the Process methods and UpdateFailComm, shared by all
        /// instances.
        /// </summary>
        public static class Status
        {

            #region Estatus
            public static bool Master;
            public static float LxM;//litros por metro
            public static float LxHa;
            public static ushort LevelTank;
            public static float AppliedM3;
            public static bool FailComm;

 
            #endregion Estatus
        }
        #endregion Status
        #region internal variables
        #region 27.02
        /// <summary>
        /// Last raw volume counter value, the baseline for the next increment.
        /// </summary>
        private ushort Volumen27_02;//volúmen del tanque en unidades máster flow
        /// <summary>
        /// Tank level in counts; Status.LevelTank is this divided by Resolution.
        /// </summary>
        private uint LevelTank32;
        private uint TotalM3;
        private ushort volumen;
        /// <summary>
        /// Flow counts not yet converted into whole TotalM3 units.
        /// </summary>
        private uint RppFlowWater;
        private float VelMPH;
        
        #endregion
        #endregion internal variables

     
    }
}
