/*
 * Sets which of the 16 section outputs, and whether the regulator, work inverted. Each key flips
 * one bit of ResuInvertSections (the last key flips ResuInvertRegulator) and shows it green while
 * inverted. OK closes, and the caller reads both results.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _SelectInvertionSect
{
	public class SelectInvertionSect : Form
	{
		public int ResuInvertSections;
		public bool ResuInvertRegulator;

		private Button[] Keys = new Button[17];

		public SelectInvertionSect(int Idioma, UInt16 InvertSect, bool InvertRegulator)
		{
			ResuInvertSections = InvertSect;
			ResuInvertRegulator = InvertRegulator;
			for (int i = 0; i < 18; i++)
			{
				Button btn = new Button();
				btn.Size = new Size(95, 60);
				btn.BackColor = Color.White;
				btn.Font = new Font("Arial", 16F, FontStyle.Bold);
				btn.Location = new Point(3 + 98 * (i % 4), 3 + 63 * (i / 4));
				btn.Tag = i;
				btn.Click += new EventHandler(KeyClick);
				Controls.Add(btn);
				if (i < 17)
				{
					Keys[i] = btn;
					btn.Text = (i < 16) ? (i + 1).ToString() : "Reg";
				}
				else
				{
					btn.ForeColor = Color.Navy;
					btn.Text = "OK";
				}
			}
			BackColor = Color.Navy;
			ClientSize = new Size(395, 321);
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = _GetStringIdioma.GetStringIdioma.GetString(Idioma, 75);
			PaintInverted();
		}

		void KeyClick(object sender, EventArgs e)
		{
			int i = (int)((Button)sender).Tag;
			if (i == 17)
			{
				Close();
				return;
			}
			if (i == 16)
			{
				ResuInvertRegulator = !ResuInvertRegulator;
			}
			else
			{
				ResuInvertSections ^= 1 << i;
			}
			PaintInverted();
		}

		void PaintInverted()
		{
			for (int i = 0; i < 17; i++)
			{
				bool Inverted = (i < 16) ? _FuncionesRS232.CFuncionesRS232.IsBitSet(ResuInvertSections, i) : ResuInvertRegulator;
				Keys[i].ForeColor = Inverted ? Color.Green : Color.Navy;
			}
		}
	}
}
