/*
 * Sends the section module's settings image (the bytes marshalled from its settings structure)
 * to the module over the module's serial port, in the frame 009 writes to the same module:
 * "$PC_ARD,EEW,<byte count>,<bytes in hex>,<CR>" with the XOR checksum and "<LF>". ResuOk tells
 * whether the port opened and the frame went out.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using _FuncionesRS232;

namespace _SyncDeviceToModuloEE
{
	public class SyncDeviceToModuleEE : Form
	{
		public bool ResuOk;

		private Timer TimerSend;
		private Label labelInfo;
		private string PortModuleNumber;
		private int PortModuleSpeed;
		private byte[] Info;

		public SyncDeviceToModuleEE(string PortModuleNumber, int PortModuleSpeed, int Idioma, byte[] Info)
		{
			InitializeComponent();
			this.Text = _GetStringIdioma.GetStringIdioma.GetString(Idioma, 149);
			this.PortModuleNumber = PortModuleNumber;
			this.PortModuleSpeed = PortModuleSpeed;
			this.Info = Info;
			TimerSend.Enabled = true;
		}

		private void InitializeComponent()
		{
			this.TimerSend = new Timer();
			this.labelInfo = new Label();
			this.SuspendLayout();
			this.TimerSend.Interval = 100;
			this.TimerSend.Tick += new EventHandler(this.TimerSend_Tick);
			this.labelInfo.ForeColor = Color.White;
			this.labelInfo.Font = new Font("Arial", 16F, FontStyle.Bold);
			this.labelInfo.Location = new Point(3, 3);
			this.labelInfo.Size = new Size(394, 94);
			this.labelInfo.TextAlign = ContentAlignment.MiddleCenter;
			this.labelInfo.Text = "Sync ...";
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.Navy;
			this.ClientSize = new Size(400, 100);
			this.ControlBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Controls.Add(this.labelInfo);
			this.Name = "SyncDeviceToModuleEE";
			this.ResumeLayout(false);
		}

		void TimerSend_Tick(object sender, EventArgs e)
		{
			TimerSend.Enabled = false;
			SerialPort Port = new SerialPort();
			Port.PortName = PortModuleNumber;
			Port.BaudRate = PortModuleSpeed;
			try
			{
				Port.Open();
				string Msn = "$PC" + "_ARD" + "," + "EEW" + "," + string.Format("{0}", Info.Length) + "," + BitConverter.ToString(Info).Replace("-", "") + "," + "<CR>";
				Msn = Msn + CFuncionesRS232.ChecksumNMEAGenerar(Msn) + "<LF>";
				Port.Write(Msn);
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
