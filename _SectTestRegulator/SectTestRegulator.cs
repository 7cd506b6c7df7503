/*
 * Runs the section module's regulator test. The first tab regulates to a rate (litres a hectare)
 * at a test speed, the second drives the valve at a fixed power; the section bar below (009's, in
 * its test mode) opens and closes the sections. Every second the bar sends the module its test
 * frame with these values and reads the module's test answer, shown on the top line. The values
 * the user leaves stay in the static SendInfo for the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using _ControlCorteSections;
using _SectClassAux;

namespace _SectTestRegulator
{
	public class SectTestRegulator : Form
	{
		public struct SendInfo
		{
			public static int Speed;
			public static int LxHa;
			public static int Power;
		}

		public TabControl tabControl1;
		private Button keySpeed;
		private Button keyLxHa;
		private Button keyPower;
		private Button keySalir;
		private Label labelInfo;
		private ControlCorteSections Bar;
		private Timer TimerTest;
		private int Idioma;

		public SectTestRegulator(string PortModuleNumber, int PortModuleSpeed, int Idioma, int Speed, int LxHa, int Power,
			int SectionsCount, int Solapa, _BackInfoSect.BackInfoSect.FirmwareModulePulve Version)
		{
			InitializeComponent();
			this.Idioma = Idioma;
			this.Text = _GetStringIdioma.GetStringIdioma.GetString(Idioma, 75);
			SendInfo.Speed = Speed;
			SendInfo.LxHa = LxHa;
			SendInfo.Power = Power;
			tabControl1.SelectedIndex = Solapa;
			ShowValues();

			Bar.FirmwareModule = (ControlCorteSections.FirmwareModulePulve)(int)Version;
			Bar.UModeWork = SectionsModeWork.TestOnOff;
			Bar.UCountSections = SectionsCount;
			Bar.PortConfAndOpen(PortModuleNumber, PortModuleSpeed);
			TimerTest.Enabled = true;
		}

		private void InitializeComponent()
		{
			this.tabControl1 = new TabControl();
			this.keySpeed = NewKey(new Point(10, 10), new EventHandler(this.KeySpeed_Click));
			this.keyLxHa = NewKey(new Point(320, 10), new EventHandler(this.KeyLxHa_Click));
			this.keyPower = NewKey(new Point(10, 10), new EventHandler(this.KeyPower_Click));
			this.keySalir = NewKey(new Point(640, 340), new EventHandler(this.KeySalir_Click));
			this.labelInfo = new Label();
			this.Bar = new ControlCorteSections();
			this.TimerTest = new Timer();
			this.SuspendLayout();
			TabPage page0 = new TabPage("LxHa");
			TabPage page1 = new TabPage("PWM");
			page0.BackColor = Color.Navy;
			page1.BackColor = Color.Navy;
			page0.Controls.Add(this.keySpeed);
			page0.Controls.Add(this.keyLxHa);
			page1.Controls.Add(this.keyPower);
			this.tabControl1.Controls.Add(page0);
			this.tabControl1.Controls.Add(page1);
			this.tabControl1.Location = new Point(0, 50);
			this.tabControl1.Size = new Size(798, 230);
			this.labelInfo.ForeColor = Color.White;
			this.labelInfo.Font = new Font("Arial", 16F, FontStyle.Bold);
			this.labelInfo.Location = new Point(3, 3);
			this.labelInfo.Size = new Size(792, 44);
			this.Bar.Location = new Point(0, 290);
			this.keySalir.Text = "OK";
			this.TimerTest.Interval = 1000;
			this.TimerTest.Tick += new EventHandler(this.TimerTest_Tick);
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.Navy;
			this.ClientSize = new Size(798, 410);
			this.ControlBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.Bar);
			this.Controls.Add(this.keySalir);
			this.Name = "SectTestRegulator";
			this.ResumeLayout(false);
		}

		Button NewKey(Point Location, EventHandler Click)
		{
			Button btn = new Button();
			btn.Location = Location;
			btn.Size = new Size(150, 60);
			btn.BackColor = Color.White;
			btn.ForeColor = Color.Navy;
			btn.Font = new Font("Arial", 16F, FontStyle.Bold);
			btn.Click += Click;
			return btn;
		}

		void ShowValues()
		{
			keySpeed.Text = "Vel " + SendInfo.Speed;
			keyLxHa.Text = "LxHa " + SendInfo.LxHa;
			keyPower.Text = "PWM " + SendInfo.Power;
		}

		/// <summary>
		/// Opens the keypad on Value; a number Convertir can't take shows the invalid-value message
		/// and leaves Value as it was.
		/// </summary>
		int EditValue(string Title, int Value, Converter<string, int> Convertir)
		{
			using (CMensajesFP.CEnterValue Edit = new CMensajesFP.CEnterValue(Title, Value.ToString()))
			{
				Edit.ShowDialog();
				if (Edit.Resu)
				{
					try
					{
						Value = Convertir(Edit.ResuValue);
					}
					catch
					{
						new CMensajesFP.Mensaje().MostrarOK(Idioma, 75, 7);
					}
				}
			}
			return Value;
		}

		void KeySpeed_Click(object sender, EventArgs e)
		{
			SendInfo.Speed = EditValue("Vel", SendInfo.Speed, s => Convert.ToUInt16(s));
			ShowValues();
		}

		void KeyLxHa_Click(object sender, EventArgs e)
		{
			SendInfo.LxHa = EditValue("LxHa", SendInfo.LxHa, s => Convert.ToUInt16(s));
			ShowValues();
		}

		void KeyPower_Click(object sender, EventArgs e)
		{
			SendInfo.Power = EditValue("PWM", SendInfo.Power, s => Convert.ToByte(s));
			ShowValues();
		}

		/// <summary>
		/// The first tab runs the regulator automatic (to the rate), the second at the set power.
		/// </summary>
		void TimerTest_Tick(object sender, EventArgs e)
		{
			Bar.SendMsnTest(true, false, false, tabControl1.SelectedIndex == 0, SendInfo.Speed, SendInfo.LxHa, (byte)SendInfo.Power);
			Bar.ProccesMsnReceived36_03();
			labelInfo.Text = "LxHa " + ControlCorteSections.InfoTestReceived.LxHa.ToString("f1") + "   LxM " +
				ControlCorteSections.InfoTestReceived.LxM.ToString("f2") + "   PWM " + ControlCorteSections.InfoTestReceived.Output.ToString("f0");
		}

		void KeySalir_Click(object sender, EventArgs e)
		{
			TimerTest.Enabled = false;
			Bar.ClosePort();
			Close();
		}
	}
}
