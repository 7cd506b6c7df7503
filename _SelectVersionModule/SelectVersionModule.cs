/*
 * Lets the user pick the section module's firmware family when the module does not answer the
 * version request: one key a family, as SelectItemFromList lays them out. Resu holds the family
 * number (100, 260, 400 or 600), which the callers cast to BackInfoSect.FirmwareModulePulve.
 */
using System;

namespace _SelectVersionModule
{
	public class SelectVersionModule : _SelectItemFromList.SelectItemFromList
	{
		public SelectVersionModule()
			: base("Version modulo", new string[] { "100", "260", "400", "600" }, new int[] { 100, 260, 400, 600 }, 100, 300, 60, 18F)
		{
		}

		public int Resu
		{
			get { return ResuSelected; }
		}
	}
}
