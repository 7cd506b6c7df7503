/*
 * Keeps one set of numeric settings as a struct and persists it as decimal strings under a fixed
 * subkey of Registry.Users, one registry value per field with the field's own name. SaveToRegistry
 * writes the fields and both loaders read them back the same way. ValoresFabrica supplies the
 * fallback: if any step of a load throws, the loader applies the factory values and writes them
 * straight back, so the next load finds a complete key. GetInfoFromRegistry also shows a modal
 * message on that path, while GetInfoFromRegistryNoMsn recovers silently.
 */
using System;
using Microsoft.Win32;
using CMensajesFP;
using System.Reflection;
using _SectClassAux;

namespace _BackInfoSectSyncro100Fi
{
	/// <summary>
	/// Summary description for BackInfoSectSyncro100Fi.
	/// </summary>
	public struct BackInfoSectSyncro100Fi
	{
		/// <summary>
		/// Each field except cRelleno2 maps to a registry value of the same name, so renaming a
		/// field here also needs the matching string changed in all three registry methods.
		/// </summary>
		public byte FlowPulsesInterLow;
		public byte FlowPulsesInterHight;
		public ushort FlowResolution;
		public byte Tolerancia;
		public byte FlowAverage;
		public ushort PitKPropor;
		public ushort PitKIntegral;
		public byte PitTiempo;
		public byte PitMaxError;
		public ushort AnchoLabor;
		public byte cTestigo;
		public byte ModesJob;
		/// <summary>
		/// These four enum fields are stored as the number of their byte cast, and loading casts
		/// the parsed byte back, so a stored number that matches no defined member still loads
		/// without error.
		/// </summary>
		public SectionsModeWork SectionsModeWork1;
		public ValvuleRegModeWork ValvuleRegModeWork1;
		public CorteGeneralModeWork CorteGeneralModeWork1;
		public CaudalimetroModeWork CaudalimetroModeWork1;
		public byte cPitUmbralIntegral;
		public byte cMasterAddrValvule;
		public ushort LevelTank;
		/// <summary>
		/// ValoresFabrica never assigns AnchoLaborSect0 to AnchoLaborSect7, so after a failed load
		/// they keep whatever was read before the failure, or zero on a default struct.
		/// </summary>
		public ushort AnchoLaborSect0;
		public ushort AnchoLaborSect1;
		public ushort AnchoLaborSect2;
		public ushort AnchoLaborSect3;
		public ushort AnchoLaborSect4;
		public ushort AnchoLaborSect5;
		public ushort AnchoLaborSect6;
		public ushort AnchoLaborSect7;
		public ushort iChangeModeSpeed;
		public byte InvertSect;
		/// <summary>
		/// Neither loader reads this field and SaveToRegistry never writes it.
		/// </summary>
		public byte cRelleno2;
		/// <summary>
		/// Sets factory defaults for every field except AnchoLaborSect0 to AnchoLaborSect7 and
		/// cRelleno2; both loaders call it on failure and then save the result.
		/// </summary>
		public void ValoresFabrica()
		{
			this.FlowPulsesInterLow = 25;
			this.FlowPulsesInterHight = 40;
			this.FlowResolution = 600;
			this.Tolerancia = 35;
			this.FlowAverage = 3;
			this.PitKPropor = 3000;
			this.PitKIntegral = 100;
			this.PitTiempo = 2;
			this.PitMaxError = 35;
			this.AnchoLabor = 1000;
			this.cTestigo = 0;
			this.ModesJob = 11;
			this.SectionsModeWork1 = SectionsModeWork.Auto;
			this.ValvuleRegModeWork1 = ValvuleRegModeWork.Pit;
			this.CorteGeneralModeWork1 = CorteGeneralModeWork.NoUse;
			this.CaudalimetroModeWork1 = CaudalimetroModeWork.NoUse;
			this.cPitUmbralIntegral = 15;
			this.cMasterAddrValvule = (byte)20;
			this.LevelTank = 3200;

			this.iChangeModeSpeed = 0;
			this.InvertSect = (byte)0;
		}
		/// <summary>
		/// Loads every persisted field in declaration order; any exception abandons the rest and
		/// switches to factory defaults, which are saved before the user is told.
		/// </summary>
		public void GetInfoFromRegistry()
		{
			// Declared outside the try so the catch block can close a key that was opened before
			// the failure.
			RegistryKey keycu = null;
			try
			{
				keycu = Registry.Users;
				// OpenSubKey returns null when the subkey is missing, so the first GetValue call
				// then throws and control goes to the catch, which is how a first run gets its
				// defaults.
				keycu = keycu.OpenSubKey("SOFTWARE\\ZenraRex\\100Facura\\");
				// A missing value gives null, and Convert.ToByte of a null string returns 0
				// without throwing; a non-string value fails the cast, and text such as "300"
				// overflows a byte, so either of those sends control to the catch.
				this.FlowPulsesInterLow = Convert.ToByte((string)keycu.GetValue("FlowPulsesInterLow"));
				this.FlowPulsesInterHight = Convert.ToByte((string)keycu.GetValue("FlowPulsesInterHight"));
				this.FlowResolution = Convert.ToUInt16((string)keycu.GetValue("FlowResolution"));
				this.Tolerancia = Convert.ToByte((string)keycu.GetValue("Tolerancia"));
				this.FlowAverage = Convert.ToByte((string)keycu.GetValue("FlowAverage"));
				this.PitKPropor = Convert.ToUInt16((string)keycu.GetValue("PitKPropor"));
				this.PitKIntegral = Convert.ToUInt16((string)keycu.GetValue("PitKIntegral"));
				this.PitTiempo = Convert.ToByte((string)keycu.GetValue("PitTiempo"));
				this.PitMaxError = Convert.ToByte((string)keycu.GetValue("PitMaxError"));
				this.AnchoLabor = Convert.ToUInt16((string)keycu.GetValue("AnchoLabor"));
				this.cTestigo = Convert.ToByte((string)keycu.GetValue("cTestigo"));
				this.ModesJob = Convert.ToByte((string)keycu.GetValue("ModesJob"));
				// Parsed as a byte before the cast, so a stored number above 255 throws here even
				// when the enum could hold it.
				this.SectionsModeWork1 = (SectionsModeWork)Convert.ToByte((string)keycu.GetValue("SectionsModeWork1"));
				this.ValvuleRegModeWork1 = (ValvuleRegModeWork)Convert.ToByte((string)keycu.GetValue("ValvuleRegModeWork1"));
				this.CorteGeneralModeWork1 = (CorteGeneralModeWork)Convert.ToByte((string)keycu.GetValue("CorteGeneralModeWork1"));
				this.CaudalimetroModeWork1 = (CaudalimetroModeWork)Convert.ToByte((string)keycu.GetValue("CaudalimetroModeWork1"));
				this.cPitUmbralIntegral = Convert.ToByte((string)keycu.GetValue("cPitUmbralIntegral"));
				this.cMasterAddrValvule = Convert.ToByte((string)keycu.GetValue("cMasterAddrValvule"));
				this.LevelTank = Convert.ToUInt16((string)keycu.GetValue("LevelTank"));
				this.AnchoLaborSect0 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect0"));
				this.AnchoLaborSect1 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect1"));
				this.AnchoLaborSect2 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect2"));
				this.AnchoLaborSect3 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect3"));
				this.AnchoLaborSect4 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect4"));
				this.AnchoLaborSect5 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect5"));
				this.AnchoLaborSect6 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect6"));
				this.AnchoLaborSect7 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect7"));
				this.iChangeModeSpeed = Convert.ToUInt16((string)keycu.GetValue("iChangeModeSpeed"));
				this.InvertSect = Convert.ToByte((string)keycu.GetValue("InvertSect"));
				keycu.Close();
			}
			catch
			{
				if (keycu != null) keycu.Close();
				// The message is built before the defaults are applied; its text tells the user
				// the saved values could not be loaded and factory values will be used.
				CMensajeOK lMensaje = new CMensajeOK("La carga de los valores grabados en Windows no fue posible. Se cargaran los valores de fabrica 1 .",MethodBase.GetCurrentMethod().ReflectedType.FullName);
				// Fields read before the failure are overwritten here, except the eight section
				// widths.
				ValoresFabrica();
				// Saving comes before the dialog, so a failed save shows its own message first.
				this.SaveToRegistry();
				// ShowDialog blocks until the user closes the message; Dispose then releases the
				// form.
				lMensaje.ShowDialog();
				lMensaje.Dispose();
			}
		}
		/// <summary>
		/// Same reads and conversion rules as GetInfoFromRegistry, but recovery shows no message of
		/// its own.
		/// </summary>
		public void GetInfoFromRegistryNoMsn()
		{
			try
			{
				RegistryKey keycu = Registry.Users;
				keycu = keycu.OpenSubKey("SOFTWARE\\ZenraRex\\100Facura\\");
				this.FlowPulsesInterLow = Convert.ToByte((string)keycu.GetValue("FlowPulsesInterLow"));
				this.FlowPulsesInterHight = Convert.ToByte((string)keycu.GetValue("FlowPulsesInterHight"));
				this.FlowResolution = Convert.ToUInt16((string)keycu.GetValue("FlowResolution"));
				this.Tolerancia = Convert.ToByte((string)keycu.GetValue("Tolerancia"));
				this.FlowAverage = Convert.ToByte((string)keycu.GetValue("FlowAverage"));
				this.PitKPropor = Convert.ToUInt16((string)keycu.GetValue("PitKPropor"));
				this.PitKIntegral = Convert.ToUInt16((string)keycu.GetValue("PitKIntegral"));
				this.PitTiempo = Convert.ToByte((string)keycu.GetValue("PitTiempo"));
				this.PitMaxError = Convert.ToByte((string)keycu.GetValue("PitMaxError"));
				this.AnchoLabor = Convert.ToUInt16((string)keycu.GetValue("AnchoLabor"));
				this.cTestigo = Convert.ToByte((string)keycu.GetValue("cTestigo"));
				this.ModesJob = Convert.ToByte((string)keycu.GetValue("ModesJob"));
				this.SectionsModeWork1 = (SectionsModeWork)Convert.ToByte((string)keycu.GetValue("SectionsModeWork1"));
				this.ValvuleRegModeWork1 = (ValvuleRegModeWork)Convert.ToByte((string)keycu.GetValue("ValvuleRegModeWork1"));
				this.CorteGeneralModeWork1 = (CorteGeneralModeWork)Convert.ToByte((string)keycu.GetValue("CorteGeneralModeWork1"));
				this.CaudalimetroModeWork1 = (CaudalimetroModeWork)Convert.ToByte((string)keycu.GetValue("CaudalimetroModeWork1"));
				this.cPitUmbralIntegral = Convert.ToByte((string)keycu.GetValue("cPitUmbralIntegral"));
				this.cMasterAddrValvule = Convert.ToByte((string)keycu.GetValue("cMasterAddrValvule"));
				this.LevelTank = Convert.ToUInt16((string)keycu.GetValue("LevelTank"));
				this.AnchoLaborSect0 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect0"));
				this.AnchoLaborSect1 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect1"));
				this.AnchoLaborSect2 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect2"));
				this.AnchoLaborSect3 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect3"));
				this.AnchoLaborSect4 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect4"));
				this.AnchoLaborSect5 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect5"));
				this.AnchoLaborSect6 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect6"));
				this.AnchoLaborSect7 = Convert.ToUInt16((string)keycu.GetValue("AnchoLaborSect7"));
				this.iChangeModeSpeed = Convert.ToUInt16((string)keycu.GetValue("iChangeModeSpeed"));
				this.InvertSect = Convert.ToByte((string)keycu.GetValue("InvertSect"));
				keycu.Close();
			}
			catch
			{
				// Factory values replace most fields read so far, and saving them means the next
				// load of a missing or malformed key succeeds.
				ValoresFabrica();
				this.SaveToRegistry();
			}
		}
		/// <summary>
		/// Writes every field except cRelleno2; CreateSubKey opens the subkey or creates it, so
		/// this also runs on a first start.
		/// </summary>
		public void SaveToRegistry()
		{
			try
			{
				RegistryKey keycu = Registry.Users;
				// The returned key is writable, which SetValue needs.
				keycu = keycu.CreateSubKey("SOFTWARE\\ZenraRex\\100Facura\\");
				// Values are written as strings, which is why both loaders cast GetValue to string
				// before converting.
				keycu.SetValue("FlowPulsesInterLow",Convert.ToString(this.FlowPulsesInterLow));
				keycu.SetValue("FlowPulsesInterHight",Convert.ToString(this.FlowPulsesInterHight));
				keycu.SetValue("FlowResolution",Convert.ToString(this.FlowResolution));
				keycu.SetValue("Tolerancia",Convert.ToString(this.Tolerancia));
				keycu.SetValue("FlowAverage",Convert.ToString(this.FlowAverage));
				keycu.SetValue("PitKPropor",Convert.ToString(this.PitKPropor));
				keycu.SetValue("PitKIntegral",Convert.ToString(this.PitKIntegral));
				keycu.SetValue("PitTiempo",Convert.ToString(this.PitTiempo));
				keycu.SetValue("PitMaxError",Convert.ToString(this.PitMaxError));
				keycu.SetValue("AnchoLabor",Convert.ToString(this.AnchoLabor));
				keycu.SetValue("cTestigo",Convert.ToString(this.cTestigo));
				keycu.SetValue("ModesJob",Convert.ToString(this.ModesJob));
				// The byte cast writes the enum's number rather than its member name, the form
				// Convert.ToByte needs when reading.
				keycu.SetValue("SectionsModeWork1",Convert.ToString((byte)this.SectionsModeWork1));
				keycu.SetValue("ValvuleRegModeWork1",Convert.ToString((byte)this.ValvuleRegModeWork1));
				keycu.SetValue("CorteGeneralModeWork1",Convert.ToString((byte)this.CorteGeneralModeWork1));
				keycu.SetValue("CaudalimetroModeWork1",Convert.ToString((byte)this.CaudalimetroModeWork1));
				keycu.SetValue("cPitUmbralIntegral",Convert.ToString(this.cPitUmbralIntegral));
				keycu.SetValue("cMasterAddrValvule",Convert.ToString(this.cMasterAddrValvule));
				keycu.SetValue("LevelTank",Convert.ToString(this.LevelTank));
				keycu.SetValue("AnchoLaborSect0",Convert.ToString(this.AnchoLaborSect0));
				keycu.SetValue("AnchoLaborSect1",Convert.ToString(this.AnchoLaborSect1));
				keycu.SetValue("AnchoLaborSect2",Convert.ToString(this.AnchoLaborSect2));
				keycu.SetValue("AnchoLaborSect3",Convert.ToString(this.AnchoLaborSect3));
				keycu.SetValue("AnchoLaborSect4",Convert.ToString(this.AnchoLaborSect4));
				keycu.SetValue("AnchoLaborSect5",Convert.ToString(this.AnchoLaborSect5));
				keycu.SetValue("AnchoLaborSect6",Convert.ToString(this.AnchoLaborSect6));
				keycu.SetValue("AnchoLaborSect7",Convert.ToString(this.AnchoLaborSect7));
				keycu.SetValue("iChangeModeSpeed", Convert.ToString(this.iChangeModeSpeed));
				keycu.SetValue("InvertSect",Convert.ToString(this.InvertSect));
				// Only reached when every SetValue succeeded; an exception skips this Close.
				keycu.Close();
			}
			catch
			{
				// A failure part way through leaves the values written so far in the registry, so
				// the key can hold a mix of old and new values until the next full save.
				CMensajeOK lMensaje = new CMensajeOK("No fue posible grabar los valores en Windows. ",MethodBase.GetCurrentMethod().ReflectedType.FullName);
				lMensaje.ShowDialog();
				lMensaje.Dispose();
			}
		}

	}
}
