/*
 * The main window's own state, shared by its timer blocks and handlers: flags raised in one place
 * and consumed in another, the GPS sentences the serial side hands over, the positions and
 * headings of the machine, the licence and file checks, the reverse-travel state machine, the key
 * images and the hidden resource strings.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using TypesPoint;

public sealed partial class MainForm
{
	/// <summary>
	/// Win32 SYSTEMTIME, as GetSystemTime and SetSystemTime of coredll read and write it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SystemTime
	{
		public ushort Year;
		public ushort Month;
		public ushort DayOfWeek;
		public ushort Day;
		public ushort Hour;
		public ushort Minute;
		public ushort Second;
		public ushort Milliseconds;
	}

	/// <summary>
	/// Job, dose, section and pending-request state of the main screen.
	/// </summary>
	public static class AppState
	{
		public static bool IsJobOpen;
		/// <summary>An application (prescription) map is loaded.</summary>
		public static bool br;
		public static float DosisTarget;
		public static float LoteAppDosisGlobalM3Ha;
		public static bool DrawEnabled;
		public static bool FlagBtnMinimum;
		public static bool SavePending;
		public static bool OpenFilePending;
		public static bool RefreshBackgroundPending;
		public static bool RefreshMainPanel;
		public static bool AutoModePending;
		public static bool ValveIconPending;
		public static bool SectionsModePending;
		/// <summary>Regulator up and down keys held (manual valve).</summary>
		public static bool SyncFlagOne;
		public static bool SyncFlagTwo;
		public static bool UseManualSections;
		public static ushort SectionsBits;
		public static bool ModeActivate;
		public static bool ModeSave;
		public static bool TimeExtrapolationEnabled;
		public static bool UseDosificadorPositivo;
	}

	/// <summary>
	/// Automatic mode (LClFPAut) and recording (WorkActive), and the conditions that start and stop it.
	/// </summary>
	public static class AppFlags
	{
		public static bool LClFPAut;
		public static bool WorkActive;
		public static bool LClFPSt;
		public static bool LClLiSpd;
		public static bool LClPress;
		public static bool IsMapeando;
		public static bool SecRgbAutoDeactivate;
		public static bool fh;
	}

	public static class RunFlags
	{
		public static float Speed;
		public static bool IsMoving;
		public static bool IsFast;
		public static bool FirstFlag;
		public static bool SecondFlag;
		public static bool fc;
	}

	/// <summary>
	/// Where the machine is and where it heads: the raw antenna fix, the virtual antenna's point and
	/// the working position (the virtual antenna's when it is in use), in metres from the reference.
	/// </summary>
	public static class MessageCodes
	{
		public static CPointF PointOrigen;
		public static CPointF PointAntenne;
		public static CPointF Position;
		/// <summary>Heading of the tractor, degrees.</summary>
		public static float Heading;
		/// <summary>Heading of the section bar, degrees.</summary>
		public static float HeadingSection;
	}

	/// <summary>
	/// What the work system and the settings turn on; SecRgbNoPlay marks a system with the
	/// regulation (syncro) module.
	/// </summary>
	public static class ConfigSettings
	{
		public static bool SecRgbNoPlay;
		public static bool SecRgbAutoActivate;
		public static bool SecRgbPlayLinesEnable;
		public static bool SecRgbMastersEnable;
		public static bool UseVirtualAntenna;
		public static bool VisualOfSectionInactive;
		public static bool VirGPSNoSpeed;
		public static bool VirWirReal;
		public static bool co;
		public static bool cp;
	}

	/// <summary>
	/// The licence and the files the program needs. pc tells whether a valid licence is kept on one
	/// of the disks GetID lists; pe and pd whether it opens the section modes and the regulation
	/// modes.
	/// </summary>
	public static class FileCheckState
	{
		public static int MissingModuleCount;
		public static int MissingModuleV4Count;
		public static int MissingTemplateCount;

		public static class AppPaths
		{
			public static string DataPath = AppDomain.CurrentDomain.BaseDirectory;
			/// <summary>The licence file chosen for loading.</summary>
			public static string pl;
			/// <summary>The licence file found valid.</summary>
			public static string pm;
		}

		public static class Features
		{
			public static bool ExtraKeyEnabled;
		}

		public static class af
		{
			public static bool pf;
			public static bool pg;
		}

		public static bool pc()
		{
			foreach (_GetID.ItemLic item in _GetID.GetID.ListItemLic)
			{
				if (_GetID.GetID.CheckIDValided(item.PathFile))
				{
					AppPaths.pm = item.PathFile;
					return true;
				}
			}
			return false;
		}

		public static bool pd()
		{
			return _GetID.GetID.CheckIDValided(AppPaths.pm);
		}

		public static bool pe()
		{
			return _GetID.GetID.CheckIDValided(AppPaths.pm);
		}
	}

	/// <summary>
	/// Reverse-travel handling: the phases of the headland and normal state machines that the timer
	/// runs while the virtual antenna is valid.
	/// </summary>
	public static class MarchaRController
	{
		public static bool ChangeToReferenceDone;
		public static bool PendingChangeVirtualToReference;
		public static bool LFlRapOk;

		public static class HeadlandState
		{
			public enum HeadlandPhase { EventNone, Event, EventWaitTimeToChangeMode, InvertAngle, Process }
			public static HeadlandPhase Phase;
			public static int Counter;
			public static int TimeToChangeMode;
		}

		public static class NormalMarchaState
		{
			public enum NormalMarchaPhase { EventNone, Updated, InvertAngle }
			public static NormalMarchaPhase Phase;
		}

		public static void Reset()
		{
			ChangeToReferenceDone = false;
			PendingChangeVirtualToReference = false;
			HeadlandState.Phase = HeadlandState.HeadlandPhase.EventNone;
			HeadlandState.Counter = 0;
			NormalMarchaState.Phase = NormalMarchaState.NormalMarchaPhase.EventNone;
		}
	}

	/// <summary>
	/// Tank level alarms. The low-level message and sound are armed from the start.
	/// </summary>
	public static class TankAlarms
	{
		public static bool MinimumLevelEnabled;
		public static bool LevelLow;
		public static bool LevelCritical;
		public static bool ModuleActive = true;
		public static bool ShowLevelMessage = true;
	}

	public static class ModuleSearch
	{
		public static bool StartSearchModule;
		public static bool SearchModuleCodeFind;
		public static bool SaveFirmwareModule;
	}

	public static class WarningMessages
	{
		public static string ToleranceText = string.Empty;
		public static string LevelLowText = string.Empty;
		public static string ModuleFailText = string.Empty;
	}

	public static class RegulationState
	{
		public static bool ToleranceExceeded;
	}

	public static class RegulationAlarms
	{
		public static bool ToleranceEnabled;
	}

	/// <summary>
	/// The GPS sentences the serial side hands to the timer, each with its flag, and the link
	/// counters. The serial handler writes them under the lock of this object.
	/// </summary>
	public class GpsState
	{
		public string RmcMessage;
		public bool RmcReceived;
		public string AuxMessage;
		public bool AuxReceived;
		public string GgaMessage;
		public bool GgaReceived;
		public string GsaMessage;
		public bool GsaReceived;
		public bool DataReceived;
		public bool PortAlive;
		public int ChecksumErrors;
		public int ReadErrors;
		public bool FlagEnableImgSix;

		/// <summary>A checked GGA sentence has come, from the port or the simulator.</summary>
		public bool MsnGGA_OK
		{
			get { return !string.IsNullOrEmpty(GgaMessage); }
		}
	}

	/// <summary>
	/// The images of the keys and icons that change at run time, from the form's resources.
	/// </summary>
	public static class ButtonImages
	{
		private static System.ComponentModel.ComponentResourceManager resources;
		private static System.Collections.Generic.Dictionary<string, Image> loaded = new System.Collections.Generic.Dictionary<string, Image>();

		private static Image Get(string name)
		{
			Image image;
			if (!loaded.TryGetValue(name, out image))
			{
				if (resources == null)
				{
					resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
				}
				image = (Image)resources.GetObject(name);
				loaded[name] = image;
			}
			return image;
		}

		public static Image BaseCircular() { return Get("BaseCircular"); }
		public static Image BasePivot() { return Get("BasePivot"); }
		public static Image BaseRecta() { return Get("BaseRecta"); }
		public static Image GetLineal() { return Get("GetLineal"); }
		public static Image GetNatural() { return Get("GetNatural"); }
		public static Image GetNaturalNegro() { return Get("GetNaturalNegro"); }
		public static Image GetSinus1() { return Get("GetSinus1"); }
		public static Image GetSinus2() { return Get("GetSinus2"); }
		public static Image IconSoundCorcheteV0() { return Get("IconSoundCorcheteV0"); }
		public static Image IconSoundCorcheteV1() { return Get("IconSoundCorcheteV1"); }
		public static Image IconSoundCurvaLineDe() { return Get("IconSoundCurvaLineDe"); }
		public static Image IconSoundCurvaLineIz() { return Get("IconSoundCurvaLineIz"); }
		public static Image IconSoundHeadAbajoR() { return Get("IconSoundHeadAbajoR"); }
		public static Image IconSoundHeadAbajoV() { return Get("IconSoundHeadAbajoV"); }
		public static Image ImgU1l22() { return Get("ImgU1l22"); }
		public static Image ImgU2l22() { return Get("ImgU2l22"); }
		public static Image ImgU3l22() { return Get("ImgU3l22"); }
		public static Image IndeCentroPasada() { return Get("IndeCentroPasada"); }
		public static Image IndeGpsAntena() { return Get("IndeGpsAntena"); }
		public static Image IndeSimulacionM3Ha() { return Get("IndeSimulacionM3Ha"); }
		public static Image IndeSimulacionPorcentual() { return Get("IndeSimulacionPorcentual"); }
		public static Image dz() { return Get("dz"); }
		public static Image ea() { return Get("ea"); }
		public static Image eb() { return Get("eb"); }
		public static Image ec() { return Get("ec"); }
		public static Image ed() { return Get("ed"); }
		public static Image ee() { return Get("ee"); }
	}

	/// <summary>
	/// Hidden resource strings: the id stands for its text.
	/// </summary>
	public static class ResourceLookup
	{
		public static string fv(int id) { return id.ToString(); }
		public static string GetString(int id) { return id.ToString(); }
	}
}
