/*
 * Sets the position of each of the 16 sections (the module output that drives it). Each key shows
 * one section and its position; a press opens the keypad for a new position (0 to 255). OK closes,
 * and the caller reads ResuSections.
 */
using System;

namespace _SectValvulesRef
{
	public class SectValvulesRef : SectionKeysForm
	{
		public byte[] ResuSections = new byte[16];

		private int Idioma;

		public SectValvulesRef(byte[] DatosInit, int Idioma)
			: base(Idioma, "OK")
		{
			this.Idioma = Idioma;
			Array.Copy(DatosInit, ResuSections, 16);
			for (int i = 0; i < 16; i++)
			{
				Keys[i].Text = (i + 1) + ": " + ResuSections[i];
			}
		}

		protected override void KeyPressed(int i)
		{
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
