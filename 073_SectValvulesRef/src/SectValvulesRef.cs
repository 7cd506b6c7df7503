/*
 * Sets the position of each of the 16 sections (the module output that drives it). Each key shows
 * one section and its position; a press opens the keypad for a new position (0 to 255). OK closes,
 * and the caller reads ResuSections.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _SectValvulesRef
{
	public class SectValvulesRef : Form
	{
		public byte[] ResuSections = new byte[16];

		private Button[] Keys = new Button[16];
		private int Idioma;

		public SectValvulesRef(byte[] DatosInit, int Idioma)
		{
			this.Idioma = Idioma;
			Array.Copy(DatosInit, ResuSections, 16);
			for (int i = 0; i < 17; i++)
			{
				Button btn = new Button();
				btn.Size = new Size(95, 60);
				btn.BackColor = Color.White;
				btn.ForeColor = Color.Navy;
				btn.Font = new Font("Arial", 16F, FontStyle.Bold);
				btn.Location = new Point(3 + 98 * (i % 4), 3 + 63 * (i / 4));
				btn.Tag = i;
				btn.Click += new EventHandler(KeyClick);
				Controls.Add(btn);
				if (i < 16)
				{
					Keys[i] = btn;
					btn.Text = (i + 1) + ": " + ResuSections[i];
				}
				else
				{
					btn.Text = "OK";
				}
			}
			BackColor = Color.Navy;
			ClientSize = new Size(395, 321);
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = _GetStringIdioma.GetStringIdioma.GetString(Idioma, 75);
		}

		void KeyClick(object sender, EventArgs e)
		{
			int i = (int)((Button)sender).Tag;
			if (i == 16)
			{
				Close();
				return;
			}

			using (CMensajesFP.CEnterValue Edit = new CMensajesFP.CEnterValue((i + 1).ToString(), ResuSections[i].ToString()))
			{
				Edit.ShowDialog();
				if (Edit.Resu)
				{
					try
					{
						ResuSections[i] = Convert.ToByte(Edit.ResuValue);
						Keys[i].Text = (i + 1) + ": " + ResuSections[i];
					}
					catch
					{
						new CMensajesFP.Mensaje().MostrarOK(Idioma, 75, 7);
					}
				}
			}
		}
	}
}
