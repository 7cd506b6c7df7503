/*
 * Shows and edits the section module's settings on three touch-key pages that swap in place. The
 * working values live in RegFram, which is loaded from the registry. Numeric keys open an editor
 * and store the converted, scaled value into RegFram. Toggle keys flip one bit of ModesJob or
 * ModesJobEx and relabel themselves. Edits reach the registry only when SaveToRegistry runs, which
 * happens on exit and in the section-position, mode-cycle, factory and module-mode actions.
 * GetArrayOfStruct turns the stored settings into the byte image for ModuleVersionDetect, and the
 * sync dialog sends that image to the module.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using _SectConfModule.Properties;

using _FuncionesRS232;
using _SectClassAux;

namespace _SectConfModule
{
	/// <summary>
	/// The form keeps three pieces of state: RegFram with the working settings, the static
	/// NumPagina for the visible page, and ModuleVersionDetect for the byte layout. Keys write
	/// RegFram directly. Nothing reaches the module until a sync dialog is given the byte image
	/// from GetArrayOfStruct.
	/// </summary>
	public class SectConfModule : System.Windows.Forms.Form
	{
		/// <summary>
		/// Page index 0, 1 or 2, read by SelectActiveClass. Because it is static it outlives the
		/// form, so a new instance reopens on the page last chosen.
		/// </summary>
		static int NumPagina = 0;

		#region Miembros privados de la clase

		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and Dispose relies on
		/// its null check.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Bottom-left key whose Click runs TeclaConfModuloSalir, which saves RegFram and closes
		/// the form.
		/// </summary>
		private _TeclaFPSimple.TeclaFPSimple FPDisable0;
		/// <summary>
		/// Page 0 panel. All three panels share the same origin and size, so keys on different
		/// panels may use the same coordinates, such as tAddrModule and TeclaConfVerModuloMode at
		/// (598,126).
		/// </summary>
		private System.Windows.Forms.Panel PanelConf01;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerCoefParteIntegr;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerAmortiguador;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerVelParteBaja;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerVelParteMedia;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerRetardoCierreCompuerto;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerPWM;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerCoefPartePropor;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVeranchoLabor;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerModuloMode;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerModuloDefecto;
		/// <summary>
		/// Page 1 panel, brought to the front by TeclaFPCorte.
		/// </summary>
		private System.Windows.Forms.Panel PanelConf02;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerError;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerInvertirSections;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerUmbralIFlotante;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerPorcenPorTramos;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerComendFlotante;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerModoControl;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerMemoriaMode;
		/// <summary>
		/// Page 0 key bound to MouseDown instead of Click. It edits cMasterAddrValvule.
		/// </summary>
		private _TeclaConfIbTdLight.TeclaConfIbTdLight tAddrModule;
		/// <summary>
		/// Page 1 key that opens the section-position dialog. MuetraInfo shows or hides it
		/// according to the firmware family.
		/// </summary>
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfCortesPoscomp;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerEnBase;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerPulveMarcheta;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerTipoPulve;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerTransferencias;
		/// <summary>
		/// Page 2 panel, brought to the front by TeclaFPLock.
		/// </summary>
		private System.Windows.Forms.Panel PanelConf03;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerPAM;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerControlPorTiempo;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerSalidaFuncionamiento;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerRuedaCalibracion;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerManualAuto;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerUmbralDefecto;
		private _TeclaConfIbTdLight.TeclaConfIbTdLight TeclaConfVerCortesPosPorDefecto;
		/// <summary>
		/// TeclaFPLock, TeclaFPCorte and TeclaFPBaseRight are the page selectors in the bottom row,
		/// for pages 2, 1 and 0 in that order.
		/// </summary>
		private _TeclaFPSimple.TeclaFPSimple TeclaFPLock;
		private _TeclaFPSimple.TeclaFPSimple TeclaFPCorte;
		private _TeclaFPSimple.TeclaFPSimple TeclaFPBaseRight;
		/// <summary>
		/// Localized texts loaded in the constructor. Mensaje0 to Mensaje2 label the three
		/// CorteGeneralModeWork states, and Mensaje3 and Mensaje4 label a set bit and a clear bit.
		/// </summary>
		private string Mensaje0;
		private string Mensaje1;
		private string Mensaje2;
		private string Mensaje3;
		private string Mensaje4;
		/// <summary>
		/// Message helper. MostrarOK reports rejected numeric entries, and MostrarSiNo asks for
		/// confirmation before the factory reset.
		/// </summary>
		private CMensajesFP.Mensaje MP;
		/// <summary>
		/// Working copy of the module settings. Every key edits this object, and it is also the
		/// marshalled source for Version400 and Version600.
		/// </summary>
		private _BackInfoSectSyncro400Fi.BackInfoSectSyncro400Fi RegFram;
		/// <summary>
		/// Firmware family, given by the caller or replaced by SelectNumModuleVersion. It picks the
		/// struct layout in GetArrayOfStruct and the visibility of TeclaConfCortesPoscomp.
		/// </summary>
		_BackInfoSect.BackInfoSect.FirmwareModulePulve ModuleVersionDetect;

		#endregion

		/// <summary>
		/// VersionNumChange only seeds ModuleVersionDetect. The module-mode action may later
		/// replace it with the version read from the module.
		/// </summary>
		public SectConfModule(_BackInfoSect.BackInfoSect.FirmwareModulePulve VersionNumChange)
		{
			// The five texts start empty so they are never null. The lookups further down replace
			// them.
			Mensaje0 = string.Empty;
			Mensaje1 = string.Empty;
			Mensaje2 = string.Empty;
			Mensaje3 = string.Empty;
			Mensaje4 = string.Empty;
			// RegFram is created before InitializeComponent, but it holds no registry data until
			// its GetInfoFromRegistry call below.
			RegFram = new _BackInfoSectSyncro400Fi.BackInfoSectSyncro400Fi();
			//	
			//	Esto es cargar el Form1 y todos sus componentes e inicializarlo
			//		
			ModuleVersionDetect = VersionNumChange;

			// InitializeComponent must run before the centering below, which reads the designed
			// Width and Height. For example, a form 800 wide on a 1024-wide screen gets x = (1024
			// - 800) / 2 = 112.
			InitializeComponent();
			//
			//	Calcula los Pixels para centrarlo
			//
			this.Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
			//
			//  Inicializacion de variables
			//	
			MP = new CMensajesFP.Mensaje();

			// Both registry loads and the message texts must be ready before MuetraInfo, which
			// formats RegFram and labels bits with Mensaje3 and Mensaje4.
			_BackInfoSect.BackInfoSect.GetInfoFromRegistry();
			RegFram.GetInfoFromRegistry();

			// The texts are fetched only here. A language change made while the form is open does
			// not relabel the toggle keys.
			this.Mensaje0 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(416);
			this.Mensaje1 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(699);
			this.Mensaje2 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(700);
			this.Mensaje3 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(701);
			this.Mensaje4 = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(702);

			// Shows the page held in NumPagina, then fills every key from RegFram.
			SelectActiveClass();
			// Besides filling in the values, this call sets the visibility of
			// TeclaConfCortesPoscomp from ModuleVersionDetect, so that field must be assigned
			// before this point.
			MuetraInfo();
		}
		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only when disposing is true; the base call runs in
			// both cases.
			if(disposing) 
			{
				if(components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the three panels and every key, and wires each key to its handler. Most keys use
		/// Click, while tAddrModule and TeclaConfCortesPoscomp use MouseDown. Every key given a
		/// non-empty Dato here gets its real text from MuetraInfo in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SectConfModule));
			this.FPDisable0 = new _TeclaFPSimple.TeclaFPSimple();
			this.PanelConf01 = new System.Windows.Forms.Panel();
			this.TeclaConfVerManualAuto = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerMemoriaMode = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerModoControl = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVeranchoLabor = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerModuloDefecto = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerVelParteBaja = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerVelParteMedia = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerCoefParteIntegr = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerAmortiguador = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.tAddrModule = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerComendFlotante = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerEnBase = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerPorcenPorTramos = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerRetardoCierreCompuerto = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerModuloMode = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerPWM = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerCoefPartePropor = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.PanelConf02 = new System.Windows.Forms.Panel();
			this.TeclaConfVerCortesPosPorDefecto = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerUmbralDefecto = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerRuedaCalibracion = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfCortesPoscomp = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerUmbralIFlotante = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerInvertirSections = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerError = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerTransferencias = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerTipoPulve = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerPulveMarcheta = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.PanelConf03 = new System.Windows.Forms.Panel();
			this.TeclaConfVerSalidaFuncionamiento = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerPAM = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaConfVerControlPorTiempo = new _TeclaConfIbTdLight.TeclaConfIbTdLight();
			this.TeclaFPLock = new _TeclaFPSimple.TeclaFPSimple();
			this.TeclaFPCorte = new _TeclaFPSimple.TeclaFPSimple();
			this.TeclaFPBaseRight = new _TeclaFPSimple.TeclaFPSimple();
			this.PanelConf01.SuspendLayout();
			this.PanelConf02.SuspendLayout();
			this.PanelConf03.SuspendLayout();
			this.SuspendLayout();
			// 
			// FPDisable0
			// 
			this.FPDisable0.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.FPDisable0.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("FPDisable0.ImageBack0")));
			this.FPDisable0.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("FPDisable0.ImageBack1")));
			this.FPDisable0.Location = new System.Drawing.Point(8, 376);
			this.FPDisable0.Name = "FPDisable0";
			this.FPDisable0.Size = new System.Drawing.Size(70, 70);
			this.FPDisable0.TabIndex = 112;
			this.FPDisable0.Click += new System.EventHandler(this.TeclaConfModuloSalir);
			// 
			// PanelConf01
			// 
			this.PanelConf01.BackColor = System.Drawing.Color.Navy;
			this.PanelConf01.Controls.Add(this.TeclaConfVerManualAuto);
			this.PanelConf01.Controls.Add(this.TeclaConfVerMemoriaMode);
			this.PanelConf01.Controls.Add(this.TeclaConfVerModoControl);
			this.PanelConf01.Controls.Add(this.TeclaConfVeranchoLabor);
			this.PanelConf01.Controls.Add(this.TeclaConfVerModuloDefecto);
			this.PanelConf01.Controls.Add(this.TeclaConfVerVelParteBaja);
			this.PanelConf01.Controls.Add(this.TeclaConfVerVelParteMedia);
			this.PanelConf01.Controls.Add(this.TeclaConfVerCoefParteIntegr);
			this.PanelConf01.Controls.Add(this.TeclaConfVerAmortiguador);
			this.PanelConf01.Controls.Add(this.tAddrModule);
			this.PanelConf01.Location = new System.Drawing.Point(0, 0);
			this.PanelConf01.Name = "PanelConf01";
			this.PanelConf01.Size = new System.Drawing.Size(798, 370);
			// 
			// TeclaConfVerManualAuto
			// 
			this.TeclaConfVerManualAuto.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerManualAuto.Dato = "10";
			this.TeclaConfVerManualAuto.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerManualAuto.DatoFont = new System.Drawing.Font("Nina", 16F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerManualAuto.DatoY = 65;
			this.TeclaConfVerManualAuto.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerManualAuto.ImageBack0")));
			this.TeclaConfVerManualAuto.Location = new System.Drawing.Point(206, 248);
			this.TeclaConfVerManualAuto.MargenDatoUnit = 1;
			this.TeclaConfVerManualAuto.ModeEdit = false;
			this.TeclaConfVerManualAuto.Name = "TeclaConfVerManualAuto";
			this.TeclaConfVerManualAuto.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerManualAuto.TabIndex = 142;
			this.TeclaConfVerManualAuto.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerManualAuto.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerManualAuto.Title0Num = 220;
			this.TeclaConfVerManualAuto.Title0Text = "Modo";
			this.TeclaConfVerManualAuto.Title0Y = 5;
			this.TeclaConfVerManualAuto.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerManualAuto.Title1Enabled = true;
			this.TeclaConfVerManualAuto.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerManualAuto.Title1Num = 352;
			this.TeclaConfVerManualAuto.Title1Text = "Manual/Auto";
			this.TeclaConfVerManualAuto.Title1Y = 25;
			this.TeclaConfVerManualAuto.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerManualAuto.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerManualAuto.UnitNum = -1;
			this.TeclaConfVerManualAuto.UnitText = "";
			this.TeclaConfVerManualAuto.UnitY = 72;
			this.TeclaConfVerManualAuto.Click += new System.EventHandler(this.TeclaManualAuto);
			// 
			// TeclaConfVerMemoriaMode
			// 
			this.TeclaConfVerMemoriaMode.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerMemoriaMode.Dato = "Pulverizador";
			this.TeclaConfVerMemoriaMode.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerMemoriaMode.DatoFont = new System.Drawing.Font("Nina", 16F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerMemoriaMode.DatoY = 65;
			this.TeclaConfVerMemoriaMode.ForeColor = System.Drawing.Color.Red;
			this.TeclaConfVerMemoriaMode.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerMemoriaMode.ImageBack0")));
			this.TeclaConfVerMemoriaMode.Location = new System.Drawing.Point(206, 126);
			this.TeclaConfVerMemoriaMode.MargenDatoUnit = 10;
			this.TeclaConfVerMemoriaMode.ModeEdit = false;
			this.TeclaConfVerMemoriaMode.Name = "TeclaConfVerMemoriaMode";
			this.TeclaConfVerMemoriaMode.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerMemoriaMode.TabIndex = 137;
			this.TeclaConfVerMemoriaMode.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerMemoriaMode.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerMemoriaMode.Title0Num = 369;
			this.TeclaConfVerMemoriaMode.Title0Text = "";
			this.TeclaConfVerMemoriaMode.Title0Y = 5;
			this.TeclaConfVerMemoriaMode.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerMemoriaMode.Title1Enabled = true;
			this.TeclaConfVerMemoriaMode.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerMemoriaMode.Title1Num = 395;
			this.TeclaConfVerMemoriaMode.Title1Text = "";
			this.TeclaConfVerMemoriaMode.Title1Y = 25;
			this.TeclaConfVerMemoriaMode.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerMemoriaMode.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerMemoriaMode.UnitNum = -1;
			this.TeclaConfVerMemoriaMode.UnitText = "";
			this.TeclaConfVerMemoriaMode.UnitY = 72;
			this.TeclaConfVerMemoriaMode.Click += new System.EventHandler(this.TeclaConfMemoriaMode);
			// 
			// TeclaConfVerModoControl
			// 
			this.TeclaConfVerModoControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerModoControl.Dato = "10";
			this.TeclaConfVerModoControl.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerModoControl.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerModoControl.DatoY = 55;
			this.TeclaConfVerModoControl.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerModoControl.ImageBack0")));
			this.TeclaConfVerModoControl.Location = new System.Drawing.Point(402, 126);
			this.TeclaConfVerModoControl.MargenDatoUnit = 10;
			this.TeclaConfVerModoControl.ModeEdit = false;
			this.TeclaConfVerModoControl.Name = "TeclaConfVerModoControl";
			this.TeclaConfVerModoControl.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerModoControl.TabIndex = 136;
			this.TeclaConfVerModoControl.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerModoControl.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerModoControl.Title0Num = 368;
			this.TeclaConfVerModoControl.Title0Text = "Modo de control";
			this.TeclaConfVerModoControl.Title0Y = 5;
			this.TeclaConfVerModoControl.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerModoControl.Title1Enabled = true;
			this.TeclaConfVerModoControl.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerModoControl.Title1Num = 351;
			this.TeclaConfVerModoControl.Title1Text = "de vuelta";
			this.TeclaConfVerModoControl.Title1Y = 25;
			this.TeclaConfVerModoControl.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerModoControl.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerModoControl.UnitNum = -1;
			this.TeclaConfVerModoControl.UnitText = "Segundos";
			this.TeclaConfVerModoControl.UnitY = 80;
			this.TeclaConfVerModoControl.Click += new System.EventHandler(this.TeclaConfModoControl);
			// 
			// TeclaConfVeranchoLabor
			// 
			this.TeclaConfVeranchoLabor.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVeranchoLabor.Dato = "";
			this.TeclaConfVeranchoLabor.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVeranchoLabor.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVeranchoLabor.DatoY = 55;
			this.TeclaConfVeranchoLabor.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVeranchoLabor.ImageBack0")));
			this.TeclaConfVeranchoLabor.Location = new System.Drawing.Point(10, 126);
			this.TeclaConfVeranchoLabor.MargenDatoUnit = 5;
			this.TeclaConfVeranchoLabor.ModeEdit = false;
			this.TeclaConfVeranchoLabor.Name = "TeclaConfVeranchoLabor";
			this.TeclaConfVeranchoLabor.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVeranchoLabor.TabIndex = 128;
			this.TeclaConfVeranchoLabor.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVeranchoLabor.Title0Font = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVeranchoLabor.Title0Num = 65;
			this.TeclaConfVeranchoLabor.Title0Text = "Ancho";
			this.TeclaConfVeranchoLabor.Title0Y = 12;
			this.TeclaConfVeranchoLabor.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVeranchoLabor.Title1Enabled = false;
			this.TeclaConfVeranchoLabor.Title1Font = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVeranchoLabor.Title1Num = -1;
			this.TeclaConfVeranchoLabor.Title1Text = "Labor";
			this.TeclaConfVeranchoLabor.Title1Y = 25;
			this.TeclaConfVeranchoLabor.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVeranchoLabor.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVeranchoLabor.UnitNum = -1;
			this.TeclaConfVeranchoLabor.UnitText = "";
			this.TeclaConfVeranchoLabor.UnitY = 80;
			this.TeclaConfVeranchoLabor.Click += new System.EventHandler(this.TeclaConfAnchoLabor);
			// 
			// TeclaConfVerModuloDefecto
			// 
			this.TeclaConfVerModuloDefecto.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerModuloDefecto.Dato = "";
			this.TeclaConfVerModuloDefecto.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerModuloDefecto.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerModuloDefecto.DatoY = 55;
			this.TeclaConfVerModuloDefecto.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerModuloDefecto.ImageBack0")));
			this.TeclaConfVerModuloDefecto.Location = new System.Drawing.Point(10, 248);
			this.TeclaConfVerModuloDefecto.MargenDatoUnit = 1;
			this.TeclaConfVerModuloDefecto.ModeEdit = false;
			this.TeclaConfVerModuloDefecto.Name = "TeclaConfVerModuloDefecto";
			this.TeclaConfVerModuloDefecto.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerModuloDefecto.TabIndex = 130;
			this.TeclaConfVerModuloDefecto.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerModuloDefecto.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerModuloDefecto.Title0Num = 107;
			this.TeclaConfVerModuloDefecto.Title0Text = "";
			this.TeclaConfVerModuloDefecto.Title0Y = 5;
			this.TeclaConfVerModuloDefecto.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerModuloDefecto.Title1Enabled = true;
			this.TeclaConfVerModuloDefecto.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerModuloDefecto.Title1Num = 108;
			this.TeclaConfVerModuloDefecto.Title1Text = "";
			this.TeclaConfVerModuloDefecto.Title1Y = 25;
			this.TeclaConfVerModuloDefecto.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerModuloDefecto.UnitFont = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerModuloDefecto.UnitNum = -1;
			this.TeclaConfVerModuloDefecto.UnitText = "";
			this.TeclaConfVerModuloDefecto.UnitY = 72;
			this.TeclaConfVerModuloDefecto.Click += new System.EventHandler(this.TeclaConfModuloDefecto);
			// 
			// TeclaConfVerVelParteBaja
			// 
			this.TeclaConfVerVelParteBaja.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerVelParteBaja.Dato = "10";
			this.TeclaConfVerVelParteBaja.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerVelParteBaja.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerVelParteBaja.DatoY = 55;
			this.TeclaConfVerVelParteBaja.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerVelParteBaja.ImageBack0")));
			this.TeclaConfVerVelParteBaja.Location = new System.Drawing.Point(402, 4);
			this.TeclaConfVerVelParteBaja.MargenDatoUnit = 10;
			this.TeclaConfVerVelParteBaja.ModeEdit = false;
			this.TeclaConfVerVelParteBaja.Name = "TeclaConfVerVelParteBaja";
			this.TeclaConfVerVelParteBaja.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerVelParteBaja.TabIndex = 124;
			this.TeclaConfVerVelParteBaja.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerVelParteBaja.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerVelParteBaja.Title0Num = 346;
			this.TeclaConfVerVelParteBaja.Title0Text = "Velocidad";
			this.TeclaConfVerVelParteBaja.Title0Y = 5;
			this.TeclaConfVerVelParteBaja.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerVelParteBaja.Title1Enabled = true;
			this.TeclaConfVerVelParteBaja.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerVelParteBaja.Title1Num = 247;
			this.TeclaConfVerVelParteBaja.Title1Text = "Baja";
			this.TeclaConfVerVelParteBaja.Title1Y = 25;
			this.TeclaConfVerVelParteBaja.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerVelParteBaja.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerVelParteBaja.UnitNum = -1;
			this.TeclaConfVerVelParteBaja.UnitText = "";
			this.TeclaConfVerVelParteBaja.UnitY = -1;
			this.TeclaConfVerVelParteBaja.Click += new System.EventHandler(this.TeclaConfVerPorcentajeVelUmbral);
			// 
			// TeclaConfVerVelParteMedia
			// 
			this.TeclaConfVerVelParteMedia.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerVelParteMedia.Dato = "10";
			this.TeclaConfVerVelParteMedia.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerVelParteMedia.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerVelParteMedia.DatoY = 55;
			this.TeclaConfVerVelParteMedia.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerVelParteMedia.ImageBack0")));
			this.TeclaConfVerVelParteMedia.Location = new System.Drawing.Point(206, 4);
			this.TeclaConfVerVelParteMedia.MargenDatoUnit = 10;
			this.TeclaConfVerVelParteMedia.ModeEdit = false;
			this.TeclaConfVerVelParteMedia.Name = "TeclaConfVerVelParteMedia";
			this.TeclaConfVerVelParteMedia.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerVelParteMedia.TabIndex = 123;
			this.TeclaConfVerVelParteMedia.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerVelParteMedia.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerVelParteMedia.Title0Num = 346;
			this.TeclaConfVerVelParteMedia.Title0Text = "Velocidad";
			this.TeclaConfVerVelParteMedia.Title0Y = 5;
			this.TeclaConfVerVelParteMedia.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerVelParteMedia.Title1Enabled = true;
			this.TeclaConfVerVelParteMedia.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerVelParteMedia.Title1Num = 250;
			this.TeclaConfVerVelParteMedia.Title1Text = "Media";
			this.TeclaConfVerVelParteMedia.Title1Y = 25;
			this.TeclaConfVerVelParteMedia.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerVelParteMedia.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerVelParteMedia.UnitNum = -1;
			this.TeclaConfVerVelParteMedia.UnitText = "";
			this.TeclaConfVerVelParteMedia.UnitY = -1;
			this.TeclaConfVerVelParteMedia.Click += new System.EventHandler(this.TeclaConfVerPorcentajeVelMedia);
			// 
			// TeclaConfVerCoefParteIntegr
			// 
			this.TeclaConfVerCoefParteIntegr.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerCoefParteIntegr.Dato = "10";
			this.TeclaConfVerCoefParteIntegr.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerCoefParteIntegr.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerCoefParteIntegr.DatoY = 55;
			this.TeclaConfVerCoefParteIntegr.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerCoefParteIntegr.ImageBack0")));
			this.TeclaConfVerCoefParteIntegr.Location = new System.Drawing.Point(10, 4);
			this.TeclaConfVerCoefParteIntegr.MargenDatoUnit = 10;
			this.TeclaConfVerCoefParteIntegr.ModeEdit = false;
			this.TeclaConfVerCoefParteIntegr.Name = "TeclaConfVerCoefParteIntegr";
			this.TeclaConfVerCoefParteIntegr.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerCoefParteIntegr.TabIndex = 122;
			this.TeclaConfVerCoefParteIntegr.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerCoefParteIntegr.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerCoefParteIntegr.Title0Num = 346;
			this.TeclaConfVerCoefParteIntegr.Title0Text = "Coeficiente";
			this.TeclaConfVerCoefParteIntegr.Title0Y = 5;
			this.TeclaConfVerCoefParteIntegr.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerCoefParteIntegr.Title1Enabled = true;
			this.TeclaConfVerCoefParteIntegr.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerCoefParteIntegr.Title1Num = 249;
			this.TeclaConfVerCoefParteIntegr.Title1Text = "Integral";
			this.TeclaConfVerCoefParteIntegr.Title1Y = 25;
			this.TeclaConfVerCoefParteIntegr.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerCoefParteIntegr.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerCoefParteIntegr.UnitNum = -1;
			this.TeclaConfVerCoefParteIntegr.UnitText = "";
			this.TeclaConfVerCoefParteIntegr.UnitY = -1;
			this.TeclaConfVerCoefParteIntegr.Click += new System.EventHandler(this.TeclaConfCoefIntegra);
			// 
			// TeclaConfVerAmortiguador
			// 
			this.TeclaConfVerAmortiguador.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerAmortiguador.Dato = "10";
			this.TeclaConfVerAmortiguador.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerAmortiguador.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerAmortiguador.DatoY = 55;
			this.TeclaConfVerAmortiguador.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerAmortiguador.ImageBack0")));
			this.TeclaConfVerAmortiguador.Location = new System.Drawing.Point(598, 4);
			this.TeclaConfVerAmortiguador.MargenDatoUnit = 2;
			this.TeclaConfVerAmortiguador.ModeEdit = false;
			this.TeclaConfVerAmortiguador.Name = "TeclaConfVerAmortiguador";
			this.TeclaConfVerAmortiguador.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerAmortiguador.TabIndex = 117;
			this.TeclaConfVerAmortiguador.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerAmortiguador.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerAmortiguador.Title0Num = 346;
			this.TeclaConfVerAmortiguador.Title0Text = "Amortiguador";
			this.TeclaConfVerAmortiguador.Title0Y = 5;
			this.TeclaConfVerAmortiguador.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerAmortiguador.Title1Enabled = true;
			this.TeclaConfVerAmortiguador.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerAmortiguador.Title1Num = 245;
			this.TeclaConfVerAmortiguador.Title1Text = "de equilibrio";
			this.TeclaConfVerAmortiguador.Title1Y = 25;
			this.TeclaConfVerAmortiguador.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerAmortiguador.UnitFont = new System.Drawing.Font("Nina", 16F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerAmortiguador.UnitNum = -1;
			this.TeclaConfVerAmortiguador.UnitText = "Ciclos de control";
			this.TeclaConfVerAmortiguador.UnitY = 80;
			this.TeclaConfVerAmortiguador.Click += new System.EventHandler(this.TeclaConfAmortiguador);
			// 
			// tAddrModule
			// 
			this.tAddrModule.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.tAddrModule.Dato = "10";
			this.tAddrModule.DatoColor = System.Drawing.Color.Black;
			this.tAddrModule.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.tAddrModule.DatoY = 55;
			this.tAddrModule.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("tAddrModule.ImageBack0")));
			this.tAddrModule.Location = new System.Drawing.Point(598, 126);
			this.tAddrModule.MargenDatoUnit = 10;
			this.tAddrModule.ModeEdit = false;
			this.tAddrModule.Name = "tAddrModule";
			this.tAddrModule.Size = new System.Drawing.Size(190, 116);
			this.tAddrModule.TabIndex = 138;
			this.tAddrModule.Title0Color = System.Drawing.Color.White;
			this.tAddrModule.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.tAddrModule.Title0Num = 352;
			this.tAddrModule.Title0Text = "Maximo Tiempo";
			this.tAddrModule.Title0Y = 5;
			this.tAddrModule.Title1Color = System.Drawing.Color.White;
			this.tAddrModule.Title1Enabled = true;
			this.tAddrModule.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.tAddrModule.Title1Num = 381;
			this.tAddrModule.Title1Text = "Seccion Abierta";
			this.tAddrModule.Title1Y = 25;
			this.tAddrModule.UnitColor = System.Drawing.Color.Black;
			this.tAddrModule.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.tAddrModule.UnitNum = -1;
			this.tAddrModule.UnitText = "";
			this.tAddrModule.UnitY = -1;
			this.tAddrModule.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TeclaConfAddrModule);
			// 
			// TeclaConfVerComendFlotante
			// 
			this.TeclaConfVerComendFlotante.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerComendFlotante.Dato = "10";
			this.TeclaConfVerComendFlotante.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerComendFlotante.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerComendFlotante.DatoY = 55;
			this.TeclaConfVerComendFlotante.ForeColor = System.Drawing.Color.Black;
			this.TeclaConfVerComendFlotante.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerComendFlotante.ImageBack0")));
			this.TeclaConfVerComendFlotante.Location = new System.Drawing.Point(10, 126);
			this.TeclaConfVerComendFlotante.MargenDatoUnit = 10;
			this.TeclaConfVerComendFlotante.ModeEdit = false;
			this.TeclaConfVerComendFlotante.Name = "TeclaConfVerComendFlotante";
			this.TeclaConfVerComendFlotante.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerComendFlotante.TabIndex = 135;
			this.TeclaConfVerComendFlotante.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerComendFlotante.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerComendFlotante.Title0Num = 369;
			this.TeclaConfVerComendFlotante.Title0Text = "";
			this.TeclaConfVerComendFlotante.Title0Y = 5;
			this.TeclaConfVerComendFlotante.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerComendFlotante.Title1Enabled = true;
			this.TeclaConfVerComendFlotante.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerComendFlotante.Title1Num = 238;
			this.TeclaConfVerComendFlotante.Title1Text = "";
			this.TeclaConfVerComendFlotante.Title1Y = 25;
			this.TeclaConfVerComendFlotante.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerComendFlotante.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerComendFlotante.UnitNum = -1;
			this.TeclaConfVerComendFlotante.UnitText = "";
			this.TeclaConfVerComendFlotante.UnitY = 72;
			this.TeclaConfVerComendFlotante.Click += new System.EventHandler(this.TeclaConfComendFlotante);
			// 
			// TeclaConfVerEnBase
			// 
			this.TeclaConfVerEnBase.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerEnBase.Dato = "10";
			this.TeclaConfVerEnBase.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerEnBase.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerEnBase.DatoY = 55;
			this.TeclaConfVerEnBase.ForeColor = System.Drawing.Color.Black;
			this.TeclaConfVerEnBase.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerEnBase.ImageBack0")));
			this.TeclaConfVerEnBase.Location = new System.Drawing.Point(206, 4);
			this.TeclaConfVerEnBase.MargenDatoUnit = 10;
			this.TeclaConfVerEnBase.ModeEdit = false;
			this.TeclaConfVerEnBase.Name = "TeclaConfVerEnBase";
			this.TeclaConfVerEnBase.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerEnBase.TabIndex = 134;
			this.TeclaConfVerEnBase.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerEnBase.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerEnBase.Title0Num = -1;
			this.TeclaConfVerEnBase.Title0Text = "";
			this.TeclaConfVerEnBase.Title0Y = 5;
			this.TeclaConfVerEnBase.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerEnBase.Title1Enabled = true;
			this.TeclaConfVerEnBase.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerEnBase.Title1Num = -1;
			this.TeclaConfVerEnBase.Title1Text = "";
			this.TeclaConfVerEnBase.Title1Y = 25;
			this.TeclaConfVerEnBase.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerEnBase.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerEnBase.UnitNum = -1;
			this.TeclaConfVerEnBase.UnitText = "";
			this.TeclaConfVerEnBase.UnitY = 72;
			this.TeclaConfVerEnBase.Click += new System.EventHandler(this.TeclaConfEnBase);
			// 
			// TeclaConfVerPorcenPorTramos
			// 
			this.TeclaConfVerPorcenPorTramos.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerPorcenPorTramos.Dato = "10";
			this.TeclaConfVerPorcenPorTramos.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerPorcenPorTramos.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPorcenPorTramos.DatoY = 55;
			this.TeclaConfVerPorcenPorTramos.ForeColor = System.Drawing.Color.Black;
			this.TeclaConfVerPorcenPorTramos.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerPorcenPorTramos.ImageBack0")));
			this.TeclaConfVerPorcenPorTramos.Location = new System.Drawing.Point(10, 4);
			this.TeclaConfVerPorcenPorTramos.MargenDatoUnit = 10;
			this.TeclaConfVerPorcenPorTramos.ModeEdit = false;
			this.TeclaConfVerPorcenPorTramos.Name = "TeclaConfVerPorcenPorTramos";
			this.TeclaConfVerPorcenPorTramos.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerPorcenPorTramos.TabIndex = 134;
			this.TeclaConfVerPorcenPorTramos.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerPorcenPorTramos.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPorcenPorTramos.Title0Num = 65;
			this.TeclaConfVerPorcenPorTramos.Title0Text = "";
			this.TeclaConfVerPorcenPorTramos.Title0Y = 5;
			this.TeclaConfVerPorcenPorTramos.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerPorcenPorTramos.Title1Enabled = true;
			this.TeclaConfVerPorcenPorTramos.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPorcenPorTramos.Title1Num = 360;
			this.TeclaConfVerPorcenPorTramos.Title1Text = "";
			this.TeclaConfVerPorcenPorTramos.Title1Y = 25;
			this.TeclaConfVerPorcenPorTramos.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerPorcenPorTramos.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPorcenPorTramos.UnitNum = -1;
			this.TeclaConfVerPorcenPorTramos.UnitText = "";
			this.TeclaConfVerPorcenPorTramos.UnitY = 72;
			this.TeclaConfVerPorcenPorTramos.Click += new System.EventHandler(this.TeclaConfPorcenPorTramos);
			// 
			// TeclaConfVerRetardoCierreCompuerto
			// 
			this.TeclaConfVerRetardoCierreCompuerto.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerRetardoCierreCompuerto.Dato = "10";
			this.TeclaConfVerRetardoCierreCompuerto.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerRetardoCierreCompuerto.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerRetardoCierreCompuerto.DatoY = 55;
			this.TeclaConfVerRetardoCierreCompuerto.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerRetardoCierreCompuerto.ImageBack0")));
			this.TeclaConfVerRetardoCierreCompuerto.Location = new System.Drawing.Point(402, 4);
			this.TeclaConfVerRetardoCierreCompuerto.MargenDatoUnit = 10;
			this.TeclaConfVerRetardoCierreCompuerto.ModeEdit = false;
			this.TeclaConfVerRetardoCierreCompuerto.Name = "TeclaConfVerRetardoCierreCompuerto";
			this.TeclaConfVerRetardoCierreCompuerto.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerRetardoCierreCompuerto.TabIndex = 124;
			this.TeclaConfVerRetardoCierreCompuerto.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerRetardoCierreCompuerto.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerRetardoCierreCompuerto.Title0Num = 242;
			this.TeclaConfVerRetardoCierreCompuerto.Title0Text = "Remplazado por nuevo Speedy";
			this.TeclaConfVerRetardoCierreCompuerto.Title0Y = 5;
			this.TeclaConfVerRetardoCierreCompuerto.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerRetardoCierreCompuerto.Title1Enabled = true;
			this.TeclaConfVerRetardoCierreCompuerto.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerRetardoCierreCompuerto.Title1Num = 251;
			this.TeclaConfVerRetardoCierreCompuerto.Title1Text = "";
			this.TeclaConfVerRetardoCierreCompuerto.Title1Y = 25;
			this.TeclaConfVerRetardoCierreCompuerto.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerRetardoCierreCompuerto.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerRetardoCierreCompuerto.UnitNum = -1;
			this.TeclaConfVerRetardoCierreCompuerto.UnitText = "";
			this.TeclaConfVerRetardoCierreCompuerto.UnitY = -1;
			this.TeclaConfVerRetardoCierreCompuerto.Click += new System.EventHandler(this.TeclaConfGateOffAutoTimer);
			// 
			// TeclaConfVerModuloMode
			// 
			this.TeclaConfVerModuloMode.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerModuloMode.Dato = "";
			this.TeclaConfVerModuloMode.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerModuloMode.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerModuloMode.DatoY = 55;
			this.TeclaConfVerModuloMode.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerModuloMode.ImageBack0")));
			this.TeclaConfVerModuloMode.Location = new System.Drawing.Point(598, 126);
			this.TeclaConfVerModuloMode.MargenDatoUnit = 2;
			this.TeclaConfVerModuloMode.ModeEdit = false;
			this.TeclaConfVerModuloMode.Name = "TeclaConfVerModuloMode";
			this.TeclaConfVerModuloMode.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerModuloMode.TabIndex = 129;
			this.TeclaConfVerModuloMode.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerModuloMode.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerModuloMode.Title0Num = 391;
			this.TeclaConfVerModuloMode.Title0Text = "";
			this.TeclaConfVerModuloMode.Title0Y = 5;
			this.TeclaConfVerModuloMode.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerModuloMode.Title1Enabled = true;
			this.TeclaConfVerModuloMode.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerModuloMode.Title1Num = 692;
			this.TeclaConfVerModuloMode.Title1Text = "";
			this.TeclaConfVerModuloMode.Title1Y = 25;
			this.TeclaConfVerModuloMode.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerModuloMode.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerModuloMode.UnitNum = -1;
			this.TeclaConfVerModuloMode.UnitText = "";
			this.TeclaConfVerModuloMode.UnitY = 72;
			this.TeclaConfVerModuloMode.Click += new System.EventHandler(this.TeclaConfModuloMode);
			// 
			// TeclaConfVerPWM
			// 
			this.TeclaConfVerPWM.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerPWM.Dato = "10";
			this.TeclaConfVerPWM.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerPWM.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPWM.DatoY = 55;
			this.TeclaConfVerPWM.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerPWM.ImageBack0")));
			this.TeclaConfVerPWM.Location = new System.Drawing.Point(206, 4);
			this.TeclaConfVerPWM.MargenDatoUnit = 10;
			this.TeclaConfVerPWM.ModeEdit = false;
			this.TeclaConfVerPWM.Name = "TeclaConfVerPWM";
			this.TeclaConfVerPWM.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerPWM.TabIndex = 126;
			this.TeclaConfVerPWM.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerPWM.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPWM.Title0Num = 242;
			this.TeclaConfVerPWM.Title0Text = "Impacto PWM";
			this.TeclaConfVerPWM.Title0Y = 5;
			this.TeclaConfVerPWM.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerPWM.Title1Enabled = true;
			this.TeclaConfVerPWM.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPWM.Title1Num = -1;
			this.TeclaConfVerPWM.Title1Text = "Máximo";
			this.TeclaConfVerPWM.Title1Y = 25;
			this.TeclaConfVerPWM.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerPWM.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPWM.UnitNum = -1;
			this.TeclaConfVerPWM.UnitText = "";
			this.TeclaConfVerPWM.UnitY = -1;
			this.TeclaConfVerPWM.Click += new System.EventHandler(this.TeclaConfPWMMax);
			// 
			// TeclaConfVerCoefPartePropor
			// 
			this.TeclaConfVerCoefPartePropor.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerCoefPartePropor.Dato = "10";
			this.TeclaConfVerCoefPartePropor.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerCoefPartePropor.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerCoefPartePropor.DatoY = 55;
			this.TeclaConfVerCoefPartePropor.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerCoefPartePropor.ImageBack0")));
			this.TeclaConfVerCoefPartePropor.Location = new System.Drawing.Point(10, 4);
			this.TeclaConfVerCoefPartePropor.MargenDatoUnit = 10;
			this.TeclaConfVerCoefPartePropor.ModeEdit = false;
			this.TeclaConfVerCoefPartePropor.Name = "TeclaConfVerCoefPartePropor";
			this.TeclaConfVerCoefPartePropor.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerCoefPartePropor.TabIndex = 125;
			this.TeclaConfVerCoefPartePropor.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerCoefPartePropor.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerCoefPartePropor.Title0Num = 242;
			this.TeclaConfVerCoefPartePropor.Title0Text = "Coeficiente";
			this.TeclaConfVerCoefPartePropor.Title0Y = 5;
			this.TeclaConfVerCoefPartePropor.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerCoefPartePropor.Title1Enabled = true;
			this.TeclaConfVerCoefPartePropor.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerCoefPartePropor.Title1Num = -1;
			this.TeclaConfVerCoefPartePropor.Title1Text = "Propor";
			this.TeclaConfVerCoefPartePropor.Title1Y = 25;
			this.TeclaConfVerCoefPartePropor.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerCoefPartePropor.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerCoefPartePropor.UnitNum = -1;
			this.TeclaConfVerCoefPartePropor.UnitText = "";
			this.TeclaConfVerCoefPartePropor.UnitY = -1;
			this.TeclaConfVerCoefPartePropor.Click += new System.EventHandler(this.TeclaConfCoefPropor);
			// 
			// PanelConf02
			// 
			this.PanelConf02.BackColor = System.Drawing.Color.Navy;
			this.PanelConf02.Controls.Add(this.TeclaConfVerCortesPosPorDefecto);
			this.PanelConf02.Controls.Add(this.TeclaConfVerUmbralDefecto);
			this.PanelConf02.Controls.Add(this.TeclaConfVerRuedaCalibracion);
			this.PanelConf02.Controls.Add(this.TeclaConfCortesPoscomp);
			this.PanelConf02.Controls.Add(this.TeclaConfVerUmbralIFlotante);
			this.PanelConf02.Controls.Add(this.TeclaConfVerInvertirSections);
			this.PanelConf02.Controls.Add(this.TeclaConfVerRetardoCierreCompuerto);
			this.PanelConf02.Controls.Add(this.TeclaConfVerError);
			this.PanelConf02.Controls.Add(this.TeclaConfVerModuloMode);
			this.PanelConf02.Controls.Add(this.TeclaConfVerCoefPartePropor);
			this.PanelConf02.Controls.Add(this.TeclaConfVerPWM);
			this.PanelConf02.Location = new System.Drawing.Point(0, 0);
			this.PanelConf02.Name = "PanelConf02";
			this.PanelConf02.Size = new System.Drawing.Size(798, 370);
			// 
			// TeclaConfVerCortesPosPorDefecto
			// 
			this.TeclaConfVerCortesPosPorDefecto.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerCortesPosPorDefecto.Dato = "10";
			this.TeclaConfVerCortesPosPorDefecto.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerCortesPosPorDefecto.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerCortesPosPorDefecto.DatoY = 55;
			this.TeclaConfVerCortesPosPorDefecto.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerCortesPosPorDefecto.ImageBack0")));
			this.TeclaConfVerCortesPosPorDefecto.Location = new System.Drawing.Point(402, 248);
			this.TeclaConfVerCortesPosPorDefecto.MargenDatoUnit = 10;
			this.TeclaConfVerCortesPosPorDefecto.ModeEdit = false;
			this.TeclaConfVerCortesPosPorDefecto.Name = "TeclaConfVerCortesPosPorDefecto";
			this.TeclaConfVerCortesPosPorDefecto.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerCortesPosPorDefecto.TabIndex = 140;
			this.TeclaConfVerCortesPosPorDefecto.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerCortesPosPorDefecto.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerCortesPosPorDefecto.Title0Num = 689;
			this.TeclaConfVerCortesPosPorDefecto.Title0Text = "Cortes por Defecto";
			this.TeclaConfVerCortesPosPorDefecto.Title0Y = 5;
			this.TeclaConfVerCortesPosPorDefecto.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerCortesPosPorDefecto.Title1Enabled = true;
			this.TeclaConfVerCortesPosPorDefecto.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerCortesPosPorDefecto.Title1Num = 691;
			this.TeclaConfVerCortesPosPorDefecto.Title1Text = "En Posición";
			this.TeclaConfVerCortesPosPorDefecto.Title1Y = 25;
			this.TeclaConfVerCortesPosPorDefecto.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerCortesPosPorDefecto.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerCortesPosPorDefecto.UnitNum = -1;
			this.TeclaConfVerCortesPosPorDefecto.UnitText = "";
			this.TeclaConfVerCortesPosPorDefecto.UnitY = 80;
			this.TeclaConfVerCortesPosPorDefecto.Click += new System.EventHandler(this.TeclaConfCortesPosComp);
			// 
			// TeclaConfVerUmbralDefecto
			// 
			this.TeclaConfVerUmbralDefecto.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerUmbralDefecto.Dato = "10";
			this.TeclaConfVerUmbralDefecto.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerUmbralDefecto.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerUmbralDefecto.DatoY = 55;
			this.TeclaConfVerUmbralDefecto.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerUmbralDefecto.ImageBack0")));
			this.TeclaConfVerUmbralDefecto.Location = new System.Drawing.Point(206, 248);
			this.TeclaConfVerUmbralDefecto.MargenDatoUnit = 10;
			this.TeclaConfVerUmbralDefecto.ModeEdit = false;
			this.TeclaConfVerUmbralDefecto.Name = "TeclaConfVerUmbralDefecto";
			this.TeclaConfVerUmbralDefecto.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerUmbralDefecto.TabIndex = 137;
			this.TeclaConfVerUmbralDefecto.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerUmbralDefecto.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerUmbralDefecto.Title0Num = 162;
			this.TeclaConfVerUmbralDefecto.Title0Text = "";
			this.TeclaConfVerUmbralDefecto.Title0Y = 5;
			this.TeclaConfVerUmbralDefecto.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerUmbralDefecto.Title1Enabled = true;
			this.TeclaConfVerUmbralDefecto.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerUmbralDefecto.Title1Num = 690;
			this.TeclaConfVerUmbralDefecto.Title1Text = "";
			this.TeclaConfVerUmbralDefecto.Title1Y = 25;
			this.TeclaConfVerUmbralDefecto.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerUmbralDefecto.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerUmbralDefecto.UnitNum = -1;
			this.TeclaConfVerUmbralDefecto.UnitText = "";
			this.TeclaConfVerUmbralDefecto.UnitY = 80;
			this.TeclaConfVerUmbralDefecto.Click += new System.EventHandler(this.TeclaConfControlPorEstrangulamiento);
			// 
			// TeclaConfVerRuedaCalibracion
			// 
			this.TeclaConfVerRuedaCalibracion.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerRuedaCalibracion.Dato = "10";
			this.TeclaConfVerRuedaCalibracion.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerRuedaCalibracion.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerRuedaCalibracion.DatoY = 55;
			this.TeclaConfVerRuedaCalibracion.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerRuedaCalibracion.ImageBack0")));
			this.TeclaConfVerRuedaCalibracion.Location = new System.Drawing.Point(10, 248);
			this.TeclaConfVerRuedaCalibracion.MargenDatoUnit = 10;
			this.TeclaConfVerRuedaCalibracion.ModeEdit = false;
			this.TeclaConfVerRuedaCalibracion.Name = "TeclaConfVerRuedaCalibracion";
			this.TeclaConfVerRuedaCalibracion.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerRuedaCalibracion.TabIndex = 137;
			this.TeclaConfVerRuedaCalibracion.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerRuedaCalibracion.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerRuedaCalibracion.Title0Num = 687;
			this.TeclaConfVerRuedaCalibracion.Title0Text = "Rueda de";
			this.TeclaConfVerRuedaCalibracion.Title0Y = 5;
			this.TeclaConfVerRuedaCalibracion.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerRuedaCalibracion.Title1Enabled = true;
			this.TeclaConfVerRuedaCalibracion.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerRuedaCalibracion.Title1Num = 688;
			this.TeclaConfVerRuedaCalibracion.Title1Text = "calibracion";
			this.TeclaConfVerRuedaCalibracion.Title1Y = 25;
			this.TeclaConfVerRuedaCalibracion.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerRuedaCalibracion.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerRuedaCalibracion.UnitNum = -1;
			this.TeclaConfVerRuedaCalibracion.UnitText = "";
			this.TeclaConfVerRuedaCalibracion.UnitY = 80;
			this.TeclaConfVerRuedaCalibracion.Click += new System.EventHandler(this.TeclaResolucion);
			// 
			// TeclaConfCortesPoscomp
			// 
			this.TeclaConfCortesPoscomp.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfCortesPoscomp.Dato = "";
			this.TeclaConfCortesPoscomp.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfCortesPoscomp.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfCortesPoscomp.DatoY = 55;
			this.TeclaConfCortesPoscomp.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfCortesPoscomp.ImageBack0")));
			this.TeclaConfCortesPoscomp.Location = new System.Drawing.Point(402, 126);
			this.TeclaConfCortesPoscomp.MargenDatoUnit = 2;
			this.TeclaConfCortesPoscomp.ModeEdit = false;
			this.TeclaConfCortesPoscomp.Name = "TeclaConfCortesPoscomp";
			this.TeclaConfCortesPoscomp.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfCortesPoscomp.TabIndex = 135;
			this.TeclaConfCortesPoscomp.Title0Color = System.Drawing.Color.White;
			this.TeclaConfCortesPoscomp.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfCortesPoscomp.Title0Num = 392;
			this.TeclaConfCortesPoscomp.Title0Text = "";
			this.TeclaConfCortesPoscomp.Title0Y = 5;
			this.TeclaConfCortesPoscomp.Title1Color = System.Drawing.Color.White;
			this.TeclaConfCortesPoscomp.Title1Enabled = true;
			this.TeclaConfCortesPoscomp.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfCortesPoscomp.Title1Num = 393;
			this.TeclaConfCortesPoscomp.Title1Text = "";
			this.TeclaConfCortesPoscomp.Title1Y = 25;
			this.TeclaConfCortesPoscomp.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfCortesPoscomp.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfCortesPoscomp.UnitNum = -1;
			this.TeclaConfCortesPoscomp.UnitText = "";
			this.TeclaConfCortesPoscomp.UnitY = 72;
			this.TeclaConfCortesPoscomp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TeclaConfPoscompChange);
			// 
			// TeclaConfVerUmbralIFlotante
			// 
			this.TeclaConfVerUmbralIFlotante.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerUmbralIFlotante.Dato = "10";
			this.TeclaConfVerUmbralIFlotante.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerUmbralIFlotante.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerUmbralIFlotante.DatoY = 55;
			this.TeclaConfVerUmbralIFlotante.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerUmbralIFlotante.ImageBack0")));
			this.TeclaConfVerUmbralIFlotante.Location = new System.Drawing.Point(10, 126);
			this.TeclaConfVerUmbralIFlotante.MargenDatoUnit = 10;
			this.TeclaConfVerUmbralIFlotante.ModeEdit = false;
			this.TeclaConfVerUmbralIFlotante.Name = "TeclaConfVerUmbralIFlotante";
			this.TeclaConfVerUmbralIFlotante.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerUmbralIFlotante.TabIndex = 134;
			this.TeclaConfVerUmbralIFlotante.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerUmbralIFlotante.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerUmbralIFlotante.Title0Num = 242;
			this.TeclaConfVerUmbralIFlotante.Title0Text = "";
			this.TeclaConfVerUmbralIFlotante.Title0Y = 5;
			this.TeclaConfVerUmbralIFlotante.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerUmbralIFlotante.Title1Enabled = true;
			this.TeclaConfVerUmbralIFlotante.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerUmbralIFlotante.Title1Num = -1;
			this.TeclaConfVerUmbralIFlotante.Title1Text = "";
			this.TeclaConfVerUmbralIFlotante.Title1Y = 25;
			this.TeclaConfVerUmbralIFlotante.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerUmbralIFlotante.UnitFont = new System.Drawing.Font("Nina", 24F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerUmbralIFlotante.UnitNum = -1;
			this.TeclaConfVerUmbralIFlotante.UnitText = "";
			this.TeclaConfVerUmbralIFlotante.UnitY = 60;
			this.TeclaConfVerUmbralIFlotante.Click += new System.EventHandler(this.TeclaConfUmbralFlotante);
			// 
			// TeclaConfVerInvertirSections
			// 
			this.TeclaConfVerInvertirSections.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerInvertirSections.Dato = "";
			this.TeclaConfVerInvertirSections.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerInvertirSections.DatoFont = new System.Drawing.Font("Nina", 20F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerInvertirSections.DatoY = 60;
			this.TeclaConfVerInvertirSections.ForeColor = System.Drawing.Color.Red;
			this.TeclaConfVerInvertirSections.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerInvertirSections.ImageBack0")));
			this.TeclaConfVerInvertirSections.Location = new System.Drawing.Point(206, 126);
			this.TeclaConfVerInvertirSections.MargenDatoUnit = 10;
			this.TeclaConfVerInvertirSections.ModeEdit = false;
			this.TeclaConfVerInvertirSections.Name = "TeclaConfVerInvertirSections";
			this.TeclaConfVerInvertirSections.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerInvertirSections.TabIndex = 133;
			this.TeclaConfVerInvertirSections.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerInvertirSections.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerInvertirSections.Title0Num = 391;
			this.TeclaConfVerInvertirSections.Title0Text = "";
			this.TeclaConfVerInvertirSections.Title0Y = 5;
			this.TeclaConfVerInvertirSections.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerInvertirSections.Title1Enabled = true;
			this.TeclaConfVerInvertirSections.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerInvertirSections.Title1Num = 241;
			this.TeclaConfVerInvertirSections.Title1Text = "";
			this.TeclaConfVerInvertirSections.Title1Y = 25;
			this.TeclaConfVerInvertirSections.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerInvertirSections.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerInvertirSections.UnitNum = -1;
			this.TeclaConfVerInvertirSections.UnitText = "";
			this.TeclaConfVerInvertirSections.UnitY = 72;
			this.TeclaConfVerInvertirSections.Click += new System.EventHandler(this.TeclaConfInvertirSections);
			// 
			// TeclaConfVerError
			// 
			this.TeclaConfVerError.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerError.Dato = "10";
			this.TeclaConfVerError.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerError.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerError.DatoY = 55;
			this.TeclaConfVerError.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerError.ImageBack0")));
			this.TeclaConfVerError.Location = new System.Drawing.Point(598, 4);
			this.TeclaConfVerError.MargenDatoUnit = 10;
			this.TeclaConfVerError.ModeEdit = false;
			this.TeclaConfVerError.Name = "TeclaConfVerError";
			this.TeclaConfVerError.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerError.TabIndex = 132;
			this.TeclaConfVerError.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerError.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerError.Title0Num = 242;
			this.TeclaConfVerError.Title0Text = "Control Por";
			this.TeclaConfVerError.Title0Y = 5;
			this.TeclaConfVerError.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerError.Title1Enabled = true;
			this.TeclaConfVerError.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerError.Title1Num = 261;
			this.TeclaConfVerError.Title1Text = "de Error";
			this.TeclaConfVerError.Title1Y = 25;
			this.TeclaConfVerError.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerError.UnitFont = new System.Drawing.Font("Nina", 24F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerError.UnitNum = -1;
			this.TeclaConfVerError.UnitText = "";
			this.TeclaConfVerError.UnitY = 60;
			this.TeclaConfVerError.Click += new System.EventHandler(this.TeclaConfControlPorError);
			// 
			// TeclaConfVerTransferencias
			// 
			this.TeclaConfVerTransferencias.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerTransferencias.Dato = "10";
			this.TeclaConfVerTransferencias.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerTransferencias.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerTransferencias.DatoY = 55;
			this.TeclaConfVerTransferencias.ForeColor = System.Drawing.Color.Black;
			this.TeclaConfVerTransferencias.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerTransferencias.ImageBack0")));
			this.TeclaConfVerTransferencias.Location = new System.Drawing.Point(206, 248);
			this.TeclaConfVerTransferencias.MargenDatoUnit = 10;
			this.TeclaConfVerTransferencias.ModeEdit = false;
			this.TeclaConfVerTransferencias.Name = "TeclaConfVerTransferencias";
			this.TeclaConfVerTransferencias.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerTransferencias.TabIndex = 138;
			this.TeclaConfVerTransferencias.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerTransferencias.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerTransferencias.Title0Num = -1;
			this.TeclaConfVerTransferencias.Title0Text = "";
			this.TeclaConfVerTransferencias.Title0Y = 5;
			this.TeclaConfVerTransferencias.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerTransferencias.Title1Enabled = true;
			this.TeclaConfVerTransferencias.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerTransferencias.Title1Num = -1;
			this.TeclaConfVerTransferencias.Title1Text = "";
			this.TeclaConfVerTransferencias.Title1Y = 25;
			this.TeclaConfVerTransferencias.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerTransferencias.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerTransferencias.UnitNum = -1;
			this.TeclaConfVerTransferencias.UnitText = "";
			this.TeclaConfVerTransferencias.UnitY = 72;
			this.TeclaConfVerTransferencias.Click += new System.EventHandler(this.TeclaConfTransferencias);
			// 
			// TeclaConfVerTipoPulve
			// 
			this.TeclaConfVerTipoPulve.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerTipoPulve.Dato = "10";
			this.TeclaConfVerTipoPulve.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerTipoPulve.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerTipoPulve.DatoY = 55;
			this.TeclaConfVerTipoPulve.ForeColor = System.Drawing.Color.Black;
			this.TeclaConfVerTipoPulve.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerTipoPulve.ImageBack0")));
			this.TeclaConfVerTipoPulve.Location = new System.Drawing.Point(10, 248);
			this.TeclaConfVerTipoPulve.MargenDatoUnit = 10;
			this.TeclaConfVerTipoPulve.ModeEdit = false;
			this.TeclaConfVerTipoPulve.Name = "TeclaConfVerTipoPulve";
			this.TeclaConfVerTipoPulve.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerTipoPulve.TabIndex = 137;
			this.TeclaConfVerTipoPulve.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerTipoPulve.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerTipoPulve.Title0Num = -1;
			this.TeclaConfVerTipoPulve.Title0Text = "Tipo de";
			this.TeclaConfVerTipoPulve.Title0Y = 5;
			this.TeclaConfVerTipoPulve.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerTipoPulve.Title1Enabled = true;
			this.TeclaConfVerTipoPulve.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerTipoPulve.Title1Num = -1;
			this.TeclaConfVerTipoPulve.Title1Text = "Pulverizador";
			this.TeclaConfVerTipoPulve.Title1Y = 25;
			this.TeclaConfVerTipoPulve.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerTipoPulve.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerTipoPulve.UnitNum = -1;
			this.TeclaConfVerTipoPulve.UnitText = "";
			this.TeclaConfVerTipoPulve.UnitY = 72;
			this.TeclaConfVerTipoPulve.Click += new System.EventHandler(this.TeclaConfMoverTrans);
			// 
			// TeclaConfVerPulveMarcheta
			// 
			this.TeclaConfVerPulveMarcheta.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerPulveMarcheta.Dato = "10";
			this.TeclaConfVerPulveMarcheta.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerPulveMarcheta.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPulveMarcheta.DatoY = 55;
			this.TeclaConfVerPulveMarcheta.ForeColor = System.Drawing.Color.Black;
			this.TeclaConfVerPulveMarcheta.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerPulveMarcheta.ImageBack0")));
			this.TeclaConfVerPulveMarcheta.Location = new System.Drawing.Point(402, 4);
			this.TeclaConfVerPulveMarcheta.MargenDatoUnit = 10;
			this.TeclaConfVerPulveMarcheta.ModeEdit = false;
			this.TeclaConfVerPulveMarcheta.Name = "TeclaConfVerPulveMarcheta";
			this.TeclaConfVerPulveMarcheta.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerPulveMarcheta.TabIndex = 136;
			this.TeclaConfVerPulveMarcheta.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerPulveMarcheta.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPulveMarcheta.Title0Num = -1;
			this.TeclaConfVerPulveMarcheta.Title0Text = "Pulverizador";
			this.TeclaConfVerPulveMarcheta.Title0Y = 5;
			this.TeclaConfVerPulveMarcheta.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerPulveMarcheta.Title1Enabled = true;
			this.TeclaConfVerPulveMarcheta.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPulveMarcheta.Title1Num = -1;
			this.TeclaConfVerPulveMarcheta.Title1Text = "Marcheta";
			this.TeclaConfVerPulveMarcheta.Title1Y = 25;
			this.TeclaConfVerPulveMarcheta.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerPulveMarcheta.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPulveMarcheta.UnitNum = -1;
			this.TeclaConfVerPulveMarcheta.UnitText = "";
			this.TeclaConfVerPulveMarcheta.UnitY = 72;
			this.TeclaConfVerPulveMarcheta.Click += new System.EventHandler(this.TeclaConfMoverSec);
			// 
			// PanelConf03
			// 
			this.PanelConf03.BackColor = System.Drawing.Color.Navy;
			this.PanelConf03.Controls.Add(this.TeclaConfVerSalidaFuncionamiento);
			this.PanelConf03.Controls.Add(this.TeclaConfVerPAM);
			this.PanelConf03.Controls.Add(this.TeclaConfVerControlPorTiempo);
			this.PanelConf03.Controls.Add(this.TeclaConfVerPulveMarcheta);
			this.PanelConf03.Controls.Add(this.TeclaConfVerTransferencias);
			this.PanelConf03.Controls.Add(this.TeclaConfVerEnBase);
			this.PanelConf03.Controls.Add(this.TeclaConfVerTipoPulve);
			this.PanelConf03.Controls.Add(this.TeclaConfVerPorcenPorTramos);
			this.PanelConf03.Controls.Add(this.TeclaConfVerComendFlotante);
			this.PanelConf03.Location = new System.Drawing.Point(0, 0);
			this.PanelConf03.Name = "PanelConf03";
			this.PanelConf03.Size = new System.Drawing.Size(798, 370);
			// 
			// TeclaConfVerSalidaFuncionamiento
			// 
			this.TeclaConfVerSalidaFuncionamiento.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerSalidaFuncionamiento.Dato = "10";
			this.TeclaConfVerSalidaFuncionamiento.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerSalidaFuncionamiento.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerSalidaFuncionamiento.DatoY = 55;
			this.TeclaConfVerSalidaFuncionamiento.ForeColor = System.Drawing.Color.Black;
			this.TeclaConfVerSalidaFuncionamiento.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerSalidaFuncionamiento.ImageBack0")));
			this.TeclaConfVerSalidaFuncionamiento.Location = new System.Drawing.Point(402, 248);
			this.TeclaConfVerSalidaFuncionamiento.MargenDatoUnit = 10;
			this.TeclaConfVerSalidaFuncionamiento.ModeEdit = false;
			this.TeclaConfVerSalidaFuncionamiento.Name = "TeclaConfVerSalidaFuncionamiento";
			this.TeclaConfVerSalidaFuncionamiento.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerSalidaFuncionamiento.TabIndex = 141;
			this.TeclaConfVerSalidaFuncionamiento.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerSalidaFuncionamiento.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerSalidaFuncionamiento.Title0Num = -1;
			this.TeclaConfVerSalidaFuncionamiento.Title0Text = "Salida de";
			this.TeclaConfVerSalidaFuncionamiento.Title0Y = 5;
			this.TeclaConfVerSalidaFuncionamiento.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerSalidaFuncionamiento.Title1Enabled = true;
			this.TeclaConfVerSalidaFuncionamiento.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerSalidaFuncionamiento.Title1Num = -1;
			this.TeclaConfVerSalidaFuncionamiento.Title1Text = "Funcionamiento";
			this.TeclaConfVerSalidaFuncionamiento.Title1Y = 25;
			this.TeclaConfVerSalidaFuncionamiento.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerSalidaFuncionamiento.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerSalidaFuncionamiento.UnitNum = -1;
			this.TeclaConfVerSalidaFuncionamiento.UnitText = "";
			this.TeclaConfVerSalidaFuncionamiento.UnitY = 72;
			this.TeclaConfVerSalidaFuncionamiento.Click += new System.EventHandler(this.TeclaConfSalidaFuncionamiento);
			// 
			// TeclaConfVerPAM
			// 
			this.TeclaConfVerPAM.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerPAM.Dato = "10";
			this.TeclaConfVerPAM.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerPAM.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPAM.DatoY = 55;
			this.TeclaConfVerPAM.ForeColor = System.Drawing.Color.Black;
			this.TeclaConfVerPAM.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerPAM.ImageBack0")));
			this.TeclaConfVerPAM.Location = new System.Drawing.Point(402, 126);
			this.TeclaConfVerPAM.MargenDatoUnit = 10;
			this.TeclaConfVerPAM.ModeEdit = false;
			this.TeclaConfVerPAM.Name = "TeclaConfVerPAM";
			this.TeclaConfVerPAM.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerPAM.TabIndex = 140;
			this.TeclaConfVerPAM.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerPAM.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPAM.Title0Num = -1;
			this.TeclaConfVerPAM.Title0Text = "Modo de";
			this.TeclaConfVerPAM.Title0Y = 5;
			this.TeclaConfVerPAM.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerPAM.Title1Enabled = true;
			this.TeclaConfVerPAM.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPAM.Title1Num = 238;
			this.TeclaConfVerPAM.Title1Text = "Pulverización";
			this.TeclaConfVerPAM.Title1Y = 25;
			this.TeclaConfVerPAM.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerPAM.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerPAM.UnitNum = -1;
			this.TeclaConfVerPAM.UnitText = "";
			this.TeclaConfVerPAM.UnitY = 72;
			this.TeclaConfVerPAM.Click += new System.EventHandler(this.TeclaConfOperaEnergPond);
			// 
			// TeclaConfVerControlPorTiempo
			// 
			this.TeclaConfVerControlPorTiempo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaConfVerControlPorTiempo.Dato = "10";
			this.TeclaConfVerControlPorTiempo.DatoColor = System.Drawing.Color.Black;
			this.TeclaConfVerControlPorTiempo.DatoFont = new System.Drawing.Font("Nina", 28F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerControlPorTiempo.DatoY = 55;
			this.TeclaConfVerControlPorTiempo.ForeColor = System.Drawing.Color.Black;
			this.TeclaConfVerControlPorTiempo.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaConfVerControlPorTiempo.ImageBack0")));
			this.TeclaConfVerControlPorTiempo.Location = new System.Drawing.Point(206, 126);
			this.TeclaConfVerControlPorTiempo.MargenDatoUnit = 10;
			this.TeclaConfVerControlPorTiempo.ModeEdit = false;
			this.TeclaConfVerControlPorTiempo.Name = "TeclaConfVerControlPorTiempo";
			this.TeclaConfVerControlPorTiempo.Size = new System.Drawing.Size(190, 116);
			this.TeclaConfVerControlPorTiempo.TabIndex = 139;
			this.TeclaConfVerControlPorTiempo.Title0Color = System.Drawing.Color.White;
			this.TeclaConfVerControlPorTiempo.Title0Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerControlPorTiempo.Title0Num = -1;
			this.TeclaConfVerControlPorTiempo.Title0Text = "Control por";
			this.TeclaConfVerControlPorTiempo.Title0Y = 5;
			this.TeclaConfVerControlPorTiempo.Title1Color = System.Drawing.Color.White;
			this.TeclaConfVerControlPorTiempo.Title1Enabled = true;
			this.TeclaConfVerControlPorTiempo.Title1Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerControlPorTiempo.Title1Num = 238;
			this.TeclaConfVerControlPorTiempo.Title1Text = "Tiempo";
			this.TeclaConfVerControlPorTiempo.Title1Y = 25;
			this.TeclaConfVerControlPorTiempo.UnitColor = System.Drawing.Color.Black;
			this.TeclaConfVerControlPorTiempo.UnitFont = new System.Drawing.Font("Nina", 14F, System.Drawing.FontStyle.Bold);
			this.TeclaConfVerControlPorTiempo.UnitNum = -1;
			this.TeclaConfVerControlPorTiempo.UnitText = "";
			this.TeclaConfVerControlPorTiempo.UnitY = 72;
			this.TeclaConfVerControlPorTiempo.Click += new System.EventHandler(this.TeclaConfOperaConTiempo);
			// 
			// TeclaFPLock
			// 
			this.TeclaFPLock.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaFPLock.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaFPLock.ImageBack0")));
			this.TeclaFPLock.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("TeclaFPLock.ImageBack1")));
			this.TeclaFPLock.Location = new System.Drawing.Point(440, 376);
			this.TeclaFPLock.Name = "TeclaFPLock";
			this.TeclaFPLock.Size = new System.Drawing.Size(70, 70);
			this.TeclaFPLock.TabIndex = 122;
			this.TeclaFPLock.Click += new System.EventHandler(this.TeclaFlechaDer);
			// 
			// TeclaFPCorte
			// 
			this.TeclaFPCorte.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaFPCorte.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaFPCorte.ImageBack0")));
			this.TeclaFPCorte.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("TeclaFPCorte.ImageBack1")));
			this.TeclaFPCorte.Location = new System.Drawing.Point(364, 376);
			this.TeclaFPCorte.Name = "TeclaFPCorte";
			this.TeclaFPCorte.Size = new System.Drawing.Size(70, 70);
			this.TeclaFPCorte.TabIndex = 121;
			this.TeclaFPCorte.Click += new System.EventHandler(this.TeclaFlechaIzq);
			// 
			// TeclaFPBaseRight
			// 
			this.TeclaFPBaseRight.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.TeclaFPBaseRight.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("TeclaFPBaseRight.ImageBack0")));
			this.TeclaFPBaseRight.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("TeclaFPBaseRight.ImageBack1")));
			this.TeclaFPBaseRight.Location = new System.Drawing.Point(288, 376);
			this.TeclaFPBaseRight.Name = "TeclaFPBaseRight";
			this.TeclaFPBaseRight.Size = new System.Drawing.Size(70, 70);
			this.TeclaFPBaseRight.TabIndex = 120;
			this.TeclaFPBaseRight.Click += new System.EventHandler(this.TeclaFlechaCent);
			// 
			// SectConfModule
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(798, 455);
			this.ControlBox = false;
			this.Controls.Add(this.TeclaFPLock);
			this.Controls.Add(this.TeclaFPCorte);
			this.Controls.Add(this.TeclaFPBaseRight);
			this.Controls.Add(this.FPDisable0);
			this.Controls.Add(this.PanelConf02);
			this.Controls.Add(this.PanelConf01);
			this.Controls.Add(this.PanelConf03);
			this.Name = "SectConfModule";
			this.Text = "Configuracion Modulo";
			this.PanelConf01.ResumeLayout(false);
			this.PanelConf02.ResumeLayout(false);
			this.PanelConf03.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Returns the stored settings as raw bytes in the layout of ModuleVersionDetect, for
		/// SyncDeviceToModuleEE. Version100 and Version260 build a fresh object from the registry,
		/// and Version400 and Version600 reload RegFram from the registry. Either way, edits not
		/// yet saved are not included, so callers run RegFram.SaveToRegistry first. Any other
		/// version returns a one-byte zero array.
		/// </summary>
		public byte[] GetArrayOfStruct()
		{
			int iTam;
			IntPtr pInt;
			byte[] InfoOut;

			_BackInfoSect.BackInfoSect.FirmwareModulePulve idConf = ModuleVersionDetect;
			byte[] byTemporal = new byte[1];

			// Only the four listed families produce an image. The case picks both the source
			// object and its marshalled size, so the array length differs from one family to
			// another.
			switch (idConf)
			{
				case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version100:
					// No key on this form writes this object. Its contents come only from its own
					// GetInfoFromRegistry call.
					_BackInfoSectSyncro100Fi.BackInfoSectSyncro100Fi Syncro100Fi = new _BackInfoSectSyncro100Fi.BackInfoSectSyncro100Fi();
					Syncro100Fi.GetInfoFromRegistry();

					// Marshal.SizeOf gives the unmanaged size, so the array matches the structure
					// image byte for byte. The global buffer is freed in finally even if
					// StructureToPtr throws.
					iTam = Marshal.SizeOf(Syncro100Fi);
					byTemporal = new byte[iTam];
					pInt = Marshal.AllocHGlobal(iTam);

					try
					{
						// fDeleteOld is false because the freshly allocated buffer holds no
						// earlier structure to release.
						Marshal.StructureToPtr(Syncro100Fi, pInt, false);	//	throws an exception if the layout is not sequential or explicit
						Marshal.Copy(pInt, byTemporal, 0, iTam);
						InfoOut = byTemporal;
					}
					finally
					{
						Marshal.FreeHGlobal(pInt);
					}
					break;
				// Same marshalling steps as Version100, using the Version260 type and its own
				// size.
				case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version260:
					_BackInfoSectSyncro260Fi.BackInfoSectSyncro260Fi Syncro260Fi = new _BackInfoSectSyncro260Fi.BackInfoSectSyncro260Fi();
					Syncro260Fi.GetInfoFromRegistry();

					iTam = Marshal.SizeOf(Syncro260Fi);
					byTemporal = new byte[iTam];
					pInt = Marshal.AllocHGlobal(iTam);

					try
					{
						Marshal.StructureToPtr(Syncro260Fi, pInt, false);	//	throws an exception if the layout is not sequential or explicit
						Marshal.Copy(pInt, byTemporal, 0, iTam);
						InfoOut = byTemporal;
					}
					finally
					{
						Marshal.FreeHGlobal(pInt);
					}
					break;
				// Version400 and Version600 share the RegFram layout. The reload replaces any
				// in-memory edit with the registry value.
				case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version400:
				case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version600:
					RegFram.GetInfoFromRegistry();

					// Here the size is taken from RegFram itself, the same object the keys edit.
					iTam = Marshal.SizeOf(RegFram);
					byTemporal = new byte[iTam];
					pInt = Marshal.AllocHGlobal(iTam);

					try
					{
						Marshal.StructureToPtr(RegFram, pInt, false);	//	throws an exception if the layout is not sequential or explicit
						Marshal.Copy(pInt, byTemporal, 0, iTam);
						InfoOut = byTemporal;
					}
					finally
					{
						Marshal.FreeHGlobal(pInt);
					}
					break;
				default:
					// This path returns before any registry read or unmanaged allocation.
					return byTemporal;
			}
			// InfoOut is assigned on every path that reaches this return.
			return InfoOut;
		}

		/// <summary>
		/// Hides or shows every direct child of the form (the three panels and four keys) and
		/// switches the background. It is used around the module-mode and inversion dialogs.
		/// </summary>
		void ActivarNormalForm(bool ActOn)
		{
			// Only direct children are touched. Keys inside a panel vanish along with their panel,
			// and their own Visible flag does not change.
			foreach (Control i in this.Controls)
			{
				i.Visible = ActOn;
			}
			// The background is black while a dialog is up and navy, the designer color, once the
			// controls are shown again.
			if (ActOn)
			{
				this.BackColor = Color.Navy;
			}
			else
			{
				this.BackColor = Color.Black;
			}
		}

		/// <summary>
		/// Asks the module for its firmware code over the configured port. If the exchange fails,
		/// the user picks the version in SelectVersionModule instead.
		/// </summary>
		private _BackInfoSect.BackInfoSect.FirmwareModulePulve SelectNumModuleVersion()
		{
			// Both branches below overwrite this starting value, so it never reaches the caller
			// unchanged.
			_BackInfoSect.BackInfoSect.FirmwareModulePulve Resu = _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version100;

			// The port number, speed and language come from the static BackInfoSect settings.
			_GetVersionModuleGeneral.GetVersionModuleGeneral GV = new _GetVersionModuleGeneral.GetVersionModuleGeneral(_BackInfoSect.BackInfoSect.PortModuleNumber, _BackInfoSect.BackInfoSect.PortModuleSpeed, _BackInfoSect.BackInfoSect.Idioma, false,
				_GetVersionModuleGeneral.GetVersionModuleGeneral.TypeModule.Pulverizacion);
			// ShowDialog blocks until the version dialog closes. Its outcome is read only after
			// that.
			GV.ShowDialog();

			// FailComm is read from a static result on GetVersionModuleGeneral, not from the GV
			// instance.
			if (_GetVersionModuleGeneral.GetVersionModuleGeneral.Resu.FailComm )
			{
				// The version dialog is closed before the manual selector opens, so only one
				// dialog is on screen at a time.
				GV.Close();
				_SelectVersionModule.SelectVersionModule Sv = new _SelectVersionModule.SelectVersionModule();
				Sv.ShowDialog();

				// The cast maps Sv.Resu to FirmwareModulePulve by numeric value, so the selector's
				// results must follow the enum's numbering.
				Resu = (_BackInfoSect.BackInfoSect.FirmwareModulePulve)Sv.Resu;
				Sv.Close();
			}
			else
			{
				// Codes map by range: below 260 to Version100, 260 to 399 to Version260, 400 to
				// 599 to Version400, and 600 or more to Version600. For example, code 455 gives
				// Version400.
				UInt16 wFirmware = (UInt16)GV.ResuVersion.Code;

				// A boundary value falls into the higher family. 260 gives Version260, 400 gives
				// Version400 and 600 gives Version600, while 599 still gives Version400.
				if (wFirmware < 260)
				{
					Resu = _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version100;
				}
				else
				if (wFirmware >= 260 && wFirmware < 400)
				{
					Resu = _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version260;
				}
				else
				if (wFirmware >= 400 && wFirmware < 600)
				{
					Resu = _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version400;
				}
				else
				{
					Resu = _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version600;
				}
				// The dialog is closed only after ResuVersion has been read.
				GV.Close();
			}

			return Resu;
		}

		/// <summary>
		/// TeclaFPLock selects page 2 (PanelConf03). TeclaFPCorte selects page 1 and
		/// TeclaFPBaseRight selects page 0.
		/// </summary>
		void TeclaFlechaDer(Object Sender, EventArgs e)
		{
			// NumPagina is static, so this choice also sets the page that a later instance opens
			// on.
			NumPagina = 2;
			SelectActiveClass();
		}

		/// <summary>
		/// Page 1, PanelConf02.
		/// </summary>
		void TeclaFlechaIzq(Object Sender, EventArgs e)
		{
			NumPagina = 1;
			SelectActiveClass();
		}

		/// <summary>
		/// Page 0, PanelConf01.
		/// </summary>
		void TeclaFlechaCent(object sender, System.EventArgs e)
		{
			NumPagina = 0;
			SelectActiveClass();
		}

		/// <summary>
		/// Resets all three page keys to their blue image, then brings the chosen panel to the
		/// front and marks its key active. The panels all sit at (0,0) with the same size, so
		/// z-order alone decides which one is seen.
		/// </summary>
		void SelectActiveClass()
		{
			// Each key has its own image pair: TeclaFPBaseRight the Left pair, TeclaFPCorte the
			// Right pair and TeclaFPLock the Center pair. After the switch, only one of them shows
			// its Active image.
			TeclaFPBaseRight.ImageBack0 = Resources.ModBriLeftBlue;
			TeclaFPCorte.ImageBack0 = Resources.ModBriRightBlue;
			TeclaFPLock.ImageBack0 = Resources.ModBriCenterBlue;

			// In this form NumPagina only takes the values 0, 1 or 2. Any other value would leave
			// all three keys blue and the front panel unchanged.
			switch (NumPagina)
			{
				case 0:
					PanelConf01.BringToFront();
					// The title shows the user which of the three pages is active.
					this.Text = "Configuracion Modulo 1/3";
					TeclaFPBaseRight.ImageBack0 = Resources.ModBriLeftActive;
					break;
				case 1:
					PanelConf02.BringToFront();
					this.Text = "Configuracion Modulo 2/3";
					TeclaFPCorte.ImageBack0 = Resources.ModBriRightActive;
					break;
				case 2:
					PanelConf03.BringToFront();
					this.Text = "Configuracion Modulo 3/3";
					TeclaFPLock.ImageBack0 = Resources.ModBriCenterActive;
					break;
			}


		}

		/// <summary>
		/// Numeric keys share one pattern. EditNumber returns true when a value is accepted, the
		/// text is converted and scaled into RegFram, and a failed conversion shows an error
		/// through MP and leaves RegFram unchanged. Here tenths are kept: 2.5 is stored as 25, and
		/// MuetraInfo divides by 10 to show 2.5.
		/// </summary>
		void TeclaConfModoControl(Object Sender, EventArgs e)
		{
			// Convert.ToSingle parses with the current culture, so the decimal separator accepted
			// by this key and the other decimal keys follows the system settings.
			if (TeclaConfVerModoControl.EditNumber("Nuevo valor", TeclaConfVerModoControl.Dato))
			{
				try
				{
					// The cast drops any fraction left after scaling, so 2.57 becomes 25.7 and is
					// stored as 25.
					RegFram.iChangeModeSpeed = (UInt16)(Convert.ToSingle(TeclaConfVerModoControl.Dato) * 10);
				}
				catch
				{
					// After the message, the key still shows the text that failed to convert,
					// while RegFram keeps its old value. The two agree again only when MuetraInfo
					// next runs.
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}

		/// <summary>
		/// FlowResolution is shown and edited without scaling, so the key text and the stored
		/// number match.
		/// </summary>
		void TeclaConfAmortiguador(Object Sender, EventArgs e)
		{
			if (TeclaConfVerAmortiguador.EditNumber("Nuevo valor", TeclaConfVerAmortiguador.Dato))
			{
				try
				{
					// Stored unscaled; text with decimals or above 65535 makes Convert.ToUInt16
					// throw and reaches the catch.
					RegFram.FlowResolution = Convert.ToUInt16(TeclaConfVerAmortiguador.Dato);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}

		void TeclaConfCoefIntegra(Object Sender, EventArgs e)
		{
			if (TeclaConfVerCoefParteIntegr.EditNumber("Nuevo valor", TeclaConfVerCoefParteIntegr.Dato))
			{
				try
				{
					// Convert.ToByte limits this field to 0 to 255. For example, 256 throws
					// OverflowException, which the catch handles.
					RegFram.FlowPulsesInterLow = Convert.ToByte(TeclaConfVerCoefParteIntegr.Dato);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}

		/// <summary>
		/// FlowPulsesInterHight is an unscaled byte like FlowPulsesInterLow, limited to 0 to 255.
		/// </summary>
		void TeclaConfVerPorcentajeVelMedia(Object Sender, EventArgs e)
		{
			if (TeclaConfVerVelParteMedia.EditNumber("Nuevo valor", TeclaConfVerVelParteMedia.Dato))
			{
				try
				{
					RegFram.FlowPulsesInterHight = Convert.ToByte(TeclaConfVerVelParteMedia.Dato);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}

		/// <summary>
		/// FlowAverage is also an unscaled byte. For example, 300 overflows Convert.ToByte and is
		/// rejected through the catch.
		/// </summary>
		void TeclaConfVerPorcentajeVelUmbral(Object Sender, EventArgs e)
		{
			if (TeclaConfVerVelParteBaja.EditNumber("Nuevo valor", TeclaConfVerVelParteBaja.Dato))
			{
				try
				{
					RegFram.FlowAverage = Convert.ToByte(TeclaConfVerVelParteBaja.Dato);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}

		/// <summary>
		/// Math.Round rounds halves to even by default. For example, 0.125 scales to 12.5 and is
		/// stored as 12, while 0.375 scales to 37.5 and is stored as 38.
		/// </summary>
		void TeclaConfCoefPropor(Object Sender, EventArgs e)
		{
			if (TeclaConfVerCoefPartePropor.EditNumber("Nuevo valor", TeclaConfVerCoefPartePropor.Dato))
			{
				try
				{
					// Hundredths are kept: 1.25 is stored as 125, and MuetraInfo shows it back as
					// 1.25.
					RegFram.PitKPropor = (UInt16)Math.Round(Convert.ToSingle(TeclaConfVerCoefPartePropor.Dato) * 100);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}

		void TeclaConfPWMMax(Object Sender, EventArgs e)
		{
			if (TeclaConfVerPWM.EditNumber("Nuevo valor", TeclaConfVerPWM.Dato))
			{
				try
				{
					// This key stores its value into PitKIntegral, on the same hundredths scale.
					RegFram.PitKIntegral = (UInt16)Math.Round(Convert.ToSingle(TeclaConfVerPWM.Dato) * 100);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}

		/// <summary>
		/// Copies every RegFram field to its key, applying the inverse of each editor's scale. Bit
		/// flags show Mensaje3 when set and Mensaje4 when clear. ModesJob bit 0 is not shown here;
		/// the inversion dialog edits it.
		/// </summary>
		void MuetraInfo()
		{
			// Unscaled fields are shown as plain integers. Scaled fields further down divide by
			// the factor their editor multiplied by.
			TeclaConfVerAmortiguador.Dato = RegFram.FlowResolution.ToString();
			TeclaConfVerCoefParteIntegr.Dato = RegFram.FlowPulsesInterLow.ToString();
			TeclaConfVerVelParteMedia.Dato = RegFram.FlowPulsesInterHight.ToString();
			TeclaConfVerVelParteBaja.Dato = RegFram.FlowAverage.ToString();
			TeclaConfVerRetardoCierreCompuerto.Dato = RegFram.PitTiempo.ToString();
			// AnchoLabor is kept in hundredths, so a stored 1250 displays as 12.50.
			TeclaConfVeranchoLabor.Dato = (RegFram.AnchoLabor / 100f).ToString("f2");
			TeclaConfVerCoefPartePropor.Dato = (RegFram.PitKPropor / 100f).ToString("f2");
			// PitKIntegral is shown on TeclaConfVerPWM, the same key whose handler TeclaConfPWMMax
			// writes it.
			TeclaConfVerPWM.Dato = (RegFram.PitKIntegral / 100f).ToString("f2");
			TeclaConfVerModoControl.Dato = (RegFram.iChangeModeSpeed / 10f).ToString("f1");
			TeclaConfVerError.Dato = RegFram.PitMaxError.ToString();
			TeclaConfVerUmbralIFlotante.Dato = RegFram.cPitUmbralIntegral.ToString();

			// Each of ModesJob bits 1 to 7 drives one key below. The toggle handlers flip the same
			// bit that each key reads here.
			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 1))
			{
				TeclaConfVerPorcenPorTramos.Dato = Mensaje3;
			}
			else
			{
				TeclaConfVerPorcenPorTramos.Dato = Mensaje4;
			}

			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 2))
			{
				TeclaConfVerComendFlotante.Dato = Mensaje3;
			}
			else
			{
				TeclaConfVerComendFlotante.Dato = Mensaje4;
			}

			// Bit 3 chooses between the fixed labels Pulverizador and Master rather than the
			// localized pair.
			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 3))
			{
				TeclaConfVerMemoriaMode.Dato = "Pulverizador";
			}
			else
			{
				TeclaConfVerMemoriaMode.Dato = "Master";
			}

			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 4))
			{
				TeclaConfVerEnBase.Dato = Mensaje3;
			}
			else
			{
				TeclaConfVerEnBase.Dato = Mensaje4;
			}

			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 5))
			{
				TeclaConfVerTransferencias.Dato = Mensaje3;
			}
			else
			{
				TeclaConfVerTransferencias.Dato = Mensaje4;
			}

			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 6))
			{
				TeclaConfVerPulveMarcheta.Dato = Mensaje3;
			}
			else
			{
				TeclaConfVerPulveMarcheta.Dato = Mensaje4;
			}

			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 7))
			{
				TeclaConfVerTipoPulve.Dato = Mensaje3;
			}
			else
			{
				TeclaConfVerTipoPulve.Dato = Mensaje4;
			}

			// ModesJobEx bits 0, 1 and 2 feed TeclaConfVerControlPorTiempo, TeclaConfVerPAM and
			// TeclaConfVerSalidaFuncionamiento.
			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJobEx, 0))
			{
				TeclaConfVerControlPorTiempo.Dato = Mensaje3;
			}
			else
			{
				TeclaConfVerControlPorTiempo.Dato = Mensaje4;
			}

			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJobEx, 1))
			{
				TeclaConfVerPAM.Dato = Mensaje3;
			}
			else
			{
				TeclaConfVerPAM.Dato = Mensaje4;
			}

			// cMasterAddrValvule is shown unscaled, matching the byte editor in
			// TeclaConfAddrModule.
			tAddrModule.Dato = RegFram.cMasterAddrValvule.ToString();

			// Version600 has no case here, so the key keeps its current visibility for that
			// version.
			switch (ModuleVersionDetect)
			{
				// Version100 hides the section-position key, and Version260 and Version400 show
				// it.
				case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version100:
					TeclaConfCortesPoscomp.Visible = false;
					break;
				case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version260:
					TeclaConfCortesPoscomp.Visible = true;
					break;
				case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version400:
					TeclaConfCortesPoscomp.Visible = true;
					break;
			}

			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJobEx, 2))
			{
				TeclaConfVerSalidaFuncionamiento.Dato = Mensaje3;
			}
			else
			{
				TeclaConfVerSalidaFuncionamiento.Dato = Mensaje4;
			}

			// MasterGateTimer is kept in tenths, so a stored 15 shows as 1.5.
			TeclaConfVerRuedaCalibracion.Dato = (RegFram.MasterGateTimer / 10f).ToString("f1");

			// A CorteGeneralModeWork1 value outside these three cases leaves the key's text
			// unchanged.
			switch (RegFram.CorteGeneralModeWork1)
			{
				case CorteGeneralModeWork.NoUse:
					TeclaConfVerManualAuto.Dato = Mensaje0;
					break;
				case CorteGeneralModeWork.WithPlay:
					TeclaConfVerManualAuto.Dato = Mensaje1;
					break;
				case CorteGeneralModeWork.WithPlayEnable:
					TeclaConfVerManualAuto.Dato = Mensaje2;
					break;
			}
			// TimeForFlowZero is kept in tenths, so a stored 20 shows as 2.0.
			TeclaConfVerUmbralDefecto.Dato = (RegFram.TimeForFlowZero / 10f).ToString("f1");
			float fResulta;

			// cTimeSectionToChange is stored in fortieths: a raw 20 shows as 20 * 0.1 / 4 = 0.5,
			// and TeclaConfCortesPosComp reverses this.
			fResulta = (float)(RegFram.cTimeSectionToChange * 0.1 / 4.0);
			TeclaConfVerCortesPosPorDefecto.Dato = fResulta.ToString("f1");

		}

		#region Operaciones del Modulo

		/// <summary>
		/// Hundredths with rounding, so 12.5 is stored as 1250. The UInt16 holds displayed widths
		/// up to 655.35.
		/// </summary>
		void TeclaConfAnchoLabor(Object Sender, EventArgs e)
		{
			if (TeclaConfVeranchoLabor.EditNumber("Nuevo valor", TeclaConfVeranchoLabor.Dato))
			{
				try
				{
					RegFram.AnchoLabor = (UInt16)Math.Round(Convert.ToSingle(TeclaConfVeranchoLabor.Dato) * 100);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}

		/// <summary>
		/// PitMaxError is an unscaled byte from 0 to 255.
		/// </summary>
		void TeclaConfControlPorError(Object Sender, EventArgs e)
		{
			if (TeclaConfVerError.EditNumber("Nuevo valor", TeclaConfVerError.Dato))
			{
				try
				{
					RegFram.PitMaxError = Convert.ToByte(TeclaConfVerError.Dato);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}

		/// <summary>
		/// Bound to MouseDown, not Click. Packs the 16 section positions for SectValvulesRef and
		/// copies its ResuSections back after the dialog closes, so ResuSections must hold at least
		/// 16 entries. It then saves RegFram at once, including any other pending edits.
		/// </summary>
		void TeclaConfPoscompChange(Object Sender, MouseEventArgs e)
		{
			// Index i of the array carries NewPositionSections i, both into the dialog and back
			// out of it.
			Byte[] DatosInit = new Byte[16];

			DatosInit[0] = RegFram.NewPositionSections0;
			DatosInit[1] = RegFram.NewPositionSections1;
			DatosInit[2] = RegFram.NewPositionSections2;
			DatosInit[3] = RegFram.NewPositionSections3;
			DatosInit[4] = RegFram.NewPositionSections4;
			DatosInit[5] = RegFram.NewPositionSections5;
			DatosInit[6] = RegFram.NewPositionSections6;
			DatosInit[7] = RegFram.NewPositionSections7;
			DatosInit[8] = RegFram.NewPositionSections8;
			DatosInit[9] = RegFram.NewPositionSections9;
			DatosInit[10] = RegFram.NewPositionSections10;
			DatosInit[11] = RegFram.NewPositionSections11;
			DatosInit[12] = RegFram.NewPositionSections12;
			DatosInit[13] = RegFram.NewPositionSections13;
			DatosInit[14] = RegFram.NewPositionSections14;
			DatosInit[15] = RegFram.NewPositionSections15;

			_SectValvulesRef.SectValvulesRef TipVal = new _SectValvulesRef.SectValvulesRef(DatosInit,
				_BackInfoSect.BackInfoSect.Idioma);
			TipVal.ShowDialog();

			// The results are copied back without checking how the dialog was closed, so whatever
			// ResuSections holds at this point replaces all 16 positions.
			RegFram.NewPositionSections0 = TipVal.ResuSections[0];
			RegFram.NewPositionSections1 = TipVal.ResuSections[1];
			RegFram.NewPositionSections2 = TipVal.ResuSections[2];
			RegFram.NewPositionSections3 = TipVal.ResuSections[3];
			RegFram.NewPositionSections4 = TipVal.ResuSections[4];
			RegFram.NewPositionSections5 = TipVal.ResuSections[5];
			RegFram.NewPositionSections6 = TipVal.ResuSections[6];
			RegFram.NewPositionSections7 = TipVal.ResuSections[7];
			RegFram.NewPositionSections8 = TipVal.ResuSections[8];
			RegFram.NewPositionSections9 = TipVal.ResuSections[9];
			RegFram.NewPositionSections10 = TipVal.ResuSections[10];
			RegFram.NewPositionSections11 = TipVal.ResuSections[11];
			RegFram.NewPositionSections12 = TipVal.ResuSections[12];
			RegFram.NewPositionSections13 = TipVal.ResuSections[13];
			RegFram.NewPositionSections14 = TipVal.ResuSections[14];
			RegFram.NewPositionSections15 = TipVal.ResuSections[15];
			// The dialog is closed only after all 16 results have been read.
			TipVal.Close();

			RegFram.SaveToRegistry();
		}

		void TeclaConfGateOffAutoTimer(Object Sender, EventArgs e)
		{
			if (TeclaConfVerRetardoCierreCompuerto.EditNumber("Nuevo valor", TeclaConfVerRetardoCierreCompuerto.Dato))
			{
				try
				{
					// PitTiempo is stored unscaled as a byte.
					RegFram.PitTiempo = Convert.ToByte(TeclaConfVerRetardoCierreCompuerto.Dato);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}
		
		void TeclaResolucion(Object Sender, EventArgs e)
		{
			// The byte cast truncates after scaling, so 1.57 gives 15.7 and is stored as 15.
			if (TeclaConfVerRuedaCalibracion.EditNumber("Nuevo valor", TeclaConfVerRuedaCalibracion.Dato))
			{
				try
				{
					// MasterGateTimer is kept in tenths, so 1.5 is stored as 15; the byte covers
					// displayed values from 0 to 25.5.
					RegFram.MasterGateTimer = (Byte)(Convert.ToSingle(TeclaConfVerRuedaCalibracion.Dato) * 10);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}

		}

		/// <summary>
		/// Runs with the form hidden. It saves RegFram so GetArrayOfStruct sees the current values,
		/// sends that image through SyncDeviceToModuleEE, then opens the regulator test.
		/// </summary>
		private void TeclaConfModuloMode(Object Sender, EventArgs e)
		{
			// The form stays hidden from here until the last line of this method, through the
			// version, sync and test dialogs.
			ActivarNormalForm(false);
			// The detected version replaces ModuleVersionDetect for the rest of the form's life,
			// so every later GetArrayOfStruct uses its layout.
			ModuleVersionDetect = this.SelectNumModuleVersion();

			RegFram.SaveToRegistry();
			// GetArrayOfStruct runs as a constructor argument after the save above. The image
			// therefore holds the saved values in the layout of the version just detected.
			_SyncDeviceToModuloEE.SyncDeviceToModuleEE SyncDev = new _SyncDeviceToModuloEE.SyncDeviceToModuleEE( 
				_BackInfoSect.BackInfoSect.PortModuleNumber, 
				_BackInfoSect.BackInfoSect.PortModuleSpeed,
				_BackInfoSect.BackInfoSect.Idioma, 
				GetArrayOfStruct());
			SyncDev.ShowDialog();
			// The dialog is closed after ShowDialog returns, and nothing is read back from it.
			SyncDev.Close();

			// The test dialog starts from the stored TestSpeed, TestLxHa, TestPower, section count
			// and last tab, and receives the detected firmware family.
			_SectTestRegulator.SectTestRegulator TP = new _SectTestRegulator.SectTestRegulator(_BackInfoSect.BackInfoSect.PortModuleNumber,
				_BackInfoSect.BackInfoSect.PortModuleSpeed,
				_BackInfoSect.BackInfoSect.Idioma,
				_BackInfoSect.BackInfoSect.TestSpeed,
				_BackInfoSect.BackInfoSect.TestLxHa,
				_BackInfoSect.BackInfoSect.TestPower,
				_BackInfoSect.BackInfoSect.SectionsCount,
				_BackInfoSect.BackInfoSect.MenuConfModuloTestSolapa,
                ModuleVersionDetect);
			TP.ShowDialog();

			// The speed, rate and power left in the test dialog are read from its static SendInfo.
			// Together with the selected tab, they are stored in BackInfoSect and saved as the
			// starting point for the next test.
			_BackInfoSect.BackInfoSect.TestSpeed = (UInt16)_SectTestRegulator.SectTestRegulator.SendInfo.Speed;
			_BackInfoSect.BackInfoSect.TestLxHa = (UInt16)_SectTestRegulator.SectTestRegulator.SendInfo.LxHa;
			_BackInfoSect.BackInfoSect.TestPower = (UInt16)_SectTestRegulator.SectTestRegulator.SendInfo.Power;
			// The tab index is read from the dialog before Close.
			_BackInfoSect.BackInfoSect.MenuConfModuloTestSolapa = TP.tabControl1.SelectedIndex;
			TP.Close();
			_BackInfoSect.BackInfoSect.SaveToRegistry();
			// RegFram is reloaded from the registry before it is saved again, so memory and
			// registry hold the same values when the form reappears.
			RegFram.GetInfoFromRegistry();
			RegFram.SaveToRegistry();

			// The controls and the navy background return only after every dialog in this action
			// has closed.
			ActivarNormalForm(true);
		}

		void TeclaConfModuloSalir(Object Sender, EventArgs e)
		{
			// The form has no control box. This key saves all pending RegFram edits before
			// closing.
			RegFram.SaveToRegistry();	//	El Form cierra tambien la configuracion.
			this.Close();
		}

		void TeclaConfModuloDefecto(Object Sender, EventArgs e)
		{
			// After the user confirms, factory values go to RegFram, the registry, the keys and
			// the module, in that order. The save must precede GetArrayOfStruct, which reads from
			// the registry.
			if (MP.MostrarSiNo(_BackInfoSect.BackInfoSect.Idioma, 50, 51))
			{
				// ValoresFabrica resets RegFram in memory. Nothing reaches the registry until the
				// next line.
				RegFram.ValoresFabrica();
				RegFram.SaveToRegistry();
				// Refreshes every key from the reset values.
				MuetraInfo();
				// For Version100 and Version260, the image comes from those types' own registry
				// loads rather than from the RegFram values reset here.
				_SyncDeviceToModuloEE.SyncDeviceToModuleEE SyncDev = new _SyncDeviceToModuloEE.SyncDeviceToModuleEE( 
					_BackInfoSect.BackInfoSect.PortModuleNumber, 
					_BackInfoSect.BackInfoSect.PortModuleSpeed,
					_BackInfoSect.BackInfoSect.Idioma, 
					GetArrayOfStruct());
				SyncDev.ShowDialog();
				SyncDev.Close();
			}
		}

		/// <summary>
		/// The byte cast truncates after scaling, so 2.05 gives 20.5 and is stored as 20.
		/// </summary>
		void TeclaConfControlPorEstrangulamiento(Object Sender, EventArgs e)
		{
			if (TeclaConfVerUmbralDefecto.EditNumber("Nuevo valor", TeclaConfVerUmbralDefecto.Dato))
			{
				try
				{
					// TimeForFlowZero is kept in tenths, so 2.0 is stored as 20.
					RegFram.TimeForFlowZero = (byte)(Convert.ToSingle(TeclaConfVerUmbralDefecto.Dato) * 10);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}

		/// <summary>
		/// The form is hidden while the inversion dialog is open and shown again at the end.
		/// </summary>
		void TeclaConfInvertirSections(Object Sender, EventArgs e)	//	TeclaConfVerInvertirSections
		{
			ActivarNormalForm(false);

			// The current inversion word and ModesJob bit 0 seed the dialog. Its results go back
			// into InvertSect and bit 0, and stay in RegFram until a later save.
			_SelectInvertionSect.SelectInvertionSect SIS = new _SelectInvertionSect.SelectInvertionSect(_BackInfoSect.BackInfoSect.Idioma,
				RegFram.InvertSect, _FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 0));

			SIS.ShowDialog();
			// ResuInvertSections is narrowed to 16 bits before it is stored in InvertSect.
			RegFram.InvertSect = (UInt16)SIS.ResuInvertSections;
			// Bit 0 is set to the dialog's regulator flag whatever its previous state, unlike the
			// toggle keys, which flip their bit.
			if (SIS.ResuInvertRegulator)
			{
				_FuncionesRS232.CFuncionesRS232.BitSet(ref RegFram.ModesJob, 0);
			}
			else
			{
				_FuncionesRS232.CFuncionesRS232.BitClear(ref RegFram.ModesJob, 0);
			}
			SIS.Close();
			ActivarNormalForm(true);
		}

		/// <summary>
		/// cPitUmbralIntegral is an unscaled byte from 0 to 255.
		/// </summary>
		void TeclaConfUmbralFlotante(Object Sender, EventArgs e)
		{
			if (TeclaConfVerUmbralIFlotante.EditNumber("Nuevo valor", TeclaConfVerUmbralIFlotante.Dato))
			{
				try
				{
					RegFram.cPitUmbralIntegral = Convert.ToByte(TeclaConfVerUmbralIFlotante.Dato);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}

		/// <summary>
		/// Toggle keys flip one bit and relabel at once; the change stays in RegFram until a later
		/// save. This key uses ModesJob bit 1, and the following keys use bits 2, 3, 4, 6, 7 and 5
		/// in turn.
		/// </summary>
		void TeclaConfPorcenPorTramos(Object Sender, EventArgs e)
		{
			// The label set here is the same one MuetraInfo picks for the new bit state, so the
			// key and RegFram stay in step without a full refresh.
			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 1))
			{
				_FuncionesRS232.CFuncionesRS232.BitClear(ref RegFram.ModesJob, 1);
				TeclaConfVerPorcenPorTramos.Dato = Mensaje4;
			}
			else
			{
				_FuncionesRS232.CFuncionesRS232.BitSet(ref RegFram.ModesJob, 1);
				TeclaConfVerPorcenPorTramos.Dato = Mensaje3;
			}
		}

		/// <summary>
		/// ModesJob bit 2, shown on TeclaConfVerComendFlotante.
		/// </summary>
		void TeclaConfComendFlotante(Object Sender, EventArgs e)
		{
			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 2))
			{
				_FuncionesRS232.CFuncionesRS232.BitClear(ref RegFram.ModesJob, 2);
				TeclaConfVerComendFlotante.Dato = Mensaje4;
			}
			else
			{
				_FuncionesRS232.CFuncionesRS232.BitSet(ref RegFram.ModesJob, 2);
				TeclaConfVerComendFlotante.Dato = Mensaje3;
			}
		}

		void TeclaConfMemoriaMode(Object Sender, EventArgs e)
		{
			// Unlike the other toggles, this one shows the fixed labels Pulverizador and Master.
			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 3))
			{
				_FuncionesRS232.CFuncionesRS232.BitClear(ref RegFram.ModesJob, 3);	//	Master
				TeclaConfVerMemoriaMode.Dato = "Master";
			}
			else
			{
				_FuncionesRS232.CFuncionesRS232.BitSet(ref RegFram.ModesJob, 3);	//	Pulverizador
				TeclaConfVerMemoriaMode.Dato = "Pulverizador";
			}
		}

		/// <summary>
		/// ModesJob bit 4, shown on TeclaConfVerEnBase.
		/// </summary>
		void TeclaConfEnBase(Object Sender, EventArgs e)
		{
			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 4))
			{
				_FuncionesRS232.CFuncionesRS232.BitClear(ref RegFram.ModesJob, 4);
				TeclaConfVerEnBase.Dato = Mensaje4;
			}
			else
			{
				_FuncionesRS232.CFuncionesRS232.BitSet(ref RegFram.ModesJob, 4);
				TeclaConfVerEnBase.Dato = Mensaje3;
			}
		}

		/// <summary>
		/// ModesJob bit 6, shown on TeclaConfVerPulveMarcheta.
		/// </summary>
		void TeclaConfMoverSec(Object Sender, EventArgs e)
		{
			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 6))
			{
				_FuncionesRS232.CFuncionesRS232.BitClear(ref RegFram.ModesJob, 6);
				TeclaConfVerPulveMarcheta.Dato = Mensaje4;
			}
			else
			{
				_FuncionesRS232.CFuncionesRS232.BitSet(ref RegFram.ModesJob, 6);
				TeclaConfVerPulveMarcheta.Dato = Mensaje3;
			}
		}

		/// <summary>
		/// ModesJob bit 7, shown on TeclaConfVerTipoPulve.
		/// </summary>
		void TeclaConfMoverTrans(Object Sender, EventArgs e)
		{
			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 7))
			{
				_FuncionesRS232.CFuncionesRS232.BitClear(ref RegFram.ModesJob, 7);
				TeclaConfVerTipoPulve.Dato = Mensaje4;
			}
			else
			{
				_FuncionesRS232.CFuncionesRS232.BitSet(ref RegFram.ModesJob, 7);
				TeclaConfVerTipoPulve.Dato = Mensaje3;
			}
		}

		/// <summary>
		/// ModesJob bit 5, shown on TeclaConfVerTransferencias.
		/// </summary>
		void TeclaConfTransferencias(Object Sender, EventArgs e)
		{
			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJob, 5))
			{
				_FuncionesRS232.CFuncionesRS232.BitClear(ref RegFram.ModesJob, 5);
				TeclaConfVerTransferencias.Dato = Mensaje4;
			}
			else
			{
				_FuncionesRS232.CFuncionesRS232.BitSet(ref RegFram.ModesJob, 5);
				TeclaConfVerTransferencias.Dato = Mensaje3;
			}
		}

		/// <summary>
		/// The ModesJobEx toggles use bit 0 for this key, bit 1 for TeclaConfVerPAM and bit 2 for
		/// TeclaConfVerSalidaFuncionamiento.
		/// </summary>
		void TeclaConfOperaConTiempo(Object Sender, EventArgs e)
		{
			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJobEx, 0))
			{
				_FuncionesRS232.CFuncionesRS232.BitClear(ref RegFram.ModesJobEx, 0);
				TeclaConfVerControlPorTiempo.Dato = Mensaje4;
			}
			else
			{
				_FuncionesRS232.CFuncionesRS232.BitSet(ref RegFram.ModesJobEx, 0);
				TeclaConfVerControlPorTiempo.Dato = Mensaje3;
			}
		}

		/// <summary>
		/// ModesJobEx bit 1, shown on TeclaConfVerPAM.
		/// </summary>
		void TeclaConfOperaEnergPond(Object Sender, EventArgs e)
		{
			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJobEx, 1))
			{
				_FuncionesRS232.CFuncionesRS232.BitClear(ref RegFram.ModesJobEx, 1);
				TeclaConfVerPAM.Dato = Mensaje4;
			}
			else
			{
				_FuncionesRS232.CFuncionesRS232.BitSet(ref RegFram.ModesJobEx, 1);
				TeclaConfVerPAM.Dato = Mensaje3;
			}
		}

		/// <summary>
		/// Bound to MouseDown; cMasterAddrValvule is stored as a byte from 0 to 255.
		/// </summary>
		void TeclaConfAddrModule(Object Sender, MouseEventArgs e)
		{
			// Same edit, convert and report pattern as the Click-bound numeric keys. Values above
			// 255 are rejected through the catch.
			if (tAddrModule.EditNumber("Nuevo valor", tAddrModule.Dato))
			{
				try
				{
					RegFram.cMasterAddrValvule= Convert.ToByte(tAddrModule.Dato);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}

		/// <summary>
		/// ModesJobEx bit 2, shown on TeclaConfVerSalidaFuncionamiento.
		/// </summary>
		private void TeclaConfSalidaFuncionamiento(Object Sender, EventArgs e)
		{
			if (_FuncionesRS232.CFuncionesRS232.IsBitSet(RegFram.ModesJobEx, 2))
			{
				_FuncionesRS232.CFuncionesRS232.BitClear(ref RegFram.ModesJobEx, 2);
				TeclaConfVerSalidaFuncionamiento.Dato = Mensaje4;
			}
			else
			{
				_FuncionesRS232.CFuncionesRS232.BitSet(ref RegFram.ModesJobEx, 2);
				TeclaConfVerSalidaFuncionamiento.Dato = Mensaje3;
			}
		}

		/// <summary>
		/// Cycles NoUse, then WithPlay, then WithPlayEnable, then back to NoUse.
		/// Any unknown value restarts at NoUse. Unlike most keys, it saves to the registry on
		/// every press.
		/// </summary>
		private void TeclaManualAuto(Object Sender, EventArgs e)
		{
			// Each press moves one step. For example, WithPlay becomes WithPlayEnable and the key
			// shows Mensaje2.
			switch (RegFram.CorteGeneralModeWork1)
			{
				case CorteGeneralModeWork.NoUse:
					RegFram.CorteGeneralModeWork1 = CorteGeneralModeWork.WithPlay;
					TeclaConfVerManualAuto.Dato = Mensaje1;
					break;
				case CorteGeneralModeWork.WithPlay:
					RegFram.CorteGeneralModeWork1 = CorteGeneralModeWork.WithPlayEnable;
					TeclaConfVerManualAuto.Dato = Mensaje2;
					break;
				case CorteGeneralModeWork.WithPlayEnable:
					RegFram.CorteGeneralModeWork1 = CorteGeneralModeWork.NoUse;
					TeclaConfVerManualAuto.Dato = Mensaje0;
					break;
				default:
					RegFram.CorteGeneralModeWork1 = CorteGeneralModeWork.NoUse;
					TeclaConfVerManualAuto.Dato = Mensaje0;
					break;
			}
			// This save runs after every branch, so the new mode and any other pending RegFram
			// edits reach the registry at once.
			RegFram.SaveToRegistry();
		}

		/// <summary>
		/// cTimeSectionToChange moves in steps of 0.025 (a raw 1 is 0.1 / 4), but MuetraInfo shows
		/// only one decimal. The byte tops out at a raw 255, which displays as 6.375.
		/// </summary>
		private void TeclaConfCortesPosComp(Object Sender, EventArgs e)
		{
			if (TeclaConfVerCortesPosPorDefecto.EditNumber("Nuevo valor", TeclaConfVerCortesPosPorDefecto.Dato))
			{
				try
				{
					float xx = Convert.ToSingle(TeclaConfVerCortesPosPorDefecto.Dato);

					// Inverse of the display in MuetraInfo: 0.5 gives 0.5 * 4 / 0.1 = 20.
					RegFram.cTimeSectionToChange = (byte)Math.Round(xx * 4f / 0.1);
				}
				catch
				{
					MP.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 75, 7);
				}
			}
		}

		#endregion
	}
}
