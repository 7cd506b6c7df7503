/*
 * Main form constructor that prepares the in-cab application before the operator can use it. It
 * hides the system bar and cursor, loads stored settings and language strings, refreshes the
 * application and work folder paths, repairs missing antenna port defaults, and fills the
 * on-screen keys. A loop then blocks until the licence check passes or the user declines. Section
 * and flow control modes are narrowed by the licence result before sections are reset,
 * configuration is applied and the serial ports are opened, in that order.
 */
using ControlBarLight;
using System;
using System.Runtime.InteropServices;

public sealed partial class MainForm : System.Windows.Forms.Form
{
	#region Variables globales
	// Timers
	private int elapsedTicks;
	/// <summary>
	/// Default interval of 5000 ms, kept next to elapsedTicks as the timer state.
	/// </summary>
	private int tickIntervalMs = 5000;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Timer refreshTimer;

	// Dll externas
	[DllImport("coredll.dll", EntryPoint = "GetSystemTime")]
	private static extern void GetSystemTime(ref SystemTime time);

	[DllImport("coredll.dll", EntryPoint = "SetSystemTime")]
	private static extern uint SetSystemTime(ref SystemTime time);

	// Clases y objetos
	private _BackInfoSectSyncro400Fi.BackInfoSectSyncro400Fi syncInfo = default(_BackInfoSectSyncro400Fi.BackInfoSectSyncro400Fi);

	// Switches o banderas
	private bool confirmArmed;
	private bool isPaused;

	private bool closeRequested = true;
	private bool cameraOpened;
	private bool isReady;
	private bool isLocked;
	private ControlBarLight.ControlBarLight controlBar;
	private _TeclaFP.TeclaFP keyPadA;
	private _TeclaFP.TeclaFP dilutionDisplay;
	private _TeclaFP.TeclaFP guideDisplay;
	private _TeclaFP.TeclaFP frontKeyPad;
	private _TeclaFP.TeclaFP areaTankDisplay;
	private _TeclaFP.TeclaFP menuKeyThree;
	private _TeclaFP.TeclaFP menuKeyFour;
	private FlechaGuiasFP.FlechaFP1 arrowGuide;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyOne;
	private _TeclaFPSimple.TeclaFPSimple cameraKey;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyThree;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyFour;
	private _TeclaFPSimple.TeclaFPSimple backgroundKey;
	private _TeclaFPSimple.TeclaFPSimple simpleKeySix;
	private _TeclaFPSimple.TeclaFPSimple simpleKeySeven;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyEight;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyNine;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyTen;
	private _TeclaFPSimple.TeclaFPSimple guideCurveKey;
	private System.Windows.Forms.Label headerLabelOne;
	private System.Windows.Forms.Label headerLabelTwo;
	private System.Windows.Forms.Label headerLabelThree;
	private _TeclasFPRo.TeclasFPRo jobDisplay;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyTwelve;
	private _AreaPerimetral.AreaPerimetralFP perimeterArea;
	private System.Windows.Forms.Button confirmButton;
	private System.Windows.Forms.Button cancelButton;
	private System.Windows.Forms.Panel cameraPanel;
	private System.Windows.Forms.Label leftLabelOne;
	private System.Windows.Forms.Label leftLabelTwo;
	private System.Windows.Forms.Panel autoHidePanel;
	private System.Windows.Forms.CheckBox simulatorContinueBox;
	private System.Windows.Forms.CheckBox simulatorAutoRefBox;
	private System.Windows.Forms.Button resetButton;
	private System.IO.Ports.SerialPort antennaPort;
	private System.Windows.Forms.Panel manufacturerInfoPanel;
	private System.Windows.Forms.Label statusLabelOne;
	private System.Windows.Forms.Label statusLabelTwo;
	private System.Windows.Forms.Label statusLabelThree;
	private System.Windows.Forms.Panel infoPanel;
	private System.Windows.Forms.Label infoLabelOne;
	private System.Windows.Forms.Label infoLabelTwo;
	private System.Windows.Forms.Label infoLabelThree;
	private System.Windows.Forms.Label infoLabelFour;
	private System.Windows.Forms.Label infoLabelFive;
	private System.Windows.Forms.PictureBox confirmOverlay;
	private _TeclaFPSimple.TeclaFPSimple leftKey;
	private _TeclaFPSimple.TeclaFPSimple sideKey;
	private _TeclaFPSimple.TeclaFPSimple bottomKey;
	private _TeclaFPSimple.TeclaFPSimple simpleKeySixteen;
	private _TeclaFPSimple.TeclaFPSimple simpleKeySeventeen;
	private System.Windows.Forms.Panel consignaPanel;
	private System.Windows.Forms.PictureBox appMapPicture;
	private System.Windows.Forms.PictureBox iconBoxTwo;
	private System.Windows.Forms.PictureBox iconBoxThree;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyEighteen;
	private System.Windows.Forms.PictureBox gpsIcon;
	private System.Windows.Forms.PictureBox iconBoxFive;
	private System.Windows.Forms.Panel consignPanel;
	private _TeclaSimTxt.TeclaSimTxt dosisKeyThree;
	private System.Windows.Forms.Label textLabel;
	private _TeclaSimTxt.TeclaSimTxt dosisKeyTwo;
	private _TeclaSimTxt.TeclaSimTxt dosisKeyOne;
	private _ControlCorteSections.ControlCorteSections sectionControl;
	private System.Windows.Forms.Panel cutPanel;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyNineteen;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyTwenty;
	private System.Windows.Forms.Label cutLabelOne;
	private System.Windows.Forms.Panel cutPanelTwo;
	private System.Windows.Forms.Label cutLabelTwo;
	private _TeclaFPSimple.TeclaFPSimple keyPadButton;
	private System.Windows.Forms.Label cutLabelThree;
	private System.Windows.Forms.Panel valvePanel;
	private System.Windows.Forms.Label valveLabel;
	private System.Windows.Forms.PictureBox sectionsIcon;
	private System.Windows.Forms.PictureBox flowPicture;
	private System.Windows.Forms.Panel flowPanel;
	private System.Windows.Forms.Label flowLabel;
	private System.Windows.Forms.PictureBox flowIcon;
	private _MasterFlowRs232Com.MasterFlowRs232Com masterFlowPort;
	private _SwicherRs232Com.SwicherRs232Com switcherPort;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyTwentyTwo;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyTwentyThree;
	private _Tecla3Seg.Tecla3Seg guideKey;
	private System.Windows.Forms.PictureBox sideIcon;
	private System.Windows.Forms.Button secondaryConfigButton;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyTwentyFour;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyTwentyFive;
	private _TeclaFPSimple.TeclaFPSimple simpleKeyTwentySix;
	private _PanelDriftObjects.PanelDriftObjects driftObjectsView;
	private _TeclaFPSimple.TeclaFPSimple rightKey;
	private _Sound.Sound startSound;
	private _Sound.Sound alarmSound;
	private double pressureValue;
	private bool isCalibrated;
	private bool isConnected;
	private GpsState session = new GpsState();

