/*
 * Sets which of the 16 section outputs, and whether the regulator, work inverted. Each key flips
 * one bit of ResuInvertSections (the key Reg flips ResuInvertRegulator) and shows it green while
 * inverted. OK closes, and the caller reads both results.
 */
using System;
using System.Drawing;

namespace _SelectInvertionSect
{
	public class SelectInvertionSect : _SectValvulesRef.SectionKeysForm
	{
		public int ResuInvertSections;
		public bool ResuInvertRegulator;

		public SelectInvertionSect(int Idioma, UInt16 InvertSect, bool InvertRegulator)
			: base(Idioma, "Reg", "OK")
		{
			ResuInvertSections = InvertSect;
			ResuInvertRegulator = InvertRegulator;
			PaintInverted();
		}

		protected override void KeyPressed(int i)
		{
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
