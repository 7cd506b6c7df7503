/*
 * Receives text frames from a serial module, checks each one's checksum and keeps the latest 28,01
 * and 28,81 frames in the static Rs232 fields. SerialPort1DataReceived only stores frames.
 * ProcessMsn28_01 is not called from this class; it decodes the stored 28,01 frame into the static
 * Status bits and raises ChangeMaster, ChangePressure, ChangeModeSection and ChangeSection for
 * bits that changed since the previous decode. Rs232 and Status are static and shared by every
 * instance, while OldState belongs to each instance.
 */
using System.Runtime.CompilerServices;
using System;


#pragma warning disable 436
namespace _SwicherRs232Com {
   [System.Drawing.ToolboxBitmapAttribute(@"D:\Lormelix\Privator\Mapeador\SITEMA NUEVO\LIBRERIAS TERMINADAS\MasterFlowRs232Com\NmeaUbloxComV02\Antena5.bmp")]
   public class SwicherRs232Com : System.ComponentModel.Component {
      private System.ComponentModel.IContainer components;
      
      public System.IO.Ports.SerialPort serialPort1;
      
      // For message 28
      ushort OldState;
      
      public static bool EnableModulo;

      public SwicherRs232Com() {
         // The InitializeComponent() call is required for Windows Forms designer support.
         this.InitializeComponents();
      }
      
      public SwicherRs232Com(System.ComponentModel.IContainer container) {
         // Adding itself to the container makes the container dispose this component along with
         // it.
         container.Add(this);
      
         // The InitializeComponent() call is required for Windows Forms designer support.
         this.InitializeComponents();
      }

         static SwicherRs232Com()
         {
         }
      
      public void ProcessMsn27_02()
      {
      }

      //Dispose Components
      protected override void Dispose(bool disposing)
      {
      	if (disposing && components != null) components.Dispose();
      	base.Dispose(disposing);
      }
      
      
      private void InitializeComponents()
      {
      	this.components = new System.ComponentModel.Container();
      	this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
      	this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.SerialPort1DataReceived);
      }
      
      public void ProcessMsn28_01()
      {
      	
      	try{
	     	// Characters 10–13 are read as a 16-bit hex value and inverted; e.g. "FFFE" gives
	     	// 0xFFFE, inverted 0x0001, so only bit 0 (Master) is set. A short, null or non-hex
	     	// frame throws here, and the empty catch ignores it.
	     	ushort NewState = Convert.ToUInt16(Rs232.Frame_28_01_String.Substring(10,4),16);
	      	NewState = (ushort) ~NewState;
	      	                //' byte de estado 00000000 modo de control
	      	int Diferent = NewState ^ OldState;        //' XOR para detecar diferencias
	   
	      	// OldState starts at 0, so the first decode reports every set bit as a change. Each
	      	// Status field is set before its own event is raised.
	      	OldState = NewState;
	      	//'=========================================
	      	Status.Master = _FuncionesRS232.CFuncionesRS232.IsBitSet(OldState, 0);
	      	if(_FuncionesRS232.CFuncionesRS232.IsBitSet(Diferent, 0))
	      		OnChangeMaster(EventArgs.Empty);
	      	
	      	Status.Plas = _FuncionesRS232.CFuncionesRS232.IsBitSet(OldState, 1);
	      	Status.Minus = _FuncionesRS232.CFuncionesRS232.IsBitSet(OldState, 2);
	      	if(_FuncionesRS232.CFuncionesRS232.IsBitSet(Diferent, 1) || _FuncionesRS232.CFuncionesRS232.IsBitSet(Diferent, 2))
	      		OnChangePressure(EventArgs.Empty);
	      	
	      	Status.ModeSect = _FuncionesRS232.CFuncionesRS232.IsBitSet(OldState, 4);
	      	if(_FuncionesRS232.CFuncionesRS232.IsBitSet(Diferent, 4))
	      		OnChangeModeSection(EventArgs.Empty);
	      	
	      	// Bits 7–14 become the section byte, and bit 15 falls outside the cast. Any change
	      	// among them raises a single ChangeSection.
	      	Status.Sections = (byte) (OldState >> 7);
	      	byte Compare = (byte) (Diferent >> 7);
	      	if(Compare != 0)
	      		OnChangeSection(EventArgs.Empty);
	      		
	      } catch {}
	      //'=========================================

      }
      