	private System.Random random = new System.Random();


	public System.Drawing.Point CursorPosition = new System.Drawing.Point();

	private CWinceSpecial.CTalkBar cameraBar = new CWinceSpecial.CTalkBar();

	private int sampleIndex;
	private int retryCount;
	private int stepIndex;
	private int lastValue;
	private int confirmStep;
	private int minValue;
	private int offsetValue;
	private int gainValue;
	private int lengthValue;
	private int patternTicks3000;
	private int heightValue = 0;
	private int patternTicks2000 = 0;
	private int columnIndex;
	private int passCount;
	private int failCount;
	private int patternTicks1000;
	private int pollInterval;
	private int patternTicks500;
	private bool isLoaded = false;
	private int mode;
	private int patternTicks300;
	private CMensajesFP.Mensaje messageBox;
	private System.Drawing.SizeF CellSize = new System.Drawing.SizeF();
	private bool isAutoRefresh = true;
	private System.DateTime startTime;
	private System.DateTime lastTime;
	private _SeriInfoSect.SeriInfo infoFile;
	private int jobMode = 2;
	private System.Drawing.Graphics canvas;
	private _DebuggerShowRam.DebuggerShowRam ramDebugger;
	private int frameCount;

	/// <summary>
	/// Starts as an empty string rather than null, so its Length and concatenation are valid before
	/// any serial text has arrived.
	/// </summary>
	private string serialLineBuffer = string.Empty;
	private float mapZoomScale;
	private bool isInitialized;
	private int keypadTimeout;
	#endregion


