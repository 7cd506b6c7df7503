/*
 * Asks the section module its firmware version over the module's serial port and leaves the
 * answer in ResuVersion (_GarlaRel's Version layout). The request goes in the frame ControlCorteSections writes to the
 * same module, "$PC_ARD,VER,<CR>" with the XOR checksum and "<LF>"; the module answers
 * "$ARD,VER,S,<image>" with the bytes of its Version structure in hex. No answer after three
 * requests half a second apart, or a port that does not open, leaves the static Resu.FailComm set,
 * and the caller then lets the user pick the version.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Runtime.InteropServices;
using _FuncionesRS232;

namespace _GetVersionModuleGeneral
{
	public class GetVersionModuleGeneral : ModuleTalkForm
	{
		public enum TypeModule
		{
			Pulverizacion,
		}

		public struct Resu
		{
			public static bool FailComm;
		}

		public _GarlaRel.Version ResuVersion;

		private SerialPort Port;
		private string RxBuffer = string.Empty;
		private int Tries = 0;
		private bool ShowInfo;

		/// <summary>
		/// ShowInfo true shows the code found in a message before the dialog closes.
		/// </summary>
		public GetVersionModuleGeneral(string PortModuleNumber, int PortModuleSpeed, int Idioma, bool ShowInfo, TypeModule Type)
			: base(Idioma, "Version ...", 500)
		{
			TimerTalk.Tick += new EventHandler(this.TimerAsk_Tick);
			Resu.FailComm = true;
			this.ShowInfo = ShowInfo;
			Port = new SerialPort();
			Port.PortName = PortModuleNumber;
			Port.BaudRate = PortModuleSpeed;
			TimerTalk.Enabled = true;
		}

		/// <summary>
		/// The first tick opens the port; each tick then reads what came in and, while no answer
		/// is found, sends the request again until three have gone out.
		/// </summary>
		void TimerAsk_Tick(object sender, EventArgs e)
		{
			if (!Port.IsOpen)
			{
				try
				{
					Port.Open();
					Port.DiscardInBuffer();
				}
				catch
				{
					Salir();
					return;
				}
			}
			else if (Port.BytesToRead > 0 && ReadVersion())
			{
				Resu.FailComm = false;
				Salir();
				if (ShowInfo)
				{
					new CMensajesFP.Mensaje().MostrarOK(this.Text, ResuVersion.Code.ToString());
				}
				return;
			}

			if (Tries == 3)
			{
				Salir();
				return;
			}
			Tries++;
			string Msn = "$PC" + "_ARD" + "," + "VER" + "," + "<CR>";
			Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";
			Port.Write(Msn);
		}

		bool ReadVersion()
		{
			byte[] bBuffer = new byte[Port.BytesToRead];
			Port.Read(bBuffer, 0, bBuffer.Length);
			RxBuffer += System.Text.Encoding.ASCII.GetString(bBuffer);

			string[] Lines = RxBuffer.Split('\n');
			RxBuffer = Lines[Lines.Length - 1];
			for (int i = 0; i < Lines.Length - 1; i++)
			{
				try
				{
					string[] s = Lines[i].Split(',');
					if (s[1] == "VER" && s[2] == "S" && CFuncionesRS232.ChecksumNMEAExtract(Lines[i]) ==
						byte.Parse(CFuncionesRS232.ChecksumNMEAGenerar(Lines[i]), NumberStyles.HexNumber))
					{
						byte[] Image = new byte[Marshal.SizeOf(typeof(_GarlaRel.Version))];
						for (int j = 0; j < Image.Length; j++)
						{
							Image[j] = Convert.ToByte(s[3].Substring(2 * j, 2), 16);
						}
						GCHandle h = GCHandle.Alloc(Image, GCHandleType.Pinned);
						ResuVersion = (_GarlaRel.Version)Marshal.PtrToStructure(h.AddrOfPinnedObject(), typeof(_GarlaRel.Version));
						h.Free();
						return true;
					}
				}
				catch
				{
				}
			}
			return false;
		}

		void Salir()
		{
			TimerTalk.Enabled = false;
			Port.Close();
			Close();
		}
	}
}
