/*
 * A window of keys four to a row in the look of SelectItemFromList: one key a section (16,
 * numbered from 1), then the extra keys named. SectValvulesRef and SelectInvertionSect build on it
 * and take the key pressed in KeyPressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _SectValvulesRef
{
	public class SectionKeysForm : Form
	{
		protected Button[] Keys;

		public SectionKeysForm(int Idioma, params string[] Extra)
		{
			Keys = new Button[16 + Extra.Length];
			for (int i = 0; i < Keys.Length; i++)
			{
				Button btn = new Button();
				btn.Size = new Size(95, 60);
				btn.BackColor = Color.White;
				btn.ForeColor = Color.Navy;
				btn.Font = new Font("Arial", 16F, FontStyle.Bold);
				btn.Location = new Point(3 + 98 * (i % 4), 3 + 63 * (i / 4));
				btn.Text = (i < 16) ? (i + 1).ToString() : Extra[i - 16];
				btn.Tag = i;
				btn.Click += new EventHandler(KeyClick);
				Keys[i] = btn;
				Controls.Add(btn);
			}
			BackColor = Color.Navy;
			ClientSize = new Size(395, 3 + 63 * ((Keys.Length + 3) / 4));
			ControlBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = _GetStringIdioma.GetStringIdioma.GetString(Idioma, 75);
		}

		void KeyClick(object sender, EventArgs e)
		{
			KeyPressed((int)((Button)sender).Tag);
		}

		protected virtual void KeyPressed(int i)
		{
		}
	}
}