      /// <summary>
      /// FrameBack holds the unterminated tail of the stream between events. The New flags are set
      /// on arrival and are not cleared in this class.
      /// </summary>
      public struct Rs232
      {
      	public static int CountErroresChecksum = 0;
      	public static int CountErroresRs232 = 0;
      	public static int CuentaFirstMessage = 3;
      	public static bool FirstMessage = true;
      	public static bool Frame_28_01_New = false;
      	public static bool Frame_28_81_New = false;
      	public static string Frame_28_01_String;
      	public static string Frame_28_81_String;
      	public static int CheckComunication = 0;
      	public static bool ThereIsComunication = false;
      	public static string FrameBack = string.Empty;
      }

      /// <summary>
      /// Last decoded module state, written only by ProcessMsn28_01.
      /// </summary>
      public static class Status{
      	public static bool Master;
      	public static bool ModeSect;
      	public static bool Plas;
      	public static bool Minus;
      	public static byte Sections;

      	static Status()
      	{
      	}
      }

      
      public event EventHandler ChangeMaster;
		protected virtual void OnChangeMaster(EventArgs e)
		{
			if (ChangeMaster != null) {
				ChangeMaster(this, e);
			}
		}
		
		public event EventHandler ChangePressure;
		protected virtual void OnChangePressure(EventArgs e)
		{
			if (ChangePressure != null) {
				ChangePressure(this, e);
			}
		}
		
		public event EventHandler ChangeModeSection;
		protected virtual void OnChangeModeSection(EventArgs e)
		{
			if (ChangeModeSection != null) {
				ChangeModeSection(this, e);
			}
		}
		
		public event EventHandler ChangeSection;
		protected virtual void OnChangeSection(EventArgs e)
		{
			if (ChangeSection != null) {
				ChangeSection(this, e);
			}
		}
      
		private void SerialPort1DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
		{
			try{
		   string []Frames;
		   int i;
		   
		      string Identifier = string.Empty;
		      byte[] byteArray;
		      string Datos = string.Empty;
		      
		      	int Datos1BytesQuantity = serialPort1.BytesToRead;
		      	byteArray = new byte[Datos1BytesQuantity];
		      	serialPort1.Read(byteArray, 0, Datos1BytesQuantity);
		      		
           		Datos  = System.Text.Encoding.UTF8.GetString(byteArray, 0, byteArray.Length);
           		
		      	Rs232.FrameBack += Datos;
		      	string Buffer = Rs232.FrameBack;
		      	// Everything after the last '\n' is kept in FrameBack for the next event; e.g.
		      	// "A\nB" processes "A" and keeps "B". Text with no '\n' waits whole.
		      	Frames = Buffer.Split(new char[] { '\n' });
		      	
		   if(Frames.Length > 1)
		   {
		   	   Rs232.ThereIsComunication = true;
		   	   Rs232.FrameBack = Frames[Frames.Length - 1];
		   	   for(i = 0; i < Frames.Length - 1; i++)
		   	   {
		   	   	try
		   	   	{
		   	   	// A frame counts only when the checksum it carries equals the one computed from
		   	   	// its text, compared as a hex byte.
		   	   	byte Checksum = _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(Frames[i]);
		   	   	if(Checksum == byte.Parse(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(Frames[i]), System.Globalization.NumberStyles.HexNumber))
		   	   	{
		   	   		Rs232.CheckComunication = 0;
				    // Characters 4–8 hold the message identifier, e.g. "28,01". Other valid
				    // identifiers are dropped but still reset CheckComunication.
				    Identifier = Frames[i].Substring(4,5);
		   	   	if(Identifier == "28,01")
						   	{
					    		Rs232.Frame_28_01_String = Frames[i];
					    		Rs232.Frame_28_01_New = true;
						   	}
					    else if(Identifier == "28,81")
						    {
						    	Rs232.Frame_28_81_String = Frames[i];
					    		Rs232.Frame_28_81_New = true;
						    }
		   	   	}
		   	   	else
		   	   	{
		   	   		Rs232.CountErroresChecksum++;
		   	   	}
		   	   	}
		   	   	catch
		   	   	{
		   	   		// Frames too short for the identifier, or with an unparsable checksum, are
		   	   		// counted here without stopping the loop.
		   	   		Rs232.CountErroresRs232++;
		   	   	}
		   	   }
		   }
		}
		catch{
			Rs232.CountErroresRs232++;	
		}
				}
   }
}