	#region Funciones y metodos
	#region Metodos constructores de clase
	/// <summary>
	/// Each step reads state that earlier steps set. Settings are read before the language list,
	/// paths are set before the objects that use them, and the licence check runs before the mode
	/// limits and the port opening.
	/// </summary>
	public MainForm()
	{
		// Metodo propio del Add para inicializar los controles
		this.InitializeComponent();

		this.cameraBar.ShowCursorEx(false);
		this.cameraBar.Hide(); // para q no aparezca la barra del reloj
		System.Windows.Forms.Cursor.Hide();

		// Obtiene informacion del registro
		_BackInfoSect.BackInfoSect.GetInfoFromRegistry();
		// Set after the registry read so the running build number, 1504, replaces whatever value
		// was stored.
		_BackInfoSect.BackInfoSect.VersionAppMain = 1504u;

		this.syncInfo.GetInfoFromRegistry();
		_BackInfoShpApp.BackInfoShpApp.GetInfoFromRegistry();
		// Relies on Idioma having just been loaded from the registry on the line above.
		_GetStringIdiomaLight.GetStringIdiomaLight.UpdateList(_BackInfoSect.BackInfoSect.Idioma);

		// Generando objetos

		this.startSound = new _Sound.Sound(_BackInfoSect.BackInfoSect.PathRunApplication + ResourceLookup.fv(-2042917846));
		this.alarmSound = new _Sound.Sound(_BackInfoSect.BackInfoSect.PathRunApplication + ResourceLookup.fv(-2042917798));

		// Chequeamos si venimos de actualizar actualizar la aplicacion
		// Ojo, esta var no existe en el pdc solo en el app
		if (_BackInfoSect.BackInfoSect.ToUpdateApplication == true)
		{
			// The flag is cleared before the factory reset and the save, so the stored copy is
			// written with the flag already false.
			_BackInfoSect.BackInfoSect.ToUpdateApplication = false;
			_BackInfoSect.BackInfoSect.ValoresFabrica();
			_BackInfoSect.BackInfoSect.SaveToRegistry();
		}


		// Actualizamos la ruta de la aplicacion actual
		_BackInfoSect.BackInfoSect.PathRunApplication = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
		// The job and app work folders are built on the freshly computed executable directory, so
		// they follow the program's current location rather than a stored one.
		_BackInfoSect.BackInfoSect.PathWorksJob = _BackInfoSect.BackInfoSect.PathRunApplication + ResourceLookup.fv(-2042917772);
		_BackInfoSect.BackInfoSect.PathWorksApp = _BackInfoSect.BackInfoSect.PathRunApplication + ResourceLookup.fv(-2042917765);

		// Mensajes error cuando cargo licencia
		this.messageBox = new CMensajesFP.Mensaje();

    // Reparacion de BackInfoSect.PortAntenaNumber and BackInfoSect.PortAntenaSpeed
    if (_BackInfoSect.BackInfoSect.PortAntenaNumber == string.Empty ||
        _BackInfoSect.BackInfoSect.PortAntenaNumber == null ||
        _BackInfoSect.BackInfoSect.PortAntenaSpeed == 0)
    {
      // Name and speed are replaced together. A stored speed of 0 with a valid port name still
      // resets the name, and an empty or null name resets a valid speed to 19200. The empty-string
      // comparison with == does not throw on null, so the test order does not matter.
      _BackInfoSect.BackInfoSect.PortAntenaNumber = ResourceLookup.fv(-2042917778);
      _BackInfoSect.BackInfoSect.PortAntenaSpeed = 19200;
    }

		// Asignando recursos de la clase
		this.infoFile = new _SeriInfoSect.SeriInfo(_BackInfoSect.BackInfoSect.PathWorksJob);

		// Asignando teclas
		this.frontKeyPad.AddItem(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(202), ResourceLookup.fv(-2042916975), ResourceLookup.fv(-2042916965));
		this.frontKeyPad.AddItem(ResourceLookup.fv(-2042916978), ResourceLookup.fv(-2042917743), ResourceLookup.fv(-2042916944));

		this.areaTankDisplay.AddItem(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(459), ResourceLookup.fv(-2042916975), ResourceLookup.fv(-2042916934));
		this.areaTankDisplay.AddItem(ResourceLookup.fv(-2042916957), ResourceLookup.fv(-2042917743), ResourceLookup.fv(-2042916912));

		this.menuKeyThree.AddItem(_GetStringIdiomaLight.GetStringIdiomaLight.GetString(251), ResourceLookup.fv(-2042916975), ResourceLookup.fv(-2042916904)); // D21022017
		this.menuKeyThree.AddItem(ResourceLookup.fv(-2042916916), ResourceLookup.fv(-2042917743), ResourceLookup.fv(-2042916912));

		// Unlike the keys above, both menuKeyFour entries use lookup strings only, so their labels
		// do not change with the language setting.
		this.menuKeyFour.AddItem(ResourceLookup.fv(-2042916877), ResourceLookup.fv(-2042917743), ResourceLookup.fv(-2042916895));
		this.menuKeyFour.AddItem(ResourceLookup.fv(-2042917100), ResourceLookup.fv(-2042917743), ResourceLookup.fv(-2042916895));
		this.guideDisplay.Title1Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(484);


		// Nuevo chequeo para forzar la carga de la licencia
		// solo vale PDC puro

		bool _boolTemp4 = false;

		// Loops until FileCheckState.pc() returns true or the user answers no. Each pass after a
		// failed check shows a message, asks whether to load a licence and opens the load dialog.
		while (_boolTemp4 == false)
		{
			_boolTemp4 = FileCheckState.pc();

			if (_boolTemp4 == true)
			{
				break;
			}

			// Two prompts from message group 389 run in sequence: an OK notice (14) followed by a
			// yes/no question (11).
			this.messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 389, 14);
			bool _boolTemp3 = this.messageBox.MostrarSiNo(_BackInfoSect.BackInfoSect.Idioma, 389, 11);

			if (_boolTemp3 == false)
			{
				// Answering no leaves _boolTemp4 false, and that is what the close check below
				// acts on.
				break;
			}

			string _text = string.Empty;
			string _text2 = string.Empty;
			bool _boolTemp = false;
			_text = string.Empty;

			_text2 = string.Empty;

			// With more than one licence entry the user chooses between the first two. When ck is
			// true the dialog selects index 1, otherwise index 0. With a single entry, index 0 is
			// used directly.
			if (_GetID.GetID.ListItemLic.Count > 1)
			{
				this.messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 389, 793);

				LicenseChoiceDialog resEmo = new LicenseChoiceDialog();

				resEmo.ShowDialog();

				_boolTemp = resEmo.ck;
				resEmo.Close();

				if (true == _boolTemp)
				{
					_text = _GetID.GetID.ListItemLic[1].Key;
					_text2 = _GetID.GetID.ListItemLic[1].Dsk;
					// The chosen entry's PathFile is stored in FileCheckState.AppPaths.pl and then
					// passed to the load dialog together with that entry's Key and Dsk.
					FileCheckState.AppPaths.pl = _GetID.GetID.ListItemLic[1].PathFile;
				}
				else
				{
					_text = _GetID.GetID.ListItemLic[0].Key;
					_text2 = _GetID.GetID.ListItemLic[0].Dsk;
					FileCheckState.AppPaths.pl = _GetID.GetID.ListItemLic[0].PathFile;
				}
			}
			else
			{
				_text = _GetID.GetID.ListItemLic[0].Key;
				_text2 = _GetID.GetID.ListItemLic[0].Dsk;
				FileCheckState.AppPaths.pl = _GetID.GetID.ListItemLic[0].PathFile;
			}

