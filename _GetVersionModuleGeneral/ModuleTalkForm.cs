/*
 * The small window shown while a dialog talks to the section module over its port: the module's
 * name as title, one line of text, and a timer whose ticks do the talking. GetVersionModuleGeneral
 * and SyncDeviceToModuleEE build on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _GetVersionModuleGeneral
{
	public class ModuleTalkForm : Form
	{
		protected Timer TimerTalk;
		private Label labelInfo;

		public ModuleTalkForm(int Idioma, string Info, int Interval)
		{
			this.TimerTalk = new Timer();
			this.labelInfo = new Label();
			this.SuspendLayout();
			this.TimerTalk.Interval = Interval;
			this.labelInfo.ForeColor = Color.White;
			this.labelInfo.Font = new Font("Arial", 16F, FontStyle.Bold);
			this.labelInfo.Location = new Point(3, 3);
			this.labelInfo.Size = new Size(394, 94);
			this.labelInfo.TextAlign = ContentAlignment.MiddleCenter;
			this.labelInfo.Text = Info;
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.Navy;
			this.ClientSize = new Size(400, 100);
			this.ControlBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Controls.Add(this.labelInfo);
			this.Text = _GetStringIdioma.GetStringIdioma.GetString(Idioma, 149);
			this.ResumeLayout(false);
		}
	}
}
