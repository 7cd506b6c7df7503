/*
 * Sends the section module's settings image (the bytes marshalled from its settings structure)
 * to the module over the module's serial port, in the frame ControlCorteSections writes to the same module:
 * "$PC_ARD,EEW,<byte count>,<bytes in hex>,<CR>" with the XOR checksum and "<LF>". ResuOk tells
 * whether the port opened and the frame went out.
 */
using System;
using System.IO.Ports;

namespace _SyncDeviceToModuloEE
{
	public class SyncDeviceToModuleEE : _GetVersionModuleGeneral.ModuleTalkForm
	{
		public bool ResuOk;

		private string PortModuleNumber;
		private int PortModuleSpeed;
		private byte[] Info;

		public SyncDeviceToModuleEE(string PortModuleNumber, int PortModuleSpeed, int Idioma, byte[] Info)
			: base(Idioma, "Sync ...", 100)
		{
			TimerTalk.Tick += new EventHandler(this.TimerSend_Tick);
			this.PortModuleNumber = PortModuleNumber;
			this.PortModuleSpeed = PortModuleSpeed;
			this.Info = Info;
			TimerTalk.Enabled = true;
		}

		void TimerSend_Tick(object sender, EventArgs e)
		{
			TimerTalk.Enabled = false;
			SerialPort Port = new SerialPort();
			Port.PortName = PortModuleNumber;
			Port.BaudRate = PortModuleSpeed;
			try
			{
				Port.Open();
				Port.Write(_SyncArrayToModule.SyncArrayToModule.Frame("EEW," + Info.Length, Info));
				ResuOk = true;
			}
			catch
			{
				ResuOk = false;
			}
			Port.Close();
			Close();
		}
	}
}