			// The dialog is shown modally and closed. The loop then returns to the top to run the
			// check again.
			_LicenseLoadSpecial.LicenseLoadSpecial licenseLoad = new _LicenseLoadSpecial.LicenseLoadSpecial(_BackInfoSect.BackInfoSect.Idioma, FileCheckState.AppPaths.pl, _text, 0, _text2); // Esto da seguridad

			((System.Windows.Forms.Form)licenseLoad).ShowDialog();
			((System.Windows.Forms.Form)licenseLoad).Close();

		}

		// Reached either after a successful check (true) or after the user declined (false). Only
		// the second case closes the form, and nothing more is set up on it.
		if (_boolTemp4 != true)
		{
			base.Close();
			return;
		}

		// Both flags are cleared before they are set conditionally, so an ID that fails validation
		// leaves pf and pg false.
		FileCheckState.af.pg = false;
		FileCheckState.af.pf = false;

		// Chequeamos modo trabajo
		if (_GetID.GetID.CheckIDValided(FileCheckState.AppPaths.pm))
		{
			FileCheckState.af.pf = FileCheckState.pe();
			FileCheckState.af.pg = FileCheckState.pd();
		}

		// Without pf, a Virtual section mode is kept as it is. Any other mode is forced to Auto
		// with the normal general cut. For example, a stored Manual mode becomes Auto on start.
		// ConfigSettings.cp is turned off in both cases.
		if (FileCheckState.af.pf == false)
		{
			if (this.syncInfo.SectionsModeWork1 != _SectClassAux.SectionsModeWork.Virtual)
			{
				this.syncInfo.SectionsModeWork1 = _SectClassAux.SectionsModeWork.Auto;
				this.syncInfo.CorteGeneralModeWork1 = _SectClassAux.CorteGeneralModeWork.NoUse;
			}
			ConfigSettings.cp = false;
		}

		// Without pg, the regulating valve and the flowmeter are both forced to their Auto modes
		// and ConfigSettings.co is turned off, whatever the stored settings were.
		if (FileCheckState.af.pg == false)
		{
			this.syncInfo.ValvuleRegModeWork1 = _SectClassAux.ValvuleRegModeWork.Pit;
			this.syncInfo.CaudalimetroModeWork1 = _SectClassAux.CaudalimetroModeWork.Std;
			ConfigSettings.co = false;
		}

		// Manual speed mode is switched off on every start, regardless of the stored value.
		_BackInfoSect.BackInfoSect.SpeedManualMode = false;


		// D04032020
		this.ResetSectionsState();

		this.ApplyConfiguration();
		AppState.RefreshBackgroundPending = true;
		// Opened last, after the configuration is applied, so the ports start with the repaired
		// antenna name and speed set earlier in the constructor.
		SetSerialPortsOpen(true);
	}
	#endregion struct



	#endregion
}
