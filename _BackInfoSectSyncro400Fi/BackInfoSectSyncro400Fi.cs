using System;
using System.Reflection;
using Microsoft.Win32;
using _SectClassAux;

namespace _BackInfoSectSyncro400Fi
{
	/// <summary>
	/// Settings image of the section module with firmware 400 and 600, copied byte for byte
	/// (Marshal.StructureToPtr) in the order of its fields, 64 bytes. Up to iChangeModeSpeed it is
	/// laid out as BackInfoSectSyncro100Fi; InvertSect holds 16 sections, and the fields after it
	/// are new. It is kept under the registry key of BackInfoSectSyncro100Fi, one value per field
	/// named like it, so the 100 and 260 images read what is edited here.
	/// </summary>
	public struct BackInfoSectSyncro400Fi
	{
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
		public SectionsModeWork SectionsModeWork1;
		public ValvuleRegModeWork ValvuleRegModeWork1;
		public CorteGeneralModeWork CorteGeneralModeWork1;
		public CaudalimetroModeWork CaudalimetroModeWork1;
		public byte cPitUmbralIntegral;
		public byte cMasterAddrValvule;
		public ushort LevelTank;
		public ushort AnchoLaborSect0;
		public ushort AnchoLaborSect1;
		public ushort AnchoLaborSect2;
		public ushort AnchoLaborSect3;
		public ushort AnchoLaborSect4;
		public ushort AnchoLaborSect5;
		public ushort AnchoLaborSect6;
		public ushort AnchoLaborSect7;
		public ushort iChangeModeSpeed;
		public ushort InvertSect;
		public byte ModesJobEx;
		public byte MasterGateTimer;
		public byte TimeForFlowZero;
		public byte cTimeSectionToChange;
		public byte NewPositionSections0;
		public byte NewPositionSections1;
		public byte NewPositionSections2;
		public byte NewPositionSections3;
		public byte NewPositionSections4;
		public byte NewPositionSections5;
		public byte NewPositionSections6;
		public byte NewPositionSections7;
		public byte NewPositionSections8;
		public byte NewPositionSections9;
		public byte NewPositionSections10;
		public byte NewPositionSections11;
		public byte NewPositionSections12;
		public byte NewPositionSections13;
		public byte NewPositionSections14;
		public byte NewPositionSections15;

		public void ValoresFabrica()
		{
			this = new BackInfoSectSyncro400Fi();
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
			this.ModesJob = 11;
			this.SectionsModeWork1 = SectionsModeWork.Auto;
			this.ValvuleRegModeWork1 = ValvuleRegModeWork.Pit;
			this.cPitUmbralIntegral = 15;
			this.cMasterAddrValvule = 20;
			this.LevelTank = 3200;
			this.MasterGateTimer = 10;
			this.TimeForFlowZero = 20;
			this.cTimeSectionToChange = 20;
			// Section i at position i.
			this.NewPositionSections1 = 1; this.NewPositionSections2 = 2; this.NewPositionSections3 = 3;
			this.NewPositionSections4 = 4; this.NewPositionSections5 = 5; this.NewPositionSections6 = 6;
			this.NewPositionSections7 = 7; this.NewPositionSections8 = 8; this.NewPositionSections9 = 9;
			this.NewPositionSections10 = 10; this.NewPositionSections11 = 11; this.NewPositionSections12 = 12;
			this.NewPositionSections13 = 13; this.NewPositionSections14 = 14; this.NewPositionSections15 = 15;
		}

		/// <summary>
		/// Reads every field; one whose value is missing or bad takes its factory value, and then
		/// the whole set is saved again.
		/// </summary>
		public void GetInfoFromRegistry()
		{
			ValoresFabrica();
			object Image = this;
			if (!SyncroFiRegistry.Load(Image))
				SyncroFiRegistry.Save(Image);
			this = (BackInfoSectSyncro400Fi)Image;
		}

		public void SaveToRegistry()
		{
			SyncroFiRegistry.Save(this);
		}
	}

	/// <summary>
	/// Registry store of the module images: each number or enum field of the image is one string
	/// value named like the field (an enum as its number), under the key BackInfoSectSyncro100Fi
	/// uses.
	/// </summary>
	public static class SyncroFiRegistry
	{
		public const string KeyRegistry = "SOFTWARE\\ZenraRex\\100Facura\\";

		/// <summary>
		/// Sets the fields of the boxed Image from the registry. A missing or bad value leaves
		/// its field as it is; the result says whether every field was read.
		/// </summary>
		public static bool Load(object Image)
		{
			bool All = true;
			RegistryKey keycu = Registry.Users.OpenSubKey(KeyRegistry);
			foreach (FieldInfo Field in Image.GetType().GetFields())
			{
				if (!Field.FieldType.IsPrimitive && !Field.FieldType.IsEnum)
					continue;
				try
				{
					string Text = (string)keycu.GetValue(Field.Name);
					Type Number = Field.FieldType.IsEnum ? Enum.GetUnderlyingType(Field.FieldType) : Field.FieldType;
					object Value = Convert.ChangeType(Text, Number);
					Field.SetValue(Image, Field.FieldType.IsEnum ? Enum.ToObject(Field.FieldType, Value) : Value);
				}
				catch
				{
					All = false;
				}
			}
			if (keycu != null)
				keycu.Close();
			return All;
		}

		public static void Save(object Image)
		{
			RegistryKey keycu = Registry.Users.CreateSubKey(KeyRegistry);
			foreach (FieldInfo Field in Image.GetType().GetFields())
			{
				if (Field.FieldType.IsPrimitive || Field.FieldType.IsEnum)
					keycu.SetValue(Field.Name, Convert.ToString(Convert.ToUInt32(Field.GetValue(Image))));
			}
			keycu.Close();
		}
	}
}
