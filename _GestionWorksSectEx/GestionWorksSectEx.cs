/*
 * Lets the user browse, open, create, rename, clear, delete and export recorded field jobs on one
 * tab, and browse, import, measure and delete shapefile-based applications on the other. Each list
 * selection loads data through the static MapJob, CurvaClass, SeriInfo and ShpApp helpers and
 * draws it into bitmaps that back pictureBoxJob and pictureBoxApp. Most visible texts are read by
 * line number from a tab-separated language table. No method returns the user's choice. The open,
 * new, rename, clear and close handlers write the public ResuItemSelected* and ResuKeyGestion*
 * fields, and the new-job path hides every control and lets timerClose close the form. Three
 * timers handle deferred work: the first map draw, the USB screenshot, and the USB presence icon.
 */
using _BackInfoSect;
using _BackInfoShpApp;
using _Curvas;
using _KeyImg2Txt;
using _MapJob;
using _SelectFile;
using _SeriInfoSect;
using _ShpApp;
using _TeclaFP_B_V1;
using _TeclaFPSimple;
using CMensajesFP;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TypesPoint;

namespace _GestionWorksSectEx
{
    /// <summary>
    /// Trabajos, seleccion del trabajo
    /// </summary>
    public class GestionWorksSectEx : Form
    {
       
        #region Fields

        /// <summary>
        /// Contenedor de componentes iniciales.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Image list for listViewJob. The constructor adds a single image, so every job item uses
        /// ImageIndex 0.
        /// </summary>
        private ImageList imageListJob;

        /// <summary>
        /// Job list on the first tab. Each item text is the name of a .mbr file in the Obras
        /// subfolder, without its extension, and that name is the key the handlers use to build the
        /// path of every job file they load, export, rename or delete.
        /// </summary>
        public ListView listViewJob;

        private Panel panelCenterHorJob;

        /// <summary>
        /// Shows the worked hectares stored in SeriInfoJob, formatted with two decimals by
        /// InfoShowJob.
        /// </summary>
        private TeclaFPB txtHecmm;

        /// <summary>
        /// Shows the stored time as a whole part and minutes, built by InfoShowJob; 2.25 becomes
        /// "2:15".
        /// </summary>
        private TeclaFPB txtTime;

        /// <summary>
        /// Shows the stored maximum speed read from SeriInfoJob.
        /// </summary>
        private TeclaFPB txtSpeedMax;

        /// <summary>
        /// Shows stored hectares divided by stored time, forced to 0.00 when the division gives
        /// infinity or NaN.
        /// </summary>
        private TeclaFPB txtSpeedAvg;

        /// <summary>
        /// Uses MouseDown rather than Click to toggle panelEditJob, the delete menu that serves
        /// both tabs.
        /// </summary>
        private TeclaFPSimple txtCountShp;

        /// <summary>
        /// Clicking it hides all controls, stops both info timers and starts timerClose. The form
        /// then closes without touching any ResuKeyGestion field.
        /// </summary>
        private TeclaFPSimple txtDosisPromedio;

        /// <summary>
        /// Clicking it runs OnExportUsbAppClick, which does something only while the job tab is
        /// active.
        /// </summary>
        private TeclaFPSimple txtAreaHaTotal;

        /// <summary>
        /// Shows CurvaClass.Hectareas, the area loaded with the job's curves. That value is the
        /// denominator of both percentage displays.
        /// </summary>
        private TeclaFPB txtAreaHa;

        /// <summary>
        /// Shows worked hectares as a percentage of the curve area, capped at 100.
        /// </summary>
        private TeclaFPB txtHecmmCounter;

        /// <summary>
        /// Shows how far that percentage exceeds 100, or 0 when it does not.
        /// </summary>
        private TeclaFPB txtArea;

        /// <summary>
        /// Shows the stored fertilizer amount. Its unit text switches between tonnes and kilograms
        /// at the value 9.
        /// </summary>
        private TeclaFPB txtFertilizante;

        /// <summary>
        /// The four guide radio buttons sit in panelQueryCurv. The checked one decides the TypeGuie
        /// value written into the loaded job's header.
        /// </summary>
        private RadioButton rbGuiaSem1;

        private RadioButton rbGuiaSem2;

        /// <summary>
        /// Disabled by the designer and enabled only once InfoShowJob has loaded a job, so the
        /// guide type cannot be changed before a job is shown.
        /// </summary>
        private Panel panelQueryCurv;

        /// <summary>
        /// Its Click imports an application from the USB drive. timerLoadWorkInfo swaps its image
        /// each second to show whether the USB folder exists.
        /// </summary>
        private TeclaFPSimple txtExportUsb;

        private RadioButton rbGuiaSem3;

        private RadioButton rbGuiaSem4;

        /// <summary>
        /// Ticks every 1000 ms. Its first tick after Load draws the job map; later ticks write the
        /// USB screenshot while FlagExit is set.
        /// </summary>
        private Timer timerInfoNet;

        /// <summary>
        /// Click clears the selected job's map data and stored counters.
        /// </summary>
        private TeclaFPSimple btnCleanAppl;

        /// <summary>
        /// Click renames every file belonging to the selected job.
        /// </summary>
        private TeclaFPSimple btnRenameEdit;

        /// <summary>
        /// Holds the guide selector and the clear, rename and close buttons. It is hidden in
        /// full-screen map view.
        /// </summary>
        private Panel panelTOP;

        /// <summary>
        /// Holds the job statistics displays on the first tab.
        /// </summary>
        private Panel panelLOWER;

        /// <summary>
        /// Ticks 300 ms after being enabled and closes the form. It is started only after the
        /// controls have been hidden.
        /// </summary>
        private Timer timerClose;

        private TabControl tabControlJob;

        private TabPage tabPageJob;

        private TabPage tabPageShp;

        /// <summary>
        /// Its image is a bitmap that DrawMapJob replaces on every redraw. Clicking it toggles
        /// full-screen map view.
        /// </summary>
        private PictureBox pictureBoxJob;

        private TeclaFPB txtAreaHa2;

        /// <summary>
        /// Application list on the second tab. Item texts are .MapJobV1 file names in
        /// FolderDataApp, without the extension.
        /// </summary>
        public ListView listViewApp;

        /// <summary>
        /// ShpApp draws into its bitmap through GrfApp, and OnCalcDosisPromedio reads that bitmap
        /// back pixel by pixel to measure the application.
        /// </summary>
        private PictureBox pictureBoxApp;

        /// <summary>
        /// Shows the shape count of the loaded application map.
        /// </summary>
        private TeclaFPB txtApplOVerl2;

        /// <summary>
        /// Shows the average dose, either computed by OnCalcDosisPromedio or loaded with the saved
        /// application info.
        /// </summary>
        private TeclaFPB txtFertilizante2;

        /// <summary>
        /// Shows the total fertilizer of the application.
        /// </summary>
        private TeclaFPB txtAreaFali2;

        /// <summary>
        /// Ticks every 1000 ms from the constructor on. Its only work is updating the USB icon on
        /// txtExportUsb.
        /// </summary>
        private Timer timerLoadWorkInfo;

        /// <summary>
        /// Image list for listViewApp. The constructor adds a single image, used through index 0.
        /// </summary>
        private ImageList imageListShpApps;

        /// <summary>
        /// Shows the job name followed by the creation time of its .mbr file.
        /// </summary>
        private Label lblInfoJob;

        /// <summary>
        /// Shows the application name followed by the creation time of its .MapJobV1 file.
        /// </summary>
        private Label lblInfoApp;

        /// <summary>
        /// Click sets ResuKeyGestionJob back to Inerte and does nothing else.
        /// </summary>
        private TeclaFPSimple btnRead;

        /// <summary>
        /// Click sets ResuKeyGestionApp back to Inerte and does nothing else.
        /// </summary>
        private TeclaFPSimple btnClipboardApp;

        /// <summary>
        /// Click recomputes the area, fertilizer and average dose of the selected application from
        /// its drawn image.
        /// </summary>
        private TeclaFPSimple btnEdit;

        /// <summary>
        /// Holds the latitude and longitude labels that InfoShowApp fills.
        /// </summary>
        private Panel panelPosition;

        private Label label1;

        private Label label2;

        /// <summary>
        /// Click saves the settings, opens the configuration dialog, then reloads and reapplies all
        /// settings.
        /// </summary>
        private TeclaFPSimple btnEnterGuideEdit;

        private TeclaFPB btnTimeLoad;

        private TeclaFPB btnMeasuringDistancia;

        private TeclaFPB txtAppInfo;

        /// <summary>
        /// Click edits the dose column number stored in the selected application's .shp header.
        /// </summary>
        private TeclaFPSimple btnExportUsb;

        /// <summary>
        /// Hidden delete menu toggled by txtCountShp. Each of its two buttons acts on jobs or
        /// applications depending on the selected tab, then hides the menu again.
        /// </summary>
        private Panel panelEditJob;

        private TeclaFPSimple btnDeleteAll;

        private TeclaFPSimple btnDeleteEdit;

        /// <summary>
        /// Click opens the selected job or application, depending on the active tab.
        /// </summary>
        private KeyImg2Txt keyImg2Txt;

        /// <summary>
        /// Click starts a new job, but only while the job tab is active.
        /// </summary>
        private KeyImg2Txt keyImg2TxtUnload;

        /// <summary>
        /// Full path of the job folder under the executable folder, ending with a backslash. The
        /// .mbr and .mbr2 files live in its Obras subfolder; the other job files sit directly in
        /// it.
        /// </summary>
        private string FolderDataJob;

        /// <summary>
        /// Full path of the application "files" subfolder, where imported .MapJobV1, .dbf, .shp and
        /// .shx files are kept.
        /// </summary>
        private string FolderDataApp;

        /// <summary>
        /// Per-job record of worked hectares, speed, fertilizer and time. InfoShowJob reads it, and
        /// OnCleanJobClick zeroes and saves it.
        /// </summary>
        private SeriInfo SeriInfoJob;

        /// <summary>
        /// Guide type, mirrored from the checked radio button and from the loaded job header.
        /// </summary>
        private TypeCuves VarGuiaSem;

        /// <summary>
        /// Drawing surface over pictureBoxJob's current bitmap. DrawMapJob recreates it each time
        /// it creates a new bitmap.
        /// </summary>
        private Graphics GrfJob;

        /// <summary>
        /// Drawing surface over pictureBoxApp's bitmap. InitializeEquipment hands it to ShpApp, so
        /// ShpApp's drawing ends up in that picture box.
        /// </summary>
        private Graphics GrfApp;

        // Carpeta de aplicaciones
        private string FolderApp;

        // Carpeta del código
        private string Exepath;

        /// <summary>
        /// True while the job map fills the tab. Clicks on the form or the picture toggle it, and
        /// SaveFromJobToUsb sets it; an export only happens while it is true.
        /// </summary>
        private bool OnBtnFullScreen;

        private int CounterTimerLoadWorkInfo;

        /// <summary>
        /// Set by SaveFromJobToUsb when the next timerInfoNet tick should write a screenshot to the
        /// USB drive.
        /// </summary>
        private bool FlagExit;

        /// <summary>
        /// Name of the job chosen by open, new, rename or clear. TagLinksDG also appends it to the
        /// form title.
        /// </summary>
        public string ResuItemSelectedJob;

        /// <summary>
        /// Name of the application chosen by OpenApp.
        /// </summary>
        public string ResuItemSelectedApp;

        /// <summary>
        /// Name of the .shx range file chosen in OnSelectRange.
        /// </summary>
        public string ResuItemSelectedRange;

        /// <summary>
        /// State of the job choice. It stays Inerte until a job is opened, created or renamed, and
        /// it is public like the other result fields.
        /// </summary>
        public GestionMapStates ResuKeyGestionJob;

        public GestionMapStates ResuKeyGestionApp;

        public GestionMapStates ResuKeyGestionRange;

        /// <summary>
        /// Mensaje
        /// </summary>
        private CMensajesFP.Mensaje Mesg = new CMensajesFP.Mensaje();

        /// <summary>
        /// True until the first timerInfoNet tick, which uses it to draw the map exactly once and
        /// then stop the timer.
        /// </summary>
        private bool FlagTimerLoadWorkInfo = true;


        #endregion
        #region API macros y funciones
        /// <summary>
        /// Operación de bits
        /// </summary>
        private enum RasterOperation
        {
            //dest = source
            SRCCOPY = 0x00CC0020,
            //dest = source OR dest
            SRCPAINT = 0x00EE0086,
            //dest = source AND dest
            SRCAND = 0x008800C6,
            //dest = source XOR dest
            SRCINVERT = 0x00660046,
            //dest = source AND (NOT dest )
            SRCERASE = 0x00440328,
            //dest = (NOT source)
            NOTSRCCOPY = 0x00330008,
            //dest = (NOT src) AND (NOT dest)
            NOTSRCERASE = 0x001100A6,
            //dest = (source AND pattern)
            MERGECOPY = 0x00C000CA,
            //dest = (NOT source) OR dest
            MERGEPAINT = 0x00BB0226,
            //dest = pattern
            PATCOPY = 0x00F00021,
            //dest = DPSnoo
            PATPAINT = 0x00FB0A09,
            //dest = pattern XOR dest
            PATINVERT = 0x005A0049,
            //dest = (NOT dest)
            DSTINVERT = 0x00550009,
            //dest = BLACK
            BLACKNESS = 0x00000042,
            //dest = WHITE
            WHITENESS = 0x00FF0062
        }
        /// <summary>
        /// Copia la pantalla total
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern int BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, RasterOperation dwRop);
        /// <summary>
        /// Obtiene el contexto de dispositivo
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);
        /// <summary>
        /// Libera el contexto de dispositivo
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="FolderJob">Carpeta de trabajos</param>
        /// <param name="FolderApp">Carpeta de aplicaciones</param>
        /// <param name="FileIsOpen">Si hay un trabajo abierto</param>
        public GestionWorksSectEx(string FolderJob, string FolderApp, bool FileIsOpen)
        {
            // Kept for InitializeEquipment, which builds ShpApp.PathWorks from it.
            this.FolderApp = FolderApp;
            // Directory of the running assembly, taken from its CodeBase URI and converted to a
            // local path. The language table and all data folders are resolved against it.
            this.Exepath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);  // Carpeta del código
            // With executable folder \Program and FolderJob "Jobs" this gives "\Program\Jobs\".
            this.FolderDataJob = this.Exepath + @"\" + FolderJob + @"\";                                  // Nombre de la carpeta de datos
            this.FolderDataApp = this.Exepath + @"\" + FolderApp + @"\files\";
            // Created before any job is shown, because InfoShowJob and OnCleanJobClick both use
            // it.
            this.SeriInfoJob = new SeriInfo(this.FolderDataJob);
            // All three states start as Inerte, so TagLinksDG shows the inert texts until a choice
            // is made.
            this.ResuKeyGestionApp = GestionMapStates.Inerte;
            this.ResuKeyGestionJob = GestionMapStates.Inerte;
            this.ResuKeyGestionRange = GestionMapStates.Inerte;

            // The controls must exist before the image lists, picture bitmaps and texts below are
            // touched.
            this.InitializeComponent(); // Inicializar la interface

            // Registry settings must be loaded before InitializeEquipment and before any text
            // lookup, because every lookup uses BackInfoSect.Idioma.
            BackInfoSect.GetInfoFromRegistry();         // Información de registro de sectorización
            BackInfoShpApp.GetInfoFromRegistry();       // Información de registro de aplicación

            this.imageListJob.Images.Add(ImageResources.FolderClose);                              // Agregar imagen a la lista

            // Each picture box gets its own bitmap sized to the box and a Graphics over it,
            // cleared to white.
            this.pictureBoxJob.Image = new Bitmap(this.pictureBoxJob.Width, this.pictureBoxJob.Height);   // El UserControl de trabajo
            this.GrfJob = Graphics.FromImage(this.pictureBoxJob.Image);                               // Inicializar el objeto de dibujo
            this.GrfJob.Clear(Color.White);

            this.imageListShpApps.Images.Add(ImageResources.FolderOpen);                              // Agregar imagen a la lista
            this.pictureBoxApp.Image = new Bitmap(this.pictureBoxApp.Width, this.pictureBoxApp.Height);     // El UserControl de sectorización
            // GrfApp must exist before InitializeEquipment passes it to ShpApp a few lines below.
            this.GrfApp = Graphics.FromImage(this.pictureBoxApp.Image);                               // Inicializar el objeto de dibujo
            this.GrfApp.Clear(Color.White);

            // Each number passed to ReadInfoGestions is a zero-based line of the language table.
            this.keyImg2TxtUnload.Text0 = this.ReadInfoGestions(683, BackInfoSect.Idioma);
            this.keyImg2TxtUnload.Text1 = this.ReadInfoGestions(682, BackInfoSect.Idioma);

            this.keyImg2Txt.Text0 = this.ReadInfoGestions(474, BackInfoSect.Idioma);

            // Copies registry settings into the static MapJob, ShpApp and CurvaClass settings.
            // MapJob.SizeImage takes the small picture box size current at this point.
            this.InitializeEquipment();

            // The statistic displays get the language from the registry value, replacing the fixed
            // values set in InitializeComponent.
            this.txtAreaHa.UIdioma = BackInfoSect.Idioma;
            this.txtHecmmCounter.UIdioma = BackInfoSect.Idioma;
            this.txtArea.UIdioma = BackInfoSect.Idioma;
            this.txtFertilizante.UIdioma = BackInfoSect.Idioma;

            this.txtHecmm.UIdioma = BackInfoSect.Idioma;
            this.txtSpeedAvg.UIdioma = BackInfoSect.Idioma;
            this.txtSpeedMax.UIdioma = BackInfoSect.Idioma;
            this.txtTime.UIdioma = BackInfoSect.Idioma;
            this.txtAreaHa2.UIdioma = BackInfoSect.Idioma;
            this.txtAreaFali2.UIdioma = BackInfoSect.Idioma;
            this.txtFertilizante2.UIdioma = BackInfoSect.Idioma;
            this.txtApplOVerl2.UIdioma = BackInfoSect.Idioma;
            this.txtAppInfo.UIdioma = BackInfoSect.Idioma;
            this.btnTimeLoad.UIdioma = BackInfoSect.Idioma;
            this.btnMeasuringDistancia.UIdioma = BackInfoSect.Idioma;

            // Tab captions, the form title and the radio texts all come from the language table.
            this.tabControlJob.TabPages[0].Text = this.ReadInfoGestions(272, BackInfoSect.Idioma);
            this.tabControlJob.TabPages[1].Text = this.ReadInfoGestions(273, BackInfoSect.Idioma);

            this.Text = this.ReadInfoGestions(27, BackInfoSect.Idioma);            // Título del UserControl

            this.rbGuiaSem1.Text = this.ReadInfoGestions(281, BackInfoSect.Idioma);      // Guia de curvas
            this.rbGuiaSem2.Text = this.ReadInfoGestions(282, BackInfoSect.Idioma);
            this.rbGuiaSem3.Text = this.ReadInfoGestions(283, BackInfoSect.Idioma);
            this.rbGuiaSem4.Text = this.ReadInfoGestions(284, BackInfoSect.Idioma);

            // When a job is already open, its data and map are loaded now; otherwise only an empty
            // map is drawn.
            if (FileIsOpen)
            {
                this.InfoShowJob(BackInfoSect.FileToJob);                                 // Información del trabajo
            }
            else
            {
                this.DrawMapJob();                                                       // Dibujar el mapa del trabajo
            }

            // Starts the once-a-second USB check. The job list itself is filled later, in
            // OnLoadComponets.
            this.timerLoadWorkInfo.Enabled = true;                                       // Timer de estado del USB
        }

        /// <summary>
        /// Si el componente libera los recursos correctamente
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se consideran eliminados; en caso contrario false</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when managed resources are being released and it
            // exists.
            if (disposing && (components != null)) // Fue inicializado
            {
                components.Dispose();
            }

            // base.Dispose runs in both cases and releases the form and its child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Carga la interface del componente
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GestionWorksSectEx));
            this.listViewJob = new ListView();
            this.imageListJob = new ImageList();
            this.panelCenterHorJob = new Panel();
            this.txtExportUsb = new TeclaFPSimple();
            this.txtAreaHaTotal = new TeclaFPSimple();
            this.txtCountShp = new TeclaFPSimple();
            this.txtDosisPromedio = new TeclaFPSimple();
            this.txtSpeedAvg = new TeclaFPB();
            this.txtSpeedMax = new TeclaFPB();
            this.txtTime = new TeclaFPB();
            this.txtHecmm = new TeclaFPB();
            this.txtAreaHa = new TeclaFPB();
            this.txtHecmmCounter = new TeclaFPB();
            this.txtArea = new TeclaFPB();
            this.txtFertilizante = new TeclaFPB();
            this.rbGuiaSem1 = new RadioButton();
            this.rbGuiaSem2 = new RadioButton();
            this.panelQueryCurv = new Panel();
            this.rbGuiaSem4 = new RadioButton();
            this.rbGuiaSem3 = new RadioButton();
            this.timerInfoNet = new Timer();
            this.btnCleanAppl = new TeclaFPSimple();
            this.btnRenameEdit = new TeclaFPSimple();
            this.panelTOP = new Panel();
            this.btnRead = new TeclaFPSimple();
            this.panelLOWER = new Panel();
            this.timerClose = new Timer();
            this.tabControlJob = new TabControl();
            this.tabPageJob = new TabPage();
            this.lblInfoJob = new Label();
            this.pictureBoxJob = new PictureBox();
            this.tabPageShp = new TabPage();
            this.txtAppInfo = new TeclaFPB();
            this.btnMeasuringDistancia = new TeclaFPB();
            this.btnTimeLoad = new TeclaFPB();
            this.btnEnterGuideEdit = new TeclaFPSimple();
            this.panelPosition = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.btnExportUsb = new TeclaFPSimple();
            this.btnEdit = new TeclaFPSimple();
            this.btnClipboardApp = new TeclaFPSimple();
            this.lblInfoApp = new Label();
            this.txtAreaHa2 = new TeclaFPB();
            this.listViewApp = new ListView();
            this.imageListShpApps = new ImageList();
            this.pictureBoxApp = new PictureBox();
            this.txtApplOVerl2 = new TeclaFPB();
            this.txtFertilizante2 = new TeclaFPB();
            this.txtAreaFali2 = new TeclaFPB();
            this.timerLoadWorkInfo = new Timer();
            this.panelEditJob = new Panel();
            this.btnDeleteAll = new TeclaFPSimple();
            this.btnDeleteEdit = new TeclaFPSimple();
            this.keyImg2TxtUnload = new KeyImg2Txt();
            this.keyImg2Txt = new KeyImg2Txt();
            this.panelCenterHorJob.SuspendLayout();
            this.panelQueryCurv.SuspendLayout();
            this.panelTOP.SuspendLayout();
            this.panelLOWER.SuspendLayout();
            this.tabControlJob.SuspendLayout();
            this.tabPageJob.SuspendLayout();
            this.tabPageShp.SuspendLayout();
            this.panelPosition.SuspendLayout();
            this.panelEditJob.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewJob
            // 
            this.listViewJob.BackColor = Color.White;
            this.listViewJob.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular);
            this.listViewJob.LargeImageList = this.imageListJob;
            this.listViewJob.Location = new Point(1, 1);
            this.listViewJob.Name = "listViewJob";
            this.listViewJob.Size = new Size(306, 382);
            this.listViewJob.TabIndex = 0;
            this.listViewJob.SelectedIndexChanged += new EventHandler(this.OnSelectedIndexChanged);
            // 
            // imageListJob
            // 
            this.imageListJob.ImageSize = new Size(50, 50);
            // 
            // panelCenterHorJob
            // 
            this.panelCenterHorJob.BackColor = Color.White;
            this.panelCenterHorJob.Controls.Add(this.keyImg2Txt);
            this.panelCenterHorJob.Controls.Add(this.txtExportUsb);
            this.panelCenterHorJob.Controls.Add(this.keyImg2TxtUnload);
            this.panelCenterHorJob.Controls.Add(this.txtAreaHaTotal);
            this.panelCenterHorJob.Controls.Add(this.txtCountShp);
            this.panelCenterHorJob.Controls.Add(this.txtDosisPromedio);
            this.panelCenterHorJob.Location = new Point(721, 1);
            this.panelCenterHorJob.Name = "panelCenterHorJob";
            this.panelCenterHorJob.Size = new Size(76, 454);
            // 
            // txtExportUsb
            // 
            this.txtExportUsb.BackColor = Color.FromArgb(255, 255, 192);
            this.txtExportUsb.ImageBack0 = (Image)resources.GetObject("ButtonUpload0Bmp");
            this.txtExportUsb.ImageBack1 = (Image)resources.GetObject("ButtonUpload1Bmp");
            this.txtExportUsb.Location = new Point(3, 304);
            this.txtExportUsb.Name = "txtExportUsb";
            this.txtExportUsb.Size = new Size(70, 70);
            this.txtExportUsb.TabIndex = 7;
            this.txtExportUsb.Click += new EventHandler(this.OnImportShp);
            // 
            // txtAreaHaTotal
            // 
            this.txtAreaHaTotal.BackColor = Color.FromArgb(255, 255, 192);
            this.txtAreaHaTotal.ImageBack0 = (Image)resources.GetObject("ButtonHReal0Bmp");
            this.txtAreaHaTotal.ImageBack1 = (Image)resources.GetObject("ButtonHReal1Bmp");
            this.txtAreaHaTotal.Location = new Point(3, 229);
            this.txtAreaHaTotal.Name = "txtAreaHaTotal";
            this.txtAreaHaTotal.Size = new Size(70, 70);
            this.txtAreaHaTotal.TabIndex = 5;
            this.txtAreaHaTotal.Click += new EventHandler(this.OnExportUsbAppClick);
            // 
            // txtCountShp
            // 
            this.txtCountShp.BackColor = Color.FromArgb(255, 255, 192);
            this.txtCountShp.ImageBack0 = (Image)resources.GetObject("ButtonPoligons0Bmp");
            this.txtCountShp.ImageBack1 = (Image)resources.GetObject("ButtonPoligons1Bmp");
            this.txtCountShp.Location = new Point(3, 154);
            this.txtCountShp.Name = "txtCountShp";
            this.txtCountShp.Size = new Size(70, 70);
            this.txtCountShp.TabIndex = 3;
            this.txtCountShp.MouseDown += new MouseEventHandler(this.OnContextMenaMostrarShow);
            // 
            // txtDosisPromedio
            // 
            this.txtDosisPromedio.BackColor = Color.FromArgb(255, 255, 192);
            this.txtDosisPromedio.ImageBack0 = (Image)resources.GetObject("ButtonDosis0Bmp");
            this.txtDosisPromedio.ImageBack1 = (Image)resources.GetObject("ButtonDosis1Bmp");
            this.txtDosisPromedio.Location = new Point(3, 379);
            this.txtDosisPromedio.Name = "txtDosisPromedio";
            this.txtDosisPromedio.Size = new Size(70, 70);
            this.txtDosisPromedio.TabIndex = 4;
            this.txtDosisPromedio.Click += new EventHandler(this.OnContextMenaUpadeVar);
            // 
            // txtSpeedAvg
            // 
            this.txtSpeedAvg.BackColor = Color.White;
            this.txtSpeedAvg.Enabled = false;
            this.txtSpeedAvg.Location = new Point(3, 361);
            this.txtSpeedAvg.Name = "txtApplOVerl";
            this.txtSpeedAvg.Size = new Size(187, 48);
            this.txtSpeedAvg.TabIndex = 3;
            this.txtSpeedAvg.UDato = "0.00";
            this.txtSpeedAvg.UDatoColor = Color.Black;
            this.txtSpeedAvg.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.txtSpeedAvg.UIdioma = 1;
            this.txtSpeedAvg.UMargenDatoUnit = 10;
            this.txtSpeedAvg.URotuloColor = Color.FromArgb(128, 128, 255);
            this.txtSpeedAvg.URotuloHeight = 20;
            this.txtSpeedAvg.UTitleColor = Color.Black;
            this.txtSpeedAvg.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.txtSpeedAvg.UTitleNum = 125;
            this.txtSpeedAvg.UTitleText = "unit";
            this.txtSpeedAvg.UUnitColor = Color.Black;
            this.txtSpeedAvg.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.txtSpeedAvg.UUnitNum = 126;
            this.txtSpeedAvg.UUnitText = "unit";
            // 
            // txtSpeedMax
            // 
            this.txtSpeedMax.BackColor = Color.White;
            this.txtSpeedMax.Enabled = false;
            this.txtSpeedMax.Location = new Point(3, 310);
            this.txtSpeedMax.Name = "txtFertilizante";
            this.txtSpeedMax.Size = new Size(187, 48);
            this.txtSpeedMax.TabIndex = 3;
            this.txtSpeedMax.UDato = "0.00";
            this.txtSpeedMax.UDatoColor = Color.Black;
            this.txtSpeedMax.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.txtSpeedMax.UIdioma = 1;
            this.txtSpeedMax.UMargenDatoUnit = 10;
            this.txtSpeedMax.URotuloColor = Color.FromArgb(128, 128, 255);
            this.txtSpeedMax.URotuloHeight = 20;
            this.txtSpeedMax.UTitleColor = Color.Black;
            this.txtSpeedMax.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.txtSpeedMax.UTitleNum = 123;
            this.txtSpeedMax.UTitleText = "unit";
            this.txtSpeedMax.UUnitColor = Color.Black;
            this.txtSpeedMax.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.txtSpeedMax.UUnitNum = 124;
            this.txtSpeedMax.UUnitText = "unit";
            // 
            // txtTime
            // 
            this.txtTime.BackColor = Color.White;
            this.txtTime.Enabled = false;
            this.txtTime.Location = new Point(3, 259);
            this.txtTime.Name = "txtAreaFali";
            this.txtTime.Size = new Size(187, 48);
            this.txtTime.TabIndex = 3;
            this.txtTime.UDato = "0.00";
            this.txtTime.UDatoColor = Color.Black;
            this.txtTime.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.txtTime.UIdioma = 1;
            this.txtTime.UMargenDatoUnit = 10;
            this.txtTime.URotuloColor = Color.FromArgb(128, 128, 255);
            this.txtTime.URotuloHeight = 20;
            this.txtTime.UTitleColor = Color.Black;
            this.txtTime.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.txtTime.UTitleNum = 121;
            this.txtTime.UTitleText = "unit";
            this.txtTime.UUnitColor = Color.Black;
            this.txtTime.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.txtTime.UUnitNum = 122;
            this.txtTime.UUnitText = "unit";
            // 
            // txtHecmm
            // 
            this.txtHecmm.BackColor = Color.White;
            this.txtHecmm.Enabled = false;
            this.txtHecmm.Location = new Point(3, 208);
            this.txtHecmm.Name = "txtAreaZolapamiento";
            this.txtHecmm.Size = new Size(187, 48);
            this.txtHecmm.TabIndex = 3;
            this.txtHecmm.UDato = "0.00";
            this.txtHecmm.UDatoColor = Color.Black;
            this.txtHecmm.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.txtHecmm.UIdioma = 1;
            this.txtHecmm.UMargenDatoUnit = 10;
            this.txtHecmm.URotuloColor = Color.FromArgb(128, 128, 255);
            this.txtHecmm.URotuloHeight = 20;
            this.txtHecmm.UTitleColor = Color.Black;
            this.txtHecmm.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.txtHecmm.UTitleNum = 120;
            this.txtHecmm.UTitleText = "unit";
            this.txtHecmm.UUnitColor = Color.Black;
            this.txtHecmm.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.txtHecmm.UUnitNum = 115;
            this.txtHecmm.UUnitText = "unit";
            // 
            // txtAreaHa
            // 
            this.txtAreaHa.BackColor = Color.White;
            this.txtAreaHa.Enabled = false;
            this.txtAreaHa.Location = new Point(3, 4);
            this.txtAreaHa.Name = "txtAreaHa";
            this.txtAreaHa.Size = new Size(187, 48);
            this.txtAreaHa.TabIndex = 7;
            this.txtAreaHa.UDato = "0.00";
            this.txtAreaHa.UDatoColor = Color.Black;
            this.txtAreaHa.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.txtAreaHa.UIdioma = 1;
            this.txtAreaHa.UMargenDatoUnit = 10;
            this.txtAreaHa.URotuloColor = Color.FromArgb(128, 128, 255);
            this.txtAreaHa.URotuloHeight = 20;
            this.txtAreaHa.UTitleColor = Color.Black;
            this.txtAreaHa.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.txtAreaHa.UTitleNum = 114;
            this.txtAreaHa.UTitleText = "unit";
            this.txtAreaHa.UUnitColor = Color.Black;
            this.txtAreaHa.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.txtAreaHa.UUnitNum = 115;
            this.txtAreaHa.UUnitText = "unit";
            // 
            // txtHecmmCounter
            // 
            this.txtHecmmCounter.BackColor = Color.White;
            this.txtHecmmCounter.Enabled = false;
            this.txtHecmmCounter.Location = new Point(3, 55);
            this.txtHecmmCounter.Name = "txtHecmmCounter";
            this.txtHecmmCounter.Size = new Size(187, 48);
            this.txtHecmmCounter.TabIndex = 8;
            this.txtHecmmCounter.UDato = "0.000";
            this.txtHecmmCounter.UDatoColor = Color.Black;
            this.txtHecmmCounter.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.txtHecmmCounter.UIdioma = 1;
            this.txtHecmmCounter.UMargenDatoUnit = 10;
            this.txtHecmmCounter.URotuloColor = Color.FromArgb(128, 128, 255);
            this.txtHecmmCounter.URotuloHeight = 20;
            this.txtHecmmCounter.UTitleColor = Color.Black;
            this.txtHecmmCounter.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.txtHecmmCounter.UTitleNum = 116;
            this.txtHecmmCounter.UTitleText = "unit";
            this.txtHecmmCounter.UUnitColor = Color.Black;
            this.txtHecmmCounter.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.txtHecmmCounter.UUnitNum = -1;
            this.txtHecmmCounter.UUnitText = "%";
            // 
            // txtArea
            // 
            this.txtArea.BackColor = Color.White;
            this.txtArea.Enabled = false;
            this.txtArea.Location = new Point(3, 106);
            this.txtArea.Name = "txtArea";
            this.txtArea.Size = new Size(187, 48);
            this.txtArea.TabIndex = 9;
            this.txtArea.UDato = "0.00";
            this.txtArea.UDatoColor = Color.Black;
            this.txtArea.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.txtArea.UIdioma = 1;
            this.txtArea.UMargenDatoUnit = 10;
            this.txtArea.URotuloColor = Color.FromArgb(128, 128, 255);
            this.txtArea.URotuloHeight = 20;
            this.txtArea.UTitleColor = Color.Black;
            this.txtArea.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.txtArea.UTitleNum = 117;
            this.txtArea.UTitleText = "unit";
            this.txtArea.UUnitColor = Color.Black;
            this.txtArea.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.txtArea.UUnitNum = -1;
            this.txtArea.UUnitText = "%";
            // 
            // txtFertilizante
            // 
            this.txtFertilizante.BackColor = Color.White;
            this.txtFertilizante.Enabled = false;
            this.txtFertilizante.Location = new Point(3, 157);
            this.txtFertilizante.Name = "txtSpeedAvg";
            this.txtFertilizante.Size = new Size(187, 48);
            this.txtFertilizante.TabIndex = 10;
            this.txtFertilizante.UDato = "0.00";
            this.txtFertilizante.UDatoColor = Color.Black;
            this.txtFertilizante.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.txtFertilizante.UIdioma = 1;
            this.txtFertilizante.UMargenDatoUnit = 10;
            this.txtFertilizante.URotuloColor = Color.FromArgb(128, 128, 255);
            this.txtFertilizante.URotuloHeight = 20;
            this.txtFertilizante.UTitleColor = Color.Black;
            this.txtFertilizante.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.txtFertilizante.UTitleNum = 118;
            this.txtFertilizante.UTitleText = "unit";
            this.txtFertilizante.UUnitColor = Color.Black;
            this.txtFertilizante.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.txtFertilizante.UUnitNum = 119;
            this.txtFertilizante.UUnitText = "unit";
            // 
            // rbGuiaSem1
            // 
            this.rbGuiaSem1.BackColor = Color.White;
            this.rbGuiaSem1.Checked = true;
            this.rbGuiaSem1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.rbGuiaSem1.Location = new Point(3, 3);
            this.rbGuiaSem1.Name = "rbGuiaSem1";
            this.rbGuiaSem1.Size = new Size(185, 20);
            this.rbGuiaSem1.TabIndex = 11;
            this.rbGuiaSem1.Text = "Guia 1";
            this.rbGuiaSem1.CheckedChanged += new EventHandler(this.SemCheckedChanged);
            // 
            // rbGuiaSem2
            // 
            this.rbGuiaSem2.BackColor = Color.White;
            this.rbGuiaSem2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.rbGuiaSem2.Location = new Point(3, 31);
            this.rbGuiaSem2.Name = "rbGuiaSem2";
            this.rbGuiaSem2.Size = new Size(203, 20);
            this.rbGuiaSem2.TabIndex = 12;
            this.rbGuiaSem2.TabStop = false;
            this.rbGuiaSem2.Text = "Guia 2";
            this.rbGuiaSem2.CheckedChanged += new EventHandler(this.rbSem2CheckedChanged);
            // 
            // panelQueryCurv
            // 
            this.panelQueryCurv.BackColor = SystemColors.ActiveCaptionText;
            this.panelQueryCurv.Controls.Add(this.rbGuiaSem4);
            this.panelQueryCurv.Controls.Add(this.rbGuiaSem3);
            this.panelQueryCurv.Controls.Add(this.rbGuiaSem1);
            this.panelQueryCurv.Controls.Add(this.rbGuiaSem2);
            this.panelQueryCurv.Enabled = false;
            this.panelQueryCurv.Location = new Point(4, 3);
            this.panelQueryCurv.Name = "panelQueryCurv";
            this.panelQueryCurv.Size = new Size(210, 117);
            // 
            // rbGuiaSem4
            // 
            this.rbGuiaSem4.BackColor = Color.White;
            this.rbGuiaSem4.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.rbGuiaSem4.Location = new Point(3, 87);
            this.rbGuiaSem4.Name = "rbGuiaSem4";
            this.rbGuiaSem4.Size = new Size(203, 20);
            this.rbGuiaSem4.TabIndex = 14;
            this.rbGuiaSem4.TabStop = false;
            this.rbGuiaSem4.Text = "Guia 4";
            this.rbGuiaSem4.CheckedChanged += new EventHandler(this.rbSem4CheckedChanged);
            // 
            // rbGuiaSem3
            // 
            this.rbGuiaSem3.BackColor = Color.White;
            this.rbGuiaSem3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.rbGuiaSem3.Location = new Point(3, 61);
            this.rbGuiaSem3.Name = "rbGuiaSem3";
            this.rbGuiaSem3.Size = new Size(203, 20);
            this.rbGuiaSem3.TabIndex = 13;
            this.rbGuiaSem3.TabStop = false;
            this.rbGuiaSem3.Text = "Guia 3";
            this.rbGuiaSem3.CheckedChanged += new EventHandler(this.rbSem3CheckedChanged);
            // 
            // timerInfoNet
            // 
            this.timerInfoNet.Interval = 1000;
            this.timerInfoNet.Tick += new EventHandler(this.OnTimerInfoNet);
            // 
            // btnCleanAppl
            // 
            this.btnCleanAppl.BackColor = Color.FromArgb(255, 255, 192);
            this.btnCleanAppl.ImageBack0 = (Image)resources.GetObject("ButtonNoProcess0Bmp");
            this.btnCleanAppl.ImageBack1 = (Image)resources.GetObject("ButtonNoProcess1Bmp");
            this.btnCleanAppl.Location = new Point(4, 127);
            this.btnCleanAppl.Name = "btnCleanAppl";
            this.btnCleanAppl.Size = new Size(65, 65);
            this.btnCleanAppl.TabIndex = 12;
            this.btnCleanAppl.Click += new EventHandler(this.OnCleanJobClick);
            // 
            // btnRenameEdit
            // 
            this.btnRenameEdit.BackColor = Color.FromArgb(255, 255, 192);
            this.btnRenameEdit.ImageBack0 = (Image)resources.GetObject("ButtonRenameAppl0Bmp");
            this.btnRenameEdit.ImageBack1 = (Image)resources.GetObject("ButtonRenameAppl1Bmp");
            this.btnRenameEdit.Location = new Point(76, 127);
            this.btnRenameEdit.Name = "btnRenameEdit";
            this.btnRenameEdit.Size = new Size(65, 65);
            this.btnRenameEdit.TabIndex = 13;
            this.btnRenameEdit.Click += new EventHandler(this.OnEnterRenameJob);
            // 
            // panelTOP
            // 
            this.panelTOP.BackColor = Color.Navy;
            this.panelTOP.Controls.Add(this.panelQueryCurv);
            this.panelTOP.Controls.Add(this.btnRead);
            this.panelTOP.Controls.Add(this.btnRenameEdit);
            this.panelTOP.Controls.Add(this.btnCleanAppl);
            this.panelTOP.Location = new Point(307, 215);
            this.panelTOP.Name = "panelTOP";
            this.panelTOP.Size = new Size(215, 201);
            // 
            // btnRead
            // 
            this.btnRead.BackColor = Color.FromArgb(255, 255, 192);
            this.btnRead.ImageBack0 = (Image)resources.GetObject("ButtonRead0Bmp");
            this.btnRead.ImageBack1 = (Image)resources.GetObject("ButtonRead1Bmp");
            this.btnRead.Location = new Point(148, 127);
            this.btnRead.Name = "Fichero";
            this.btnRead.Size = new Size(65, 65);
            this.btnRead.TabIndex = 13;
            this.btnRead.Click += new EventHandler(this.OnCloseJobClick);
            // 
            // panelLOWER
            // 
            this.panelLOWER.BackColor = Color.Navy;
            this.panelLOWER.Controls.Add(this.txtAreaHa);
            this.panelLOWER.Controls.Add(this.txtHecmm);
            this.panelLOWER.Controls.Add(this.txtFertilizante);
            this.panelLOWER.Controls.Add(this.txtTime);
            this.panelLOWER.Controls.Add(this.txtArea);
            this.panelLOWER.Controls.Add(this.txtSpeedMax);
            this.panelLOWER.Controls.Add(this.txtHecmmCounter);
            this.panelLOWER.Controls.Add(this.txtSpeedAvg);
            this.panelLOWER.Location = new Point(523, 0);
            this.panelLOWER.Name = "panelLOWER";
            this.panelLOWER.Size = new Size(191, 410);
            // 
            // timerClose
            // 
            this.timerClose.Interval = 300;
            this.timerClose.Tick += new EventHandler(this.OnTimerClose);
            // 
            // tabControlJob
            // 
            this.tabControlJob.Controls.Add(this.tabPageJob);
            this.tabControlJob.Controls.Add(this.tabPageShp);
            this.tabControlJob.Font = new Font("Arial", 15F, FontStyle.Regular);
            this.tabControlJob.Location = new Point(0, 0);
            this.tabControlJob.Name = "tabControlJob";
            this.tabControlJob.SelectedIndex = 0;
            this.tabControlJob.Size = new Size(723, 455);
            this.tabControlJob.TabIndex = 3;
            this.tabControlJob.SelectedIndexChanged += new EventHandler(this.OnSelectedChanged);
            // 
            // tabPageJob
            // 
            this.tabPageJob.BackColor = Color.Navy;
            this.tabPageJob.Controls.Add(this.lblInfoJob);
            this.tabPageJob.Controls.Add(this.pictureBoxJob);
            this.tabPageJob.Controls.Add(this.listViewJob);
            this.tabPageJob.Controls.Add(this.panelLOWER);
            this.tabPageJob.Controls.Add(this.panelTOP);
            this.tabPageJob.Location = new Point(4, 37);
            this.tabPageJob.Name = "tabPageJob";
            this.tabPageJob.Size = new Size(715, 414);
            this.tabPageJob.Text = "Labor GPS";
            // 
            // lblInfoJob
            // 
            this.lblInfoJob.Font = new Font("Arial", 12F, FontStyle.Regular);
            this.lblInfoJob.ForeColor = Color.White;
            this.lblInfoJob.Location = new Point(5, 386);
            this.lblInfoJob.Name = "lblInfoJob";
            this.lblInfoJob.Size = new Size(302, 25);
            this.lblInfoJob.Text = "lblInfo";
            // 
            // pictureBoxJob
            // 
            this.pictureBoxJob.BackColor = Color.White;
            this.pictureBoxJob.Location = new Point(310, 2);
            this.pictureBoxJob.Name = "pictureBoxJob";
            this.pictureBoxJob.Size = new Size(212, 213);
            this.pictureBoxJob.Click += new EventHandler(this.OnPictureClick);
            // 
            // tabPageShp
            // 
            this.tabPageShp.BackColor = Color.Navy;
            this.tabPageShp.Controls.Add(this.txtAppInfo);
            this.tabPageShp.Controls.Add(this.btnMeasuringDistancia);
            this.tabPageShp.Controls.Add(this.btnTimeLoad);
            this.tabPageShp.Controls.Add(this.btnEnterGuideEdit);
            this.tabPageShp.Controls.Add(this.panelPosition);
            this.tabPageShp.Controls.Add(this.btnExportUsb);
            this.tabPageShp.Controls.Add(this.btnEdit);
            this.tabPageShp.Controls.Add(this.btnClipboardApp);
            this.tabPageShp.Controls.Add(this.lblInfoApp);
            this.tabPageShp.Controls.Add(this.txtAreaHa2);
            this.tabPageShp.Controls.Add(this.listViewApp);
            this.tabPageShp.Controls.Add(this.pictureBoxApp);
            this.tabPageShp.Controls.Add(this.txtApplOVerl2);
            this.tabPageShp.Controls.Add(this.txtFertilizante2);
            this.tabPageShp.Controls.Add(this.txtAreaFali2);
            this.tabPageShp.Location = new Point(4, 37);
            this.tabPageShp.Name = "tabPageShp";
            this.tabPageShp.Size = new Size(715, 414);
            this.tabPageShp.Text = "APP/mapa consumo";
            // 
            // txtAppInfo
            // 
            this.txtAppInfo.BackColor = Color.White;
            this.txtAppInfo.Location = new Point(526, 216);
            this.txtAppInfo.Name = "panelMenuShp";
            this.txtAppInfo.Size = new Size(187, 46);
            this.txtAppInfo.TabIndex = 32;
            this.txtAppInfo.UDato = "0.00";
            this.txtAppInfo.UDatoColor = Color.Black;
            this.txtAppInfo.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.txtAppInfo.UIdioma = -1;
            this.txtAppInfo.UMargenDatoUnit = 10;
            this.txtAppInfo.URotuloColor = Color.FromArgb(128, 128, 255);
            this.txtAppInfo.URotuloHeight = 20;
            this.txtAppInfo.UTitleColor = Color.Black;
            this.txtAppInfo.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.txtAppInfo.UTitleNum = 271;
            this.txtAppInfo.UTitleText = "unit";
            this.txtAppInfo.UUnitColor = Color.Black;
            this.txtAppInfo.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.txtAppInfo.UUnitNum = -1;
            this.txtAppInfo.UUnitText = "unit";
            this.txtAppInfo.Click += new EventHandler(this.OnUpdate);
            // 
            // btnMeasuringDistancia
            // 
            this.btnMeasuringDistancia.BackColor = Color.White;
            this.btnMeasuringDistancia.Location = new Point(524, 322);
            this.btnMeasuringDistancia.Name = "btnMeasuringDistancia";
            this.btnMeasuringDistancia.Size = new Size(187, 46);
            this.btnMeasuringDistancia.TabIndex = 28;
            this.btnMeasuringDistancia.UDato = "0.00";
            this.btnMeasuringDistancia.UDatoColor = Color.Black;
            this.btnMeasuringDistancia.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.btnMeasuringDistancia.UIdioma = -1;
            this.btnMeasuringDistancia.UMargenDatoUnit = 10;
            this.btnMeasuringDistancia.URotuloColor = Color.FromArgb(128, 128, 255);
            this.btnMeasuringDistancia.URotuloHeight = 20;
            this.btnMeasuringDistancia.UTitleColor = Color.Black;
            this.btnMeasuringDistancia.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.btnMeasuringDistancia.UTitleNum = 271;
            this.btnMeasuringDistancia.UTitleText = "unit";
            this.btnMeasuringDistancia.UUnitColor = Color.Black;
            this.btnMeasuringDistancia.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.btnMeasuringDistancia.UUnitNum = -1;
            this.btnMeasuringDistancia.UUnitText = "unit";
            this.btnMeasuringDistancia.Click += new EventHandler(this.OnUpdate);
            //
            // TimerLoadTime
            // 
            this.btnTimeLoad.BackColor = Color.White;
            this.btnTimeLoad.Location = new Point(526, 269);
            this.btnTimeLoad.Name = "TimerLoadTime";
            this.btnTimeLoad.Size = new Size(187, 46);
            this.btnTimeLoad.TabIndex = 27;
            this.btnTimeLoad.UDato = "0.00";
            this.btnTimeLoad.UDatoColor = Color.Black;
            this.btnTimeLoad.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.btnTimeLoad.UIdioma = -1;
            this.btnTimeLoad.UMargenDatoUnit = 10;
            this.btnTimeLoad.URotuloColor = Color.FromArgb(128, 128, 255);
            this.btnTimeLoad.URotuloHeight = 20;
            this.btnTimeLoad.UTitleColor = Color.Black;
            this.btnTimeLoad.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.btnTimeLoad.UTitleNum = 271;
            this.btnTimeLoad.UTitleText = "unit";
            this.btnTimeLoad.UUnitColor = Color.Black;
            this.btnTimeLoad.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.btnTimeLoad.UUnitNum = -1;
            this.btnTimeLoad.UUnitText = "ha";
            this.btnTimeLoad.Click += new EventHandler(this.OnUpdate);
            // 
            // btnEnterGuideEdit
            // 
            this.btnEnterGuideEdit.BackColor = Color.FromArgb(255, 255, 192);
            this.btnEnterGuideEdit.ImageBack0 = (Image)resources.GetObject("ButtonEdit0Bmp");
            this.btnEnterGuideEdit.ImageBack1 = (Image)resources.GetObject("ButtonEdit1Bmp");
            this.btnEnterGuideEdit.Location = new Point(309, 290);
            this.btnEnterGuideEdit.Name = "btnEnterGuideEdit";
            this.btnEnterGuideEdit.Size = new Size(65, 65);
            this.btnEnterGuideEdit.TabIndex = 23;
            this.btnEnterGuideEdit.Click += new EventHandler(this.OnConfig);
            // 
            // panelPosition
            // 
            this.panelPosition.Controls.Add(this.label1);
            this.panelPosition.Controls.Add(this.label2);
            this.panelPosition.Location = new Point(309, 361);
            this.panelPosition.Name = "panelPosition";
            this.panelPosition.Size = new Size(211, 50);
            // 
            // label1
            // 
            this.label1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(204, 20);
            this.label1.Text = "Latitud:";
            // 
            // label2
            // 
            this.label2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.label2.Location = new Point(0, 20);
            this.label2.Name = "label2";
            this.label2.Size = new Size(204, 20);
            this.label2.Text = "Longitud:";
            // 
            // btnExportUsb
            // 
            this.btnExportUsb.BackColor = Color.FromArgb(255, 255, 192);
            this.btnExportUsb.ImageBack0 = (Image)resources.GetObject("ButtonColumn0Bmp");
            this.btnExportUsb.ImageBack1 = (Image)resources.GetObject("ButtonColumn1Bmp");
            this.btnExportUsb.Location = new Point(383, 290);
            this.btnExportUsb.Name = "btnExportUsb";
            this.btnExportUsb.Size = new Size(65, 65);
            this.btnExportUsb.TabIndex = 17;
            this.btnExportUsb.Click += new EventHandler(this.OnEditDosisColumn);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = Color.FromArgb(255, 255, 192);
            this.btnEdit.ImageBack0 = (Image)resources.GetObject("ButtonCalc0Bmp");
            this.btnEdit.ImageBack1 = (Image)resources.GetObject("ButtonCalc1Bmp");
            this.btnEdit.Location = new Point(383, 219);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(65, 65);
            this.btnEdit.TabIndex = 17;
            this.btnEdit.Click += new EventHandler(this.OnCalcDosisPromedio);
            // 
            // btnClipboardApps
            // 
            this.btnClipboardApp.BackColor = Color.FromArgb(255, 255, 192);
            this.btnClipboardApp.ImageBack0 = (Image)resources.GetObject("Clipboard0Bmp");
            this.btnClipboardApp.ImageBack1 = (Image)resources.GetObject("Clipboard1Bmp");
            this.btnClipboardApp.Location = new Point(311, 219);
            this.btnClipboardApp.Name = "btnIconCargoPaste";
            this.btnClipboardApp.Size = new Size(65, 65);
            this.btnClipboardApp.TabIndex = 17;
            this.btnClipboardApp.Click += new EventHandler(this.OnCloseAppClick);
            // 
            // lblInfoApp
            // 
            this.lblInfoApp.BackColor = Color.FromArgb(0, 0, 64);
            this.lblInfoApp.Font = new Font("Arial", 12F, FontStyle.Regular);
            this.lblInfoApp.ForeColor = Color.White;
            this.lblInfoApp.Location = new Point(1, 389);
            this.lblInfoApp.Name = "lblInfoApp";
            this.lblInfoApp.Size = new Size(302, 25);
            this.lblInfoApp.Text = "lblInfo";
            // 
            // txtAreaHa2
            // 
            this.txtAreaHa2.BackColor = Color.White;
            this.txtAreaHa2.Enabled = false;
            this.txtAreaHa2.Location = new Point(526, 4);
            this.txtAreaHa2.Name = "txtAreaHa2";
            this.txtAreaHa2.Size = new Size(187, 46);
            this.txtAreaHa2.TabIndex = 12;
            this.txtAreaHa2.UDato = "0.00";
            this.txtAreaHa2.UDatoColor = Color.Black;
            this.txtAreaHa2.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.txtAreaHa2.UIdioma = -1;
            this.txtAreaHa2.UMargenDatoUnit = 10;
            this.txtAreaHa2.URotuloColor = Color.FromArgb(128, 128, 255);
            this.txtAreaHa2.URotuloHeight = 20;
            this.txtAreaHa2.UTitleColor = Color.Black;
            this.txtAreaHa2.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.txtAreaHa2.UTitleNum = 267;
            this.txtAreaHa2.UTitleText = "unit";
            this.txtAreaHa2.UUnitColor = Color.Black;
            this.txtAreaHa2.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.txtAreaHa2.UUnitNum = -1;
            this.txtAreaHa2.UUnitText = "ha";
            // 
            // listViewApp
            // 
            this.listViewApp.BackColor = Color.White;
            this.listViewApp.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular);
            this.listViewApp.LargeImageList = this.imageListShpApps;
            this.listViewApp.Location = new Point(1, 1);
            this.listViewApp.Name = "listViewApp";
            this.listViewApp.Size = new Size(306, 382);
            this.listViewApp.TabIndex = 11;
            this.listViewApp.SelectedIndexChanged += new EventHandler(this.OnSelectedIndexChangedApp);
            // 
            // imageListShpApps
            // 
            this.imageListShpApps.ImageSize = new Size(50, 50);
            // 
            // pictureBoxShp
            // 
            this.pictureBoxApp.BackColor = Color.White;
            this.pictureBoxApp.Location = new Point(311, 3);
            this.pictureBoxApp.Name = "pictureBoxShp";
            this.pictureBoxApp.Size = new Size(210, 210);
            this.pictureBoxApp.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // txtApplOVerl2
            // 
            this.txtApplOVerl2.BackColor = Color.White;
            this.txtApplOVerl2.Enabled = false;
            this.txtApplOVerl2.Location = new Point(526, 163);
            this.txtApplOVerl2.Name = "txtApplOVerl2";
            this.txtApplOVerl2.Size = new Size(187, 46);
            this.txtApplOVerl2.TabIndex = 16;
            this.txtApplOVerl2.UDato = "0.000";
            this.txtApplOVerl2.UDatoColor = Color.Black;
            this.txtApplOVerl2.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.txtApplOVerl2.UIdioma = -1;
            this.txtApplOVerl2.UMargenDatoUnit = 10;
            this.txtApplOVerl2.URotuloColor = Color.FromArgb(128, 128, 255);
            this.txtApplOVerl2.URotuloHeight = 20;
            this.txtApplOVerl2.UTitleColor = Color.Black;
            this.txtApplOVerl2.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.txtApplOVerl2.UTitleNum = 270;
            this.txtApplOVerl2.UTitleText = "unit";
            this.txtApplOVerl2.UUnitColor = Color.Black;
            this.txtApplOVerl2.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.txtApplOVerl2.UUnitNum = -1;
            this.txtApplOVerl2.UUnitText = string.Empty;
            // 
            // txtFertilizante2
            // 
            this.txtFertilizante2.BackColor = Color.White;
            this.txtFertilizante2.Enabled = false;
            this.txtFertilizante2.Location = new Point(526, 110);
            this.txtFertilizante2.Name = "txtFertilizante2";
            this.txtFertilizante2.Size = new Size(187, 46);
            this.txtFertilizante2.TabIndex = 15;
            this.txtFertilizante2.UDato = "0.00";
            this.txtFertilizante2.UDatoColor = Color.Black;
            this.txtFertilizante2.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.txtFertilizante2.UIdioma = -1;
            this.txtFertilizante2.UMargenDatoUnit = 10;
            this.txtFertilizante2.URotuloColor = Color.FromArgb(128, 128, 255);
            this.txtFertilizante2.URotuloHeight = 20;
            this.txtFertilizante2.UTitleColor = Color.Black;
            this.txtFertilizante2.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.txtFertilizante2.UTitleNum = 269;
            this.txtFertilizante2.UTitleText = "unit";
            this.txtFertilizante2.UUnitColor = Color.Black;
            this.txtFertilizante2.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.txtFertilizante2.UUnitNum = -1;
            this.txtFertilizante2.UUnitText = "unit";
            // 
            // txtAreaFali2
            // 
            this.txtAreaFali2.BackColor = Color.White;
            this.txtAreaFali2.Enabled = false;
            this.txtAreaFali2.Location = new Point(526, 57);
            this.txtAreaFali2.Name = "txtAreaFali2";
            this.txtAreaFali2.Size = new Size(187, 46);
            this.txtAreaFali2.TabIndex = 13;
            this.txtAreaFali2.UDato = "0.000";
            this.txtAreaFali2.UDatoColor = Color.Black;
            this.txtAreaFali2.UDatoFont = new Font("Arial", 18F, FontStyle.Bold);
            this.txtAreaFali2.UIdioma = -1;
            this.txtAreaFali2.UMargenDatoUnit = 10;
            this.txtAreaFali2.URotuloColor = Color.FromArgb(128, 128, 255);
            this.txtAreaFali2.URotuloHeight = 20;
            this.txtAreaFali2.UTitleColor = Color.Black;
            this.txtAreaFali2.UTitleFont = new Font("Arial", 11F, FontStyle.Bold);
            this.txtAreaFali2.UTitleNum = 268;
            this.txtAreaFali2.UTitleText = "unit";
            this.txtAreaFali2.UUnitColor = Color.Black;
            this.txtAreaFali2.UUnitFont = new Font("Arial", 12F, FontStyle.Bold);
            this.txtAreaFali2.UUnitNum = -1;
            this.txtAreaFali2.UUnitText = "unit";
            // 
            // timerLoadWorkInfo
            // 
            this.timerLoadWorkInfo.Interval = 1000;
            this.timerLoadWorkInfo.Tick += new EventHandler(this.OnTimerLoadwork);
            // 
            // panelEditJob
            // 
            this.panelEditJob.BackColor = Color.White;
            this.panelEditJob.Controls.Add(this.btnDeleteAll);
            this.panelEditJob.Controls.Add(this.btnDeleteEdit);
            this.panelEditJob.Location = new Point(575, 151);
            this.panelEditJob.Name = "panelEditJob";
            this.panelEditJob.Size = new Size(148, 76);
            this.panelEditJob.Visible = false;
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.BackColor = Color.FromArgb(255, 255, 192);
            this.btnDeleteAll.ImageBack0 = (Image)resources.GetObject("ButtonDeleteAll0Bmp");
            this.btnDeleteAll.ImageBack1 = (Image)resources.GetObject("ButtonDeleteAll1Bmp");
            this.btnDeleteAll.Location = new Point(75, 3);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new Size(70, 70);
            this.btnDeleteAll.TabIndex = 5;
            this.btnDeleteAll.MouseDown += new MouseEventHandler(this.OnEnterCleanAll);
            // 
            // btnDeleteEdit
            // 
            this.btnDeleteEdit.BackColor = Color.FromArgb(255, 255, 192);
            this.btnDeleteEdit.ImageBack0 = (Image)resources.GetObject("ButtonDeleteAppl0Bmp");
            this.btnDeleteEdit.ImageBack1 = (Image)resources.GetObject("ButtonDeleteAppl1Bmp");
            this.btnDeleteEdit.Location = new Point(3, 3);
            this.btnDeleteEdit.Name = "btnDeleteEdit";
            this.btnDeleteEdit.Size = new Size(70, 70);
            this.btnDeleteEdit.TabIndex = 4;
            this.btnDeleteEdit.MouseDown += new MouseEventHandler(this.OnEnterDeleteAppl);
            // 
            // keyImg2TxtUnload
            // 
            this.keyImg2TxtUnload.BackColor = Color.Blue;
            this.keyImg2TxtUnload.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.keyImg2TxtUnload.ForeColor = Color.White;
            this.keyImg2TxtUnload.ImageBack = (Image)resources.GetObject("KeyUnloadBmp");
            this.keyImg2TxtUnload.Location = new Point(3, 4);
            this.keyImg2TxtUnload.Name = "keyImg2TxtUnload";
            this.keyImg2TxtUnload.PocitionMarginHor = 20;
            this.keyImg2TxtUnload.PocitionToCenterHor = true;
            this.keyImg2TxtUnload.Size = new Size(70, 70);
            this.keyImg2TxtUnload.TabIndex = 4;
            this.keyImg2TxtUnload.Text0 = "Labor";
            this.keyImg2TxtUnload.Text1 = "Nueva";
            this.keyImg2TxtUnload.TextMargeInter = -2;
            this.keyImg2TxtUnload.TimerSetMs = 2400d;
            this.keyImg2TxtUnload.Click += new EventHandler(this.OnNewJobClick);
            // 
            // keyImg2Txt
            // 
            this.keyImg2Txt.BackColor = Color.Blue;
            this.keyImg2Txt.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.keyImg2Txt.ForeColor = Color.White;
            this.keyImg2Txt.ImageBack = (Image)resources.GetObject("KeyOpenBmp");
            this.keyImg2Txt.Location = new Point(3, 79);
            this.keyImg2Txt.Name = "keyImg2Txt";
            this.keyImg2Txt.PocitionMarginHor = 42;
            this.keyImg2Txt.PocitionToCenterHor = false;
            this.keyImg2Txt.Size = new Size(70, 70);
            this.keyImg2Txt.TabIndex = 5;
            this.keyImg2Txt.Text0 = "Abrir";
            this.keyImg2Txt.Text1 = string.Empty;
            this.keyImg2Txt.TextMargeInter = -2;
            this.keyImg2Txt.TimerSetMs = 2400d;
            this.keyImg2Txt.Click += new EventHandler(this.OnOpenJob);
            // 
            // AppVrateWorkSectorAuto
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(798, 455);
            this.ControlBox = false;
            this.Controls.Add(this.panelEditJob);
            this.Controls.Add(this.tabControlJob);
            this.Controls.Add(this.panelCenterHorJob);
            this.Name = "AppVrateWorkSectorAuto";
            this.Text = "txtTitleLabor";
            this.Load += new EventHandler(this.OnLoadComponets);
            this.Paint += new PaintEventHandler(this.OnPaintCenter);
            this.Click += new EventHandler(this.OnPanelQueryCurv);
            this.panelCenterHorJob.ResumeLayout(false);
            this.panelQueryCurv.ResumeLayout(false);
            this.panelTOP.ResumeLayout(false);
            this.panelLOWER.ResumeLayout(false);
            this.tabControlJob.ResumeLayout(false);
            this.tabPageJob.ResumeLayout(false);
            this.tabPageShp.ResumeLayout(false);
            this.panelPosition.ResumeLayout(false);
            this.panelEditJob.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Evento de carga del componente
        /// </summary>
        private void OnLoadComponets(object sender, EventArgs e)
        {
            // The job list is filled on Load, after construction. timerInfoNet then draws the map
            // on its first tick, one second later.
            this.UpdateFileList();        // Actualiza la lista del trabajo
            this.timerInfoNet.Enabled = true; // Activar timer de información
        }

        /// <summary>
        /// Activar los componentes del menú de Usuario
        /// </summary>
        /// <param name="State">Visibilidad de los componentes</param>
        private void FreezeComponents(bool State)
        {
            // Only the form's direct children are toggled: the delete menu, the tab control and
            // the side button panel. Their nested controls follow their parent's visibility.
            for (int i = 0; i < this.Controls.Count; i++)      // Busqueda de componentes 
            {
                this.Controls[i].Visible = State;
            }
            // The backdrop is navy while the controls are shown and white while they are hidden,
            // so a form about to close shows only white.
            if (State)
            {
                this.BackColor = Color.Navy;
            }
            else
            {
                this.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Si todas las variables se deben actializar
        /// </summary>
        private void OnContextMenaUpadeVar(object sender, EventArgs e)
        {
            // The timers are stopped and the controls hidden before the close. This way no tick
            // redraws or captures during the 300 ms before timerClose ends the form.
            FreezeComponents(false);    // Desactivar presentación
            this.timerLoadWorkInfo.Enabled = false;
            this.timerInfoNet.Enabled = false;
            this.timerClose.Enabled = true;  // Cierre
        }

        /// <summary>
        /// Realiza un pantallaso
        /// </summary>
        /// <param name="FileName">Nombre del archivo sin extensión</param>
        private void TakeScreenShot(string FileName)
        {
            // Copies the whole primary screen, not only this form, into a 32-bit bitmap and writes
            // it as JPEG to FileName plus ".jpg".
            Rectangle ScreenArea = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            // A device context requested for window handle zero covers the whole screen.
            IntPtr DesktopDC = GetDC(System.IntPtr.Zero);
            Bitmap Bmp = new Bitmap(ScreenArea.Width, ScreenArea.Height, PixelFormat.Format32bppRgb);
            Graphics Grf = Graphics.FromImage(Bmp);
            try
            {
                IntPtr HDCBmp = Grf.GetHdc();
                // SRCCOPY copies the screen pixels unchanged into the bitmap's device context.
                BitBlt(HDCBmp, 0, 0, ScreenArea.Width, ScreenArea.Height, DesktopDC, 0, 0, RasterOperation.SRCCOPY);
                // The HDC is released before the Graphics is disposed and before the bitmap is
                // saved, because GDI+ cannot use the bitmap while its HDC is held.
                Grf.ReleaseHdc(HDCBmp);
            }
            finally
            {
                if (Grf != null)
                {
                    Grf.Dispose();
                }
            }
            // File.Create overwrites an existing file of the same name. Any exception here reaches
            // OnTimerInfoNet, which shows the failure message.
            using (FileStream Fs = File.Create(FileName + ".jpg")) Bmp.Save(Fs, ImageFormat.Jpeg);
            // Releases the screen device context obtained from GetDC above.
            ReleaseDC(System.IntPtr.Zero, DesktopDC);
        }

        /// <summary>
        /// Inicializar equipo
        /// </summary>
        private void InitializeEquipment()
        {
            // Pushes registry settings into static MapJob state that the rest of the program
            // shares. The constructor calls this, and OnConfig calls it again so edited settings
            // take effect.
            MapJob.PathWorks = this.FolderDataJob; // Carpeta de trabajos
            MapJob.WidthWork = (float)BackInfoSect.AnchoLabor;
            MapJob.ZoomGeneral = (float)BackInfoSect.Zoom;
            MapJob.EnableSaveToFile = true;
            MapJob.DesDistanceRectToPoint = (float)BackInfoSect.DesDistanceRectToPoint;
            // Colors are stored in the registry as strings and converted to ARGB integers by
            // BackInfoSect.
            MapJob.ColorNoOverlap = Color.FromArgb(BackInfoSect.ConvertStringColorToInt(BackInfoSect.ColorNoZolapado));
            MapJob.FactorOverlap = BackInfoSect.FactorSolapamiento;
            MapJob.ToReferenceToGps = false;
            // This is the small picture box size. DrawMapJob resets SizeImage to the current size
            // before each draw.
            MapJob.SizeImage = this.pictureBoxJob.Size;
            MapJob.EnableAllScreen = true;

            // ShpApp draws into pictureBoxApp's bitmap through this Graphics object.
            ShpApp.Grf = this.GrfApp;
            // Application maps are located under the application folder next to the executable.
            ShpApp.PathWorks = this.Exepath + @"\" + this.FolderApp + @"\";
            // These two flags make ShpApp place the application map relative to the image centre
            // rather than to a GPS reference.
            ShpApp.ToReferenceToGps = false;        // Enviar a origen el mapa
            ShpApp.ToReferenceToCentro = true;      // Enviar al centro el mapa
            ShpApp.SizeImage = this.pictureBoxApp.Size;
            ShpApp.DosisCol = BackInfoShpApp.ColumnaDosis;

            // Line width, color and zoom info are set for each of the four guide kinds (headland,
            // curve, line and parallel), all taken from the registry.
            CurvaClass.GuieCurveAnchoLine = (float)BackInfoSect.GuiaCurvaAnchoLinea;
            CurvaClass.GuieCurveColor = System.Drawing.Color.FromArgb(BackInfoSect.ConvertStringColorToInt(BackInfoSect.GuiaCurvaColorLinea));
            CurvaClass.GuieCurveZoomInfo = BackInfoSect.GuiaCurvaZoomInfo;

            CurvaClass.GuieHeadAnchoLine = (float)BackInfoSect.GuiaHeadAnchoLinea;
            CurvaClass.GuieHeadColor = System.Drawing.Color.FromArgb(BackInfoSect.ConvertStringColorToInt(BackInfoSect.GuiaHeadColorLinea));
            CurvaClass.GuieHeadZoomInfo = BackInfoSect.GuiaHeadZoomInfo;

            CurvaClass.GuieLineAnchoLine = (float)BackInfoSect.GuiaLineaAnchoLinea;
            CurvaClass.GuieLineColor = System.Drawing.Color.FromArgb(BackInfoSect.ConvertStringColorToInt(BackInfoSect.GuiaLineaColorLinea));
            CurvaClass.GuieLineZoomInfo = BackInfoSect.GuiaLineaZoomInfo;

            CurvaClass.GuieParallelAnchoLine = (float)BackInfoSect.GuiaParallelAnchoLinea;
            CurvaClass.GuieParallelColor = System.Drawing.Color.FromArgb(BackInfoSect.ConvertStringColorToInt(BackInfoSect.GuiaParallelColorLinea));
            CurvaClass.GuieParallelZoomInfo = BackInfoSect.GuiaParallelZoomInfo;

            // The work width also goes to CurvaClass, matching the value given to MapJob above.
            CurvaClass.AnchoLabor = (float)BackInfoSect.AnchoLabor;
        }

        /// <summary>
        /// evento radioButton1
        /// </summary>
        private void SemCheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both on the button being cleared and on the one being set, and
            // only the newly checked one writes. For example, moving from guide 1 to guide 2 runs
            // both handlers, but only rbSem2CheckedChanged saves the header.
            if (this.rbGuiaSem1.Checked)
            {
                this.VarGuiaSem = TypeCuves.Headland;                           // Definir a linea activa
                MapJob.MainFileHeader.TypeGuie = (int)this.VarGuiaSem;      // Cargar en la cabecera del archivo
                // Saves the MapJob lists along with the new header. When InfoShowJob checks a
                // radio button to match a loaded header, a change of button also lands here.
                MapJob.SaveListsToFileV1(false);                            // Guardar cabecera
            }
        }

        /// <summary>
        /// evento radioButton2
        /// </summary>
        private void rbSem2CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbGuiaSem2.Checked)
            {
                // Same pattern as the first guide: the AB line type goes to the header, which is
                // saved.
                this.VarGuiaSem = TypeCuves.CreateAB;                           // Definir a linea activa
                MapJob.MainFileHeader.TypeGuie = (int)this.VarGuiaSem;      // Cargar en la cabecera del archivo
                MapJob.SaveListsToFileV1(false);                            // Guardar cabecera
            }
        }

        /// <summary>
        /// evento radioButton3
        /// </summary>
        private void rbSem3CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbGuiaSem3.Checked)
            {
                // Same pattern: the curved AB type goes to the header, which is saved.
                this.VarGuiaSem = TypeCuves.CreateAB_Curvy;                          // Definir a linea activa
                MapJob.MainFileHeader.TypeGuie = (int)this.VarGuiaSem;      // Cargar en la cabecera del archivo
                MapJob.SaveListsToFileV1(false);                            // Guardar cabecera
            }
        }

        /// <summary>
        /// evento radioButton4
        /// </summary>
        private void rbSem4CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbGuiaSem4.Checked)
            {
                // Same pattern: the parallel line type goes to the header, which is saved.
                this.VarGuiaSem = TypeCuves.ParallelLine;                       // Definir a linea activa
                MapJob.MainFileHeader.TypeGuie = (int)this.VarGuiaSem;      // Cargar en la cabecera del archivo
                MapJob.SaveListsToFileV1(false);                            // Guardar cabecera
            }
        }

        /// <summary>
        /// Evento de información de redes
        /// </summary>
        private void OnTimerInfoNet(object sender, EventArgs e)
        {
            // The first tick after Load draws the job map once and stops the timer.
            // FlagTimerLoadWorkInfo is never set true again.
            if (this.FlagTimerLoadWorkInfo)
            {
                this.DrawMapJob();
                this.FlagTimerLoadWorkInfo = false;
                this.timerInfoNet.Enabled = false;
            }
            else
            {
                // Later ticks come only after SaveFromJobToUsb has set FlagExit and restarted the
                // timer. The capture therefore runs here, after the overwrite dialog has returned
                // and message processing has resumed.
                if (this.FlagExit)
                {
                    try
                    {
                        // The timer is stopped first, so the capture runs once per export.
                        this.timerInfoNet.Enabled = false;
                        // The file on the USB drive is named after the selected job. With no
                        // selection the index throws, and the catch shows the failure message.
                        this.TakeScreenShot(BackInfoSect.DriveUSB + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text);
                        this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 134); // ok creado
                    }
                    catch
                    {
                        this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 136); // ok no creado
                    }
                }
            }
        }

        /// <summary>
        /// Borra todos los poligonos
        /// </summary>
        private void OnCleanJobClick(object sender, EventArgs e)
        {
            // Requires exactly one selected job. The user is warned first, then asked to confirm.
            if (this.listViewJob.SelectedIndices.Count == 1)
            {
                this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 141);// ok Borrar y salir
                if (this.Mesg.MostrarSiNo(BackInfoSect.Idioma, 27, 139)) // Borrar trabajo
                {

                    ResuItemSelectedJob = this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text;
                    // Borrar arhivos
                    MapJob.ClearAllLists();
                    // ClearAllLists has just emptied MapJob's in-memory lists, and they are
                    // written out here. The four stored counters are then zeroed and saved under
                    // the same job name, so the reload below shows an empty map and zero
                    // statistics.
                    MapJob.SaveListsToFileV1(false);
                    this.SeriInfoJob.MainInfoRenlarel.LoteMap.Hectareas = 0.0f;
                    this.SeriInfoJob.MainInfoRenlarel.LoteMap.SpeedMaxima = 0.0f;
                    this.SeriInfoJob.MainInfoRenlarel.LoteMap.Fertilizante = 0.0f;
                    this.SeriInfoJob.MainInfoRenlarel.LoteMap.Tiempo = 0.0f;
                    this.SeriInfoJob.Save(ResuItemSelectedJob);
                    this.InfoShowJob(ResuItemSelectedJob);
                }
            }
            else
            {
                this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 34);  // Seleccionar trabajo
            }
        }

        /// <summary>
        /// Recibe que desde este paneles se cambia la presentación a todo el terminar
        /// </summary>
        /// <param name="State">Presentación a pantalla completa</param>
        private void MapFullViewChange(bool State)
        {
            // Full view hides the list and the top panel and stretches the picture box over the
            // left part of the tab. InfoShowJob then redraws, and DrawMapJob sizes its new bitmap
            // to the enlarged box.
            if (State)
            {
                if (this.listViewJob.SelectedIndices.Count == 1)
                {
                    this.listViewJob.Visible = false;
                    this.panelTOP.Visible = false;
                    this.btnCleanAppl.Visible = false;
                    this.btnRenameEdit.Visible = false;

                    this.pictureBoxJob.Location = new Point(0, 2);                                  // Reposicionar grafico
                    this.pictureBoxJob.Size = new Size(522, 413);                                   // Reizar grafico    

                    ///<summary>
                    /// Acondicionar fondo del nombre de la labor
                    ///</summary>  
                    this.lblInfoJob.BackColor = Color.White;
                    // The label colors are inverted to stay readable against the larger white map
                    // area.
                    this.lblInfoJob.ForeColor = Color.Black;
                    this.InfoShowJob(this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text);     // Información para mostrar
                }
                else
                {
                    // Without exactly one selected job, the layout is left as it is and a message
                    // asks for a job.
                    this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 3); // Seleccione una labor...
                }
            }
            else
            {
                // Normal view restores the hidden controls and the 210 by 210 picture at (311, 3).
                // The map is redrawn only when exactly one job is selected.
                this.listViewJob.Visible = true;
                this.panelTOP.Visible = true;
                this.btnCleanAppl.Visible = true;
                this.btnRenameEdit.Visible = true;

                this.pictureBoxJob.Location = new Point(311, 3);    // Reposicionar grafico
                this.pictureBoxJob.Size = new Size(210, 210);       // Reizar grafico

                ///<summary>
                /// Acondicionar fondo del nombre de la labor
                ///</summary>   
                this.lblInfoJob.BackColor = Color.Navy;
                this.lblInfoJob.ForeColor = Color.White;
                if (this.listViewJob.SelectedIndices.Count == 1)
                {
                    this.InfoShowJob(this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text);     // Información para mostrar
                }
            }
        }

        /// <summary>
        /// Selector de presentación de datos del trabajo desde el formulario.
        /// </summary>
        private void OnPanelQueryCurv(object sender, EventArgs e)
        {
            // A click on the form background toggles full view, just like a click on the picture.
            this.OnBtnFullScreen = !this.OnBtnFullScreen;
            this.MapFullViewChange(this.OnBtnFullScreen);
        }

        /// <summary>
        /// Redibuja el mapa del trabajo
        /// </summary>
        private void OnPaintCenter(object sender, PaintEventArgs e)
        {
            // Every paint of the form creates a new bitmap and redraws the job map into it.
            this.DrawMapJob();
        }

        /// <summary>
        /// Cierra el control de usuario.
        /// </summary>
        private void OnTimerClose(object sender, EventArgs e)
        {
            // Closing on a timer, after the controls have been hidden, is how the new-job and
            // OnContextMenaUpadeVar paths end the form.
            this.Close();
        }

        /// <summary>
        /// Abrir la labor o la aplicación seleccionada
        /// </summary>
        private void OnOpenJob(object sender, EventArgs e)
        {
            // Tab 0 holds jobs and tab 1 holds applications. The same button serves both.
            if (this.tabControlJob.SelectedIndex == 0)
            {
                this.OpenJob();
            }
            else
            {
                this.OpenApp();
            }
        }

        /// <summary>
        /// Revisar el estado del USB
        /// </summary>
        private void OnTimerLoadwork(object sender, EventArgs e)
        {
            // The icon reflects only whether BackInfoSect.DriveUSB exists as a directory at each
            // tick.
            if (System.IO.Directory.Exists(BackInfoSect.DriveUSB))
            {
                this.txtExportUsb.ImageBack0 = ImageResources.USB_ON_Bmp;
            }
            else
            {
                this.txtExportUsb.ImageBack0 = ImageResources.USB_OFF_Bmp;
            }
        }

        /// <summary>
        /// Importar aplicación desde el USB
        /// </summary>
        private void OnImportShp(object sender, EventArgs e)
        {
            // Import works only on the application tab; on the job tab the click does nothing.
            if (this.tabControlJob.SelectedIndex == 1)
            {
                bool FlagUsb = true;
                // The file dialog opens only when the drive folder exists and at least one
                // .MapJobV1 file is found in its root.
                if (!System.IO.Directory.Exists(BackInfoSect.DriveUSB))
                {
                    this.Mesg.MostrarOK(BackInfoSect.Idioma, 229, 133);
                    FlagUsb = false;
                }
                else
                {
                    try
                    {
                        string[] Files = System.IO.Directory.GetFiles(BackInfoSect.DriveUSB, "*.MapJobV1");
                        if (Files.Length == 0)
                        {
                            this.Mesg.MostrarOK(BackInfoSect.Idioma, 229, 230);
                            FlagUsb = false;
                        }
                    }
                    catch
                    {
                        this.Mesg.MostrarOK(BackInfoSect.Idioma, 229, 288);
                    }
                }

                if (FlagUsb)
                {
                    // Lets the user pick one .MapJobV1 file from the drive root. Its name without
                    // extension drives all the copies below.
                    SelectFile NewFolder = new SelectFile(BackInfoSect.DriveUSB, ".MapJobV1", ImageResources.FolderOpen, BackInfoSect.Idioma, 232);
                    NewFolder.ShowDialog();

                    if (NewFolder.ResuSelectFileStates == SelectFileStates.Open)
                    {
                        try
                        {
                            bool Flag = true;
                            // Only the .MapJobV1 file is checked for an existing copy, and the
                            // user's answer decides all the copies.
                            if (System.IO.File.Exists(this.FolderDataApp + @"\" + NewFolder.ResuItemSelected + ".MapJobV1"))
                            {
                                // Si el archivo existe, pregunte si desea sobrescibir el archivo
                                Flag = this.Mesg.MostrarSiNo(BackInfoSect.Idioma, 27, 135); // El archivo  ya existe.  Desea sobrescribirlo?
                            }

                            if (Flag)
                            {
                                // The .MapJobV1, .dbf and .shp copies are required: if one is
                                // missing it throws, the error message appears, and copies already
                                // made stay in place. The .shx file is copied only when present.
                                // Every copy overwrites.
                                System.IO.File.Copy(BackInfoSect.DriveUSB + @"\" + NewFolder.ResuItemSelected + ".MapJobV1", this.FolderDataApp + @"\" + NewFolder.ResuItemSelected + ".MapJobV1", true);
                                System.IO.File.Copy(BackInfoSect.DriveUSB + @"\" + NewFolder.ResuItemSelected + ".dbf", this.FolderDataApp + @"\" + NewFolder.ResuItemSelected + ".dbf", true);
                                System.IO.File.Copy(BackInfoSect.DriveUSB + @"\" + NewFolder.ResuItemSelected + ".shp", this.FolderDataApp + @"\" + NewFolder.ResuItemSelected + ".shp", true);
                                if (System.IO.File.Exists(BackInfoSect.DriveUSB + @"\" + NewFolder.ResuItemSelected + ".shx"))
                                {
                                    System.IO.File.Copy(BackInfoSect.DriveUSB + @"\" + NewFolder.ResuItemSelected + ".shx", this.FolderDataApp + @"\" + NewFolder.ResuItemSelected + ".shx", true);
                                }
                                // The list is rebuilt so the imported application appears.
                                this.UpdateAppFileList();
                            }
                        }
                        catch
                        {
                            this.Mesg.MostrarOK(BackInfoSect.Idioma, 229, 42); // Error durante la lectura, revise que el dispositivo o archivo este disponible
                        }
                    }
                    // The dialog is closed whatever the user chose.
                    NewFolder.Close();
                }
            }
        }

        /// <summary>
        /// Exporta la imagen de la labor al USB
        /// </summary>
        private void OnExportUsbAppClick(object sender, EventArgs e)
        {
            // Exporting the job image is tied to the job tab; on the application tab the button
            // does nothing.
            if (this.tabControlJob.SelectedIndex == 0)
            {
                this.SaveFromJobToUsb();
            }
        }

        /// <summary>
        /// Crear una nueva labor
        /// </summary>
        private void OnNewJobClick(object sender, EventArgs e)
        {
            // New jobs can be created only from the job tab.
            if (this.tabControlJob.SelectedIndex == 0)
            {
                this.CreateNewJob();
            }
        }

        /// <summary>
        /// Selector del evento del tabControl
        /// </summary>
        private void OnSelectedChanged(object sender, EventArgs e)
        {
            // Switching tabs rebuilds that tab's list from disk, which clears its previous
            // selection.
            if (this.tabControlJob.SelectedIndex == 0)
            {
                this.UpdateFileList();
            }
            else
            {
                this.UpdateAppFileList();
            }
        }

        /// <summary>
        /// Actualiza gestiones...
        /// </summary>
        private void TagLinksDG()
        {
            // Builds the form title from the job and application states. Each part is a
            // language-table text followed by the selected name, where there is one.
            string TextJob = string.Empty;
            string TextApp = string.Empty;

            // An Inerte job shows only the text; Open and New append ResuItemSelectedJob.
            switch (this.ResuKeyGestionJob)
            {
                case GestionMapStates.Inerte:
                    TextJob = this.ReadInfoGestions(276, BackInfoSect.Idioma); //Inerte
                    break;
                case GestionMapStates.Open:
                    TextJob = this.ReadInfoGestions(277, BackInfoSect.Idioma) + this.ResuItemSelectedJob; //Abierto
                    break;
                case GestionMapStates.New:
                    TextJob = this.ReadInfoGestions(278, BackInfoSect.Idioma) + this.ResuItemSelectedJob; // Nuevo
                    break;
            }

            // Only Inerte and Open have texts for applications, so any other state leaves that
            // part empty.
            switch (this.ResuKeyGestionApp)
            {
                case GestionMapStates.Inerte:
                    TextApp = this.ReadInfoGestions(279, BackInfoSect.Idioma); //Aplicación inerte
                    break;
                case GestionMapStates.Open:
                    TextApp = this.ReadInfoGestions(280, BackInfoSect.Idioma) + this.ResuItemSelectedApp; // Aplicación
                    break;
            }
            // For example, a job opened as "Lote1" with the application inert gives the open text,
            // "Lote1", a space, then the inert application text.
            this.Text = TextJob + " " + TextApp;
        }

        /// <summary>
        /// Evento para selección de aplicación
        /// </summary>
        /// <param name="sender">Fuente objeto</param>
        /// <param name="e">Fuente de listener</param>
        private void OnSelectedIndexChangedApp(object sender, EventArgs e)
        {
            // Shows the application only when exactly one item is selected. Clearing the selection
            // leaves the previous display in place.
            if (this.listViewApp.SelectedIndices.Count == 1)
            {
                this.InfoShowApp(this.listViewApp.Items[this.listViewApp.SelectedIndices[0]].Text);
            }
        }

        /// <summary>
        /// Seleccionar rango de aplicación
        /// </summary>
        /// <param name="sender">Fuente objeto</param>
        /// <param name="e">Fuente de listener</param>
        private void OnSelectRange(object sender, EventArgs e)
        {
            // Lets the user choose a .shx file in the application folder and records its name with
            // the Open range state. Cancelling changes nothing.
            SelectFile NewRange = new SelectFile(this.FolderDataApp, ".shx", ImageResources.FolderRange, BackInfoSect.Idioma, 226);
            NewRange.ShowDialog();
            if (NewRange.ResuSelectFileStates == SelectFileStates.Open)
            {
                this.ResuKeyGestionRange = GestionMapStates.Open;
                this.ResuItemSelectedRange = NewRange.ResuItemSelected;
            }
            NewRange.Close();
        }

        /// <summary>
        /// Configuración de la aplicación
        /// </summary>
        /// <param name="sender">Fuente objeto</param>
        /// <param name="e">Fuente de listener</param>
        private void OnConfig(object sender, EventArgs e)
        {
            // The current settings are written to the registry before the dialog opens. Afterwards
            // both setting groups are reloaded and reapplied through InitializeEquipment, so the
            // static map, application and curve settings pick up the edits.
            BackInfoSect.SaveToRegistry();
            _ConfShpApp.ConfShpApp Config = new _ConfShpApp.ConfShpApp();
            Config.ShowDialog();
            Config.Close();
            // Actualizar nuevo cargue de información de registro
            BackInfoSect.GetInfoFromRegistry();
            BackInfoShpApp.GetInfoFromRegistry();
            this.InitializeEquipment();
        }

        /// <summary>
        /// Calcular la dosis promedio de la aplicación
        /// </summary>
        /// <param name="sender">Fuente objeto</param>
        /// <param name="e">Fuente de listener</param>
        private void OnCalcDosisPromedio(object sender, EventArgs e)
        {
            // Requires exactly one selected application, whose map must already be drawn in
            // pictureBoxApp.
            if (this.listViewApp.SelectedIndices.Count == 1)
            {
                int i, j, ColorPixel;
                float Area, DestGrados;
                Bitmap bmp2;

                // Hectares per pixel: the map width divided by the picture width gives metres per
                // pixel, which is squared for square metres and divided by 10000 for hectares. For
                // example, 2100 over 210 pixels gives 10 m, then 100 m², then 0.01 ha per pixel.
                Area = (float)(Math.Pow((double)(ShpApp.InfoMap.WidthUtmMaxX / this.pictureBoxApp.Width), 2.0) / 10000.0);
                // Pixels are read from a copy of the displayed image; the copy is disposed after
                // the scan.
                bmp2 = new Bitmap(this.pictureBoxApp.Image);
                System.Drawing.Rectangle bmpSize = new System.Drawing.Rectangle(0, 0, this.pictureBoxApp.Width, this.pictureBoxApp.Height);

                // The totals are reset before accumulating, so repeated clicks do not add up.
                ShpApp.InfoMapSave.Info.AreaTotal = 0.0f;
                ShpApp.InfoMapSave.Info.FertilizanteTotal = 0.0f;

                for (j = 0; j < this.pictureBoxApp.Width; j++)
                {
                    for (i = 0; i < this.pictureBoxApp.Height; i++)
                    {
                        // Alpha is masked off so only RGB is compared. Only pixels exactly equal
                        // to 0xD3D3D3 are skipped; every other pixel counts as covered area, and
                        // ShpApp converts its color to a dose.
                        ColorPixel = bmp2.GetPixel(j, i).ToArgb();
                        ColorPixel = ColorPixel & 0xFFFFFF;
                        if (ColorPixel != 0xD3D3D3)
                        {
                            ShpApp.InfoMapSave.Info.AreaTotal += Area;
                            DestGrados = ShpApp.GetDosisFromColorV2(ColorPixel);
                            // Each counted pixel adds its area times its dose. For example, 500
                            // pixels of 0.01 ha at dose 120 give an AreaTotal of 5 and a
                            // FertilizanteTotal of 600.
                            ShpApp.InfoMapSave.Info.FertilizanteTotal += Area * DestGrados;
                        }
                    }
                }
                bmp2.Dispose();

                // The average dose is total fertilizer over total area, so the example above gives
                // 120.
                ShpApp.InfoMapSave.Info.DosisPromedio = ShpApp.InfoMapSave.Info.FertilizanteTotal / ShpApp.InfoMapSave.Info.AreaTotal;

                // The totals are saved under the application's name and then shown.
                ShpApp.InfoMapSave.SaveToFile(this.listViewApp.Items[this.listViewApp.SelectedIndices[0]].Text);
                this.UpdateInfoApp();
            }
            else
            {
                this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 34); // Seleccione una labor...
            }
        }

        /// <summary>
        /// Actualizar información
        /// </summary>
        /// <param name="sender">Fuente objeto</param>
        /// <param name="e">Fuente de listener</param>
        private void OnUpdate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Cambiar la columna de dosis de la aplicación
        /// </summary>
        /// <param name="sender">Fuente objeto</param>
        /// <param name="e">Fuente de listener</param>
        private void OnEditDosisColumn(object sender, EventArgs e)
        {
            if (this.listViewApp.SelectedIndices.Count == 1)
            {
                // The prompt starts with the column number currently stored in the header.
                CEnterValue EnterValue = new CEnterValue("Columna de dosis", ShpApp.MainFileHeader1.ColDosis.ToString());
                EnterValue.ShowDialog();
                if (EnterValue.Resu)
                {
                    try
                    {
                        // Convert.ToInt32 throws on non-numeric input before the assignment. The
                        // empty catch then leaves both the header and the file unchanged.
                        ShpApp.MainFileHeader1.ColDosis = Convert.ToInt32(EnterValue.ResuValue);
                        // The header is written into the application's .shp file, and the
                        // application is reloaded so the new column takes effect.
                        ShpApp.MainFileHeader1.SaveMainFileHeader(this.FolderDataApp + @"\" + this.listViewApp.Items[this.listViewApp.SelectedIndices[0]].Text + ".shp");
                        this.InfoShowApp(this.listViewApp.Items[this.listViewApp.SelectedIndices[0]].Text);
                    }
                    catch
                    {
                    }
                }
                // The prompt is closed and disposed whether or not a value was accepted.
                EnterValue.Close();
                EnterValue.Dispose();
            }
            else
            {
                this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 34); // Seleccione una labor...
            }
        }

        /// <summary>
        /// Selector de presentación de datos del trabajo.
        /// </summary>
        private void OnPictureClick(object sender, EventArgs e)
        {
            // Clicking the map toggles between full and normal view.
            this.OnBtnFullScreen = !this.OnBtnFullScreen;
            this.MapFullViewChange(this.OnBtnFullScreen);
        }

        /// <summary>
        /// Grab interface
        /// </summary>
        /// <param name="Key">Número de línea del texto</param>
        /// <param name="Idioma">Idioma</param>
        /// <returns>Texto en el idioma</returns>
        private string ReadInfoGestions(int Key, int Idioma)
        {
            // Returns field Idioma + 1 of line Key (zero-based) of the tab-separated
            // TablesUnicode.Bin in the executable folder. For example, Key 27 with Idioma 0 reads
            // the 28th line and returns its second field.
            string resu = string.Empty;
            int contador = 0;
            string[] separador = { "\t" };
            string[] adclil_texto;

            try
            {
                // The file is opened and scanned from the start on every call, including each of
                // the constructor's lookups.
                using (StreamReader myFile = new StreamReader(this.Exepath + @"\TablesUnicode.Bin"))
                {
                    string adclil_texto_total;
                    while ((adclil_texto_total = myFile.ReadLine()) != null)
                    {
                        adclil_texto = adclil_texto_total.Split(separador, StringSplitOptions.None);
                        if (contador == Key)
                        {
                            try
                            {
                                // If the line has too few fields for this language, the result is
                                // "Text pending".
                                resu = adclil_texto[Idioma + 1];
                            }
                            catch
                            {
                                resu = "Text pending";
                            }
                            break;
                        }

                        // The counter tracks lines. A Key beyond the last line leaves the result
                        // as an empty string.
                        contador++;
                    }
                    myFile.Dispose();
                }
            }
            catch
            {
                // A missing or unreadable table file gives "unit".
                resu = "unit";
            }
            return resu;
        }

        /// <summary>
        /// Dejar la aplicación inerte
        /// </summary>
        /// <param name="sender">Fuente objeto</param>
        /// <param name="e">Fuente de listener</param>
        private void OnCloseAppClick(object sender, EventArgs e)
        {
            // Only the state changes; the loaded application stays on screen.
            this.ResuKeyGestionApp = GestionMapStates.Inerte;
        }

        /// <summary>
        /// Borrar la labor o la aplicación seleccionada
        /// </summary>
        private void OnEnterDeleteAppl(object sender, MouseEventArgs e)
        {
            // Deletes a job or an application, depending on the tab. The menu is hidden
            // afterwards, even when the user declines.
            if (this.tabControlJob.SelectedIndex == 0)
            {
                this.DeleteJobFiles();
            }
            else
            {
                this.DeleteApp();
            }
            this.panelEditJob.Visible = false;
        }

        /// <summary>
        /// Mostrar u ocultar el menú de borrado
        /// </summary>
        private void OnContextMenaMostrarShow(object sender, MouseEventArgs e)
        {
            // Each press shows or hides the delete menu.
            this.panelEditJob.Visible = !this.panelEditJob.Visible;
        }

        /// <summary>
        /// Borrar todas las labores o todas las aplicaciones
        /// </summary>
        private void OnEnterCleanAll(object sender, MouseEventArgs e)
        {
            // Clears all jobs or all applications, depending on the tab. The menu is hidden
            // afterwards.
            if (this.tabControlJob.SelectedIndex == 0)
            {
                this.CleanAllJobFiles();
            }
            else
            {
                this.CleanAllApp();
            }
            this.panelEditJob.Visible = false;
        }

        /// <summary>
        /// Actualizar los datos de la aplicación
        /// </summary>
        private void UpdateInfoApp()
        {
            // Area, fertilizer and dose come from the saved info; the shape count comes from the
            // loaded map.
            this.txtAreaHa2.UDato = ShpApp.InfoMapSave.Info.AreaTotal.ToString("0.00");
            this.txtAreaFali2.UDato = ShpApp.InfoMapSave.Info.FertilizanteTotal.ToString("0.00");
            this.txtFertilizante2.UDato = ShpApp.InfoMapSave.Info.DosisPromedio.ToString("0.00");
            this.txtApplOVerl2.UDato = ShpApp.InfoMap.CountShapes.ToString();
        }

        /// <summary>
        /// Coloca la información en la presentación de la aplicación.
        /// </summary>
        /// <param name="Name">Nombre de la aplicación</param>
        private void InfoShowApp(string Name)
        {
            try
            {
                // The name and file creation time are shown first. A missing file throws here and
                // skips everything else in this method.
                this.lblInfoApp.Text = Name + " " + File.GetCreationTime(this.FolderDataApp + @"\" + Name + ".MapJobV1").ToString();
                this.TagLinksDG();      // Mensaje en el título
                this.CounterTimerLoadWorkInfo = 0;

                // Loads the application by name. Polygons are drawn only when ShpApp reports no
                // load error; otherwise MostrarShpErrors explains the failure.
                ShpApp.LoadListsFromFile(Name, false, default(CPointD));
                if (ShpApp.InfoMap.ErrorsShp == ErrorsShpApp.OK)
                {
                    ShpApp.DrawPolygonsGrfLight();
                }
                else
                {
                    this.MostrarShpErrors();
                }
                // The refresh makes the bitmap drawn through GrfApp appear.
                this.pictureBoxApp.Refresh();

                // The saved totals are reset and reread for this name before the displays are
                // updated.
                ShpApp.InfoMapSave.Reset();
                ShpApp.InfoMapSave.GetFromFile(Name);
                this.UpdateInfoApp();

                // Coordinates are shown with six decimals, Y as latitude and X as longitude.
                this.label1.Text = "Latitud: " + ShpApp.InfoMap.PointCentralGrade.Y.ToString("0.000000");
                this.label2.Text = "Longitud: " + ShpApp.InfoMap.PointCentralGrade.X.ToString("0.000000");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Actualizar listas y gráficos de aplicación
        /// </summary>
        private void UpdateAppFileList()
        {
            // The folder is created if missing, so the listing below does not throw on first use.
            if (!System.IO.Directory.Exists(this.FolderDataApp))
            {
                System.IO.Directory.CreateDirectory(this.FolderDataApp);
            }

            ListViewItem listViewItem1;

            string[] Files = System.IO.Directory.GetFiles(this.FolderDataApp);
            this.listViewApp.Items.Clear();
            foreach (string Sec in Files)
            {
                // The extension is compared case-insensitively, so ".mapjobv1" and ".MAPJOBV1"
                // both match.
                if (Path.GetExtension(Sec).ToLower() == ".MapJobV1".ToLower() ||
                    Path.GetExtension(Sec) == ".MapJobV1".ToUpper())
                {
                    listViewItem1 = new ListViewItem();
                    listViewItem1.Text = Path.GetFileNameWithoutExtension(Sec);
                    listViewItem1.BackColor = Color.Beige;
                    listViewItem1.ImageIndex = 0;
                    this.listViewApp.Items.Add(listViewItem1);
                }
            }
        }

        /// <summary>
        /// Abrir la aplicación seleccionada
        /// </summary>
        private void OpenApp()
        {
            // Records the name and the Open state and updates the title. The form stays open.
            if (this.listViewApp.SelectedIndices.Count == 1)
            {
                this.ResuItemSelectedApp = this.listViewApp.Items[this.listViewApp.SelectedIndices[0]].Text;
                this.ResuKeyGestionApp = GestionMapStates.Open;
                this.Mesg.MostrarOK(BackInfoSect.Idioma, 275, 274);
                this.TagLinksDG();
            }
            else
            {
                this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 34); // Seleccione una labor...
            }
        }

        /// <summary>
        /// Alerta que no carga la aplicación
        /// </summary>
        private void MostrarShpErrors()
        {
            // Only the five listed error kinds show a message; any other value shows nothing.
            switch (ShpApp.InfoMap.ErrorsShp)
            {
                case ErrorsShpApp.NotEnoughPoints:
                    Mesg.MostrarOK("Shapefile Error", "El archivo tiene muy pocos puntos "); // Aumentar # de puntos.
                    break;
                case ErrorsShpApp.ProblemTableDosisVsTablePolygone:
                    Mesg.MostrarOK("Shapefile Error", "El archivo para DGPS presenta piezas fuera de lugar, la aplicación no tiene atributos");
                    break;
                case ErrorsShpApp.FalloCargaPoligonos:
                    Mesg.MostrarOK("Shapefile Error", "No carga este tipo de shapefile de forma hijo");
                    break;
                case ErrorsShpApp.PointNotInCuadrante:
                    Mesg.MostrarOK("Shapefile Error", "Todos los puntos de la aplicación no presentan cuadrante");
                    break;
                case ErrorsShpApp.NoMatchTypeShape:
                    Mesg.MostrarOK("Shapefile Error", "El archivo no es un polígono de forma hijo");     // El archivo no es un Shapefile de polígonos.
                    break;
            }
        }

        /// <summary>
        /// Borra toda la aplicación
        /// </summary>
        private void CleanAllApp() // Borrar todas las aplicaciones
        {
            // After confirmation, deletes every file directly in FolderDataApp, whatever its
            // extension, and then rebuilds the list. Subfolders are not touched.
            if (this.Mesg.MostrarSiNo(BackInfoSect.Idioma, 231, 28)) // Realmente desea borrar todas las aplicaciones?
            {
                string[] Files = System.IO.Directory.GetFiles(this.FolderDataApp);
                foreach (string Sec in Files)
                {
                    System.IO.File.Delete(Sec);
                }
                this.UpdateAppFileList();
            }
        }

        /// <summary>
        /// Borrar aplicación
        /// </summary>
        private void DeleteApp()
        {
            // Deletes the four files that share the selected name. Each existence check lets
            // missing parts be skipped.
            if (this.listViewApp.SelectedIndices.Count == 1)
            {
                if (this.Mesg.MostrarSiNo(BackInfoSect.Idioma, 27, 28)) // Realmente desea borrar el archivo?
                {
                    // Borrar shapefiles
                    if (System.IO.File.Exists(this.FolderDataApp + @"\" + this.listViewApp.Items[this.listViewApp.SelectedIndices[0]].Text + ".MapJobV1"))
                    {
                        System.IO.File.Delete(this.FolderDataApp + @"\" + this.listViewApp.Items[this.listViewApp.SelectedIndices[0]].Text + ".MapJobV1");
                    }
                    if (System.IO.File.Exists(this.FolderDataApp + @"\" + this.listViewApp.Items[this.listViewApp.SelectedIndices[0]].Text + ".dbf"))
                    {
                        System.IO.File.Delete(this.FolderDataApp + @"\" + this.listViewApp.Items[this.listViewApp.SelectedIndices[0]].Text + ".dbf");
                    }
                    if (System.IO.File.Exists(this.FolderDataApp + @"\" + this.listViewApp.Items[this.listViewApp.SelectedIndices[0]].Text + ".shp"))
                    {
                        System.IO.File.Delete(this.FolderDataApp + @"\" + this.listViewApp.Items[this.listViewApp.SelectedIndices[0]].Text + ".shp");
                    }
                    if (System.IO.File.Exists(this.FolderDataApp + @"\" + this.listViewApp.Items[this.listViewApp.SelectedIndices[0]].Text + ".shx"))
                    {
                        System.IO.File.Delete(this.FolderDataApp + @"\" + this.listViewApp.Items[this.listViewApp.SelectedIndices[0]].Text + ".shx");
                    }
                    this.UpdateAppFileList();
                }
            }
            else
            {
                this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 3);  // Seleccione una labor...
            }
        }

        /// <summary>
        /// Coloca la información en la presentación del trabajo.
        /// </summary>
        /// <param name="Name">Nombre del trabajo</param>
        private void InfoShowJob(string Name)
        {
            // Loads and shows everything for one job. Any exception silently stops the rest and
            // leaves earlier updates in place.
            try
            {
                ///<summary>
                /// Información en título
                ///</summary>   
                this.lblInfoJob.Text = Name + " " + File.GetCreationTime(this.FolderDataJob + @"\Obras\" + Name + ".mbr").ToString();
                // Updates the title from the current states, which does not depend on Name.
                this.TagLinksDG();      // Mensaje en el título

                ///<summary>
                /// Array todos los objetos
                ///</summary>
                this.txtAreaHa.Enabled = true;
                // The statistic displays start disabled in the designer and are enabled once a job
                // is shown.
                this.txtHecmm.Enabled = true;
                this.txtHecmmCounter.Enabled = true;
                this.txtArea.Enabled = true;
                this.txtFertilizante.Enabled = true;
                this.txtSpeedAvg.Enabled = true;
                this.txtSpeedMax.Enabled = true;
                this.txtTime.Enabled = true;

                ///<summary>
                /// Recargando variables de trabajo
                ///</summary>  
                MapJob.LoadListsFromFileV1(Name);                      // Cargando lista en el objeto
                // MapJob lists were just loaded from the job files. The width is set after
                // loading, so the registry value replaces anything the load set.
                MapJob.WidthWork = (float)BackInfoSect.AnchoLabor;     // Actualizar ancho (Registro)
                MapJob.EnableAllScreen = true;
                // The saved curves are loaded here; they also provide CurvaClass.Hectareas, which
                // is used below.
                CurvaClass.LoadListsFromFile(Name);                    // Cargue de curvas guardadas en disco
                this.DrawMapJob();                                     // Dibujar el mapa
                /// <summary>
                /// Activar grupo de curvas
                /// </summary>      
                this.panelQueryCurv.Enabled = true;

                /// <summary>
                /// Seleccionar el radio de acuerdo a la información del archivo
                /// </summary>
                this.VarGuiaSem = (TypeCuves)MapJob.MainFileHeader.TypeGuie;                // Carga la variable del radio selecionado
                // Setting Checked raises CheckedChanged when the button changes. That handler
                // writes the same TypeGuie back into the header and saves it.
                switch (this.VarGuiaSem)                                                    // Identificando radio por el número
                {
                    case TypeCuves.Headland:
                        this.rbGuiaSem1.Checked = true;                                     // Head seleccionado
                        break;
                    case TypeCuves.CreateAB:
                        this.rbGuiaSem2.Checked = true;                                     // Line seleccionado
                        break;
                    case TypeCuves.CreateAB_Curvy:
                        this.rbGuiaSem3.Checked = true;
                        break;
                    case TypeCuves.ParallelLine:
                        this.rbGuiaSem4.Checked = true;
                        break;
                }

                ///<summary>
                /// Leer información de registro del trabajo.
                ///</summary>     
                this.SeriInfoJob.GetFromFile(Name);
                // The job's stored counters are read before any of the displays below.
                this.txtHecmm.UDato = this.SeriInfoJob.MainInfoRenlarel.LoteMap.Hectareas.ToString("0.00");

                float CadTimer;
                int CadTimerEntero;

                // Time is split into a whole part and minutes. For example, 2.25 gives 2 and 0.25
                // × 60 = 15, shown as "2:15".
                CadTimerEntero = (int)this.SeriInfoJob.MainInfoRenlarel.LoteMap.Tiempo;
                CadTimer = (float)this.SeriInfoJob.MainInfoRenlarel.LoteMap.Tiempo;
                CadTimer -= CadTimerEntero;
                CadTimer = 60 * CadTimer;
                this.txtTime.UDato = CadTimerEntero.ToString() + ":" + CadTimer.ToString("00");

                this.txtSpeedMax.UDato = this.SeriInfoJob.MainInfoRenlarel.LoteMap.SpeedMaxima.ToString("0.00");
                // Hectares per time unit. Zero time gives infinity or NaN, which is replaced by 0.
                double Has = this.SeriInfoJob.MainInfoRenlarel.LoteMap.Hectareas / this.SeriInfoJob.MainInfoRenlarel.LoteMap.Tiempo;
                if (double.IsInfinity(Has) || double.IsNaN(Has))
                {
                    Has = 0.0;
                }
                this.txtSpeedAvg.UDato = Has.ToString("0.00");

                CadTimer = (float)this.SeriInfoJob.MainInfoRenlarel.LoteMap.Fertilizante;
                // Values above 9 are shown as tonnes with one decimal, so 12.34 becomes "012.3".
                // Otherwise the value is multiplied by 1000 and shown as kilograms, so 0.25
                // becomes "250.000".
                if (CadTimer > 9.0)
                {
                    this.txtFertilizante.UUnitText = "Tn Fert.";
                    this.txtFertilizante.UDato = CadTimer.ToString("000.0");
                }
                else
                {
                    CadTimer = CadTimer * 1000;
                    this.txtFertilizante.UUnitText = "Kg Fert.";
                    this.txtFertilizante.UDato = CadTimer.ToString("0.000");
                }

                this.txtAreaHa.UDato = CurvaClass.Hectareas.ToString("0.00");
                // Percent covered, capped at 100: 12 ha worked over 10 ha gives 120, shown as
                // 100.00, and 8 over 10 gives 80.00. With zero curve area, 0/0 is NaN and becomes
                // 0. A positive worked area over zero gives infinity, which the cap turns into 100
                // before the infinity check.
                Has = this.SeriInfoJob.MainInfoRenlarel.LoteMap.Hectareas * 100f / CurvaClass.Hectareas;
                if (Has > 100.0)
                {
                    Has = 100.0;
                }

                if ((double.IsInfinity(Has) || double.IsNaN(Has)))
                {
                    Has = 0.0;
                }
                this.txtHecmmCounter.UDato = Has.ToString("0.00");

                // Excess over 100 percent: 12 over 10 shows 20.00, 8 over 10 shows 0.00, and
                // infinity or NaN show 0.00.
                Has = this.SeriInfoJob.MainInfoRenlarel.LoteMap.Hectareas * 100f / CurvaClass.Hectareas;
                if (Has > 100.0)
                {
                    Has -= 100.0;
                }
                else
                {
                    Has = 0.0;
                }
                if ((double.IsInfinity(Has) || double.IsNaN(Has)))
                {
                    Has = 0.0;
                }
                this.txtArea.UDato = Has.ToString("0.00");
            }
            catch
            {

            }

        }

        /// <summary>
        /// Evento del la ListViewJob
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            ///<summary>
            /// Carga información del trabajo
            ///</summary>
            if (this.listViewJob.SelectedIndices.Count == 1)
            {
                // Shows the job only when exactly one item is selected.
                this.InfoShowJob(this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text);
            }
        }

        /// <summary>
        /// Actualizar labor de lote
        /// </summary>
        private void UpdateFileList()
        {
            // Directory.CreateDirectory returns the Obras folder, creating it when needed, so
            // listing works on first run.
            ListViewItem listViewItem1;

            string[] Files = System.IO.Directory.GetFiles(System.IO.Directory.CreateDirectory(this.FolderDataJob + @"\Obras").FullName);
            this.listViewJob.Items.Clear();
            foreach (string Sec in Files)
            {
                // The extension must be exactly ".mbr" or ".MBR"; other casings are not listed.
                if (Path.GetExtension(Sec) == ".mbr".ToLower() ||
                    Path.GetExtension(Sec) == ".mbr".ToUpper())
                {
                    listViewItem1 = new ListViewItem();
                    listViewItem1.Text = Path.GetFileNameWithoutExtension(Sec);
                    listViewItem1.BackColor = Color.Beige;
                    listViewItem1.ImageIndex = 0;
                    this.listViewJob.Items.Add(listViewItem1);
                }
            }
        }

        /// <summary>
        /// Dibuja el mapa del trabajo con sus guias
        /// </summary>
        private void DrawMapJob()
        {
            // A new bitmap sized to the current picture box is made each time, so both full and
            // normal view get a matching canvas. MapJob.SizeImage follows the same size.
            this.pictureBoxJob.Image = new Bitmap(this.pictureBoxJob.Width, this.pictureBoxJob.Height);
            this.GrfJob = Graphics.FromImage(this.pictureBoxJob.Image);
            MapJob.SizeImage = this.pictureBoxJob.Size;
            // Polygons are drawn first, then the headland, curve and line guides over them. All
            // are positioned from MapJob's centre point and full-screen zoom.
            MapJob.DrawAllPolygonesGrf(this.GrfJob);
            CurvaClass.DrawGuieHeadGrf(MapJob.PointCentralUtmShape, this.GrfJob, this.pictureBoxJob.Size, MapJob.ZoomAllScreenStd);
            CurvaClass.DrawGuieCurveGrf(MapJob.PointCentralUtmShape, this.GrfJob, this.pictureBoxJob.Size, MapJob.ZoomAllScreenStd);
            CurvaClass.DrawGuieLineGrf(MapJob.PointCentralUtmShape, this.GrfJob, this.pictureBoxJob.Size, MapJob.ZoomAllScreenStd);
            // The refresh makes the new bitmap appear.
            this.pictureBoxJob.Refresh();
        }

        /// <summary>
        /// Crear una nueva labor
        /// </summary>
        private void CreateNewJob()
        {
            // After confirmation, prompts for a name. A .mbr of that name already in Obras is
            // refused.
            if (this.Mesg.MostrarSiNo(BackInfoSect.Idioma, 27, 29))
            {
                CCargarText texto = new CCargarText("Nueva labor", string.Empty);
                texto.ShowDialog();
                if (System.IO.File.Exists(this.FolderDataJob + @"\Obras\" + texto.TextIn.Text + ".mbr"))
                {
                    this.Mesg.MostrarOK(BackInfoSect.Idioma, 31, 32); // El nombre especificado ya existe...
                }
                else
                {
                    // No files are created here. The name and New state are recorded, the title is
                    // updated, the controls are hidden, and timerClose is started.
                    this.ResuItemSelectedJob = texto.TextIn.Text;
                    this.ResuKeyGestionJob = GestionMapStates.New;
                    this.TagLinksDG();
                    this.FreezeComponents(false);
                    this.timerClose.Enabled = true;
                }
                // The name prompt is closed in both branches.
                texto.Close();
            }
        }

        /// <summary>
        /// Guarda la imagen de la labor en el USB
        /// </summary>
        private void SaveFromJobToUsb()
        {
            // FlagExit is cleared first, so an earlier export cannot trigger a capture.
            this.FlagExit = false;
            // Export takes two presses. In normal view, the first press switches the selected job
            // to full view; a press while in full view arms the capture.
            if (this.OnBtnFullScreen)
            {
                if (System.IO.Directory.Exists(BackInfoSect.DriveUSB))
                {
                    if (this.listViewJob.SelectedIndices.Count == 1)
                    {
                        if (System.IO.File.Exists(BackInfoSect.DriveUSB + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".jpg"))
                        {
                            if (this.Mesg.MostrarSiNo(BackInfoSect.Idioma, 27, 135)) // El archivo ya existe. Desea sobrescribirlo?
                            {
                                this.FlagExit = true;
                                this.timerInfoNet.Enabled = true;
                            }
                        }
                        else
                        {
                            this.FlagExit = true;
                            this.timerInfoNet.Enabled = true;
                        }

                        // When a capture is armed, the job's .PunPag file is copied to the USB
                        // drive immediately, overwriting any existing copy.
                        if (this.FlagExit && System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".PunPag"))
                        {
                            System.IO.File.Copy(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".PunPag", BackInfoSect.DriveUSB + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".PunPag", true);
                        }
                    }
                    else
                    {
                        this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 3); // Seleccione una labor...
                    }
                }
                else
                {
                    // The USB folder is missing, so the user is told and nothing is armed.
                    this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 133);
                }
            }
            else
            {
                if (this.listViewJob.SelectedIndices.Count == 1)
                {
                    // Full view is entered so the next press captures the enlarged map.
                    this.OnBtnFullScreen = true;
                    this.MapFullViewChange(this.OnBtnFullScreen);
                    this.InfoShowJob(this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text);
                }
                else
                {
                    this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 3); // Seleccione una labor...
                }
            }
        }

        /// <summary>
        /// Abrir la labor seleccionada
        /// </summary>
        private void OpenJob()
        {
            // Opening requires confirmation, then records the name and the Open state. The form
            // stays open.
            if (this.listViewJob.SelectedIndices.Count == 1)
            {
                if (this.Mesg.MostrarSiNo(BackInfoSect.Idioma, 27, 33)) // Preguntar si desea pasar a abrir la faena
                {
                    this.ResuItemSelectedJob = this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text;
                    this.ResuKeyGestionJob = GestionMapStates.Open;
                    this.Mesg.MostrarOK(BackInfoSect.Idioma, 38, 274); // En un instante se cargará los datos...
                    this.TagLinksDG();
                }
            }
            else
            {
                this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 34);// Seleccionar trabajo
            }
        }

        /// <summary>
        /// Borrar todos los archivos de trabajo
        /// </summary>
        private void CleanAllJobFiles()
        {
            // After confirmation, deletes every file under the job folder recursively, Obras
            // included. The folders remain, and the list is rebuilt.
            if (this.Mesg.MostrarSiNo(BackInfoSect.Idioma, 231, 28))
            {
                // Preguntar y si de acuerdo, Borrar todos los archivos de trabajo
                string[] Files = System.IO.Directory.GetFiles(this.FolderDataJob, "*", System.IO.SearchOption.AllDirectories);
                foreach (string Sec in Files)
                {
                    System.IO.File.Delete(Sec);
                }
                this.UpdateFileList();
            }
        }

        /// <summary>
        /// Borrar archivo de trabajo
        /// </summary>
        private void DeleteJobFiles()
        {
            // Deletes the selected job's files by extension: .mbr and .mbr2 from Obras, and the
            // rest from the job folder. Missing files are skipped.
            if (this.listViewJob.SelectedIndices.Count == 1)
            {
                if (this.Mesg.MostrarSiNo(BackInfoSect.Idioma, 27, 28))  // Preguntar y si de acuerdo, borrar archivo
                {
                    // Borrar principales
                    if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".RCK"))
                    {
                        System.IO.File.Delete(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".RCK");
                    }
                    if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".MEMPOI"))
                    {
                        System.IO.File.Delete(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".MEMPOI");
                    }
                    if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".MEMPOIHEAD"))
                    {
                        System.IO.File.Delete(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".MEMPOIHEAD");
                    }
                    if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".LOD"))
                    {
                        System.IO.File.Delete(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".LOD");
                    }
                    if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".KeyTimer"))
                    {
                        System.IO.File.Delete(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".KeyTimer");
                    }
                    if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".CommuInfo"))
                    {
                        System.IO.File.Delete(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".CommuInfo");
                    }
                    // Borrar creación de archivo
                    if (System.IO.File.Exists(this.FolderDataJob + @"\Obras\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".mbr"))
                    {
                        System.IO.File.Delete(this.FolderDataJob + @"\Obras\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".mbr");
                    }
                    if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".dbf"))
                    {
                        System.IO.File.Delete(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".dbf");
                    }
                    if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".shp"))
                    {
                        System.IO.File.Delete(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".shp");
                    }
                    if (System.IO.File.Exists(this.FolderDataJob + @"\Obras\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".mbr2"))
                    {
                        System.IO.File.Delete(this.FolderDataJob + @"\Obras\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".mbr2");
                    }
                    this.UpdateFileList();
                }
            }
            else
            {
                this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 3); // Seleccione una labor...
            }
        }

        /// <summary>
        /// Renombrar archivo de trabajo
        /// </summary>
        private void OnEnterRenameJob(object sender, EventArgs e)
        {
            // LastName keeps the old name for the source paths of the moves.
            string LastName = string.Empty;
            if (this.listViewJob.SelectedIndices.Count == 1)
            {
                // After confirmation, prompts for a new name, prefilled with the current one.
                if (this.Mesg.MostrarSiNo(BackInfoSect.Idioma, 27, 140))  // Preguntar y si de acuerdo, renombrar archivo
                {
                    LastName = this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text;
                    CCargarText texto = new CCargarText("Ingresar el nombre del archivo", LastName); //Ingresar el nombre del archivo
                    texto.ShowDialog();
                    // Preguntar si existe el nuevo archivo
                    if (System.IO.File.Exists(this.FolderDataJob + @"\Obras\" + texto.TextIn.Text + ".mbr"))
                    {
                        // The new name already has a .mbr, so no file is moved.
                        this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 32); // El nombre especificado ya existe...
                    }
                    else
                    {
                        // Each existing file of the old name is moved to the new name in the same
                        // folder. This covers the same set as DeleteJobFiles plus .PunPag.
                        if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".RCK"))
                        {
                            System.IO.File.Move(this.FolderDataJob + @"\" + LastName + ".RCK", this.FolderDataJob + @"\" + texto.TextIn.Text + ".RCK");
                        }
                        if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".MEMPOI"))
                        {
                            System.IO.File.Move(this.FolderDataJob + @"\" + LastName + ".MEMPOI", this.FolderDataJob + @"\" + texto.TextIn.Text + ".MEMPOI");
                        }
                        if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".MEMPOIHEAD"))
                        {
                            System.IO.File.Move(this.FolderDataJob + @"\" + LastName + ".MEMPOIHEAD", this.FolderDataJob + @"\" + texto.TextIn.Text + ".MEMPOIHEAD");
                        }
                        if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".LOD"))
                        {
                            System.IO.File.Move(this.FolderDataJob + @"\" + LastName + ".LOD", this.FolderDataJob + @"\" + texto.TextIn.Text + ".LOD");
                        }
                        if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".KeyTimer"))
                        {
                            System.IO.File.Move(this.FolderDataJob + @"\" + LastName + ".KeyTimer", this.FolderDataJob + @"\" + texto.TextIn.Text + ".KeyTimer");
                        }
                        if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".CommuInfo"))
                        {
                            System.IO.File.Move(this.FolderDataJob + @"\" + LastName + ".CommuInfo", this.FolderDataJob + @"\" + texto.TextIn.Text + ".CommuInfo");
                        }
                        if (System.IO.File.Exists(this.FolderDataJob + @"\Obras\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".mbr"))
                        {
                            System.IO.File.Move(this.FolderDataJob + @"\Obras\" + LastName + ".mbr", this.FolderDataJob + @"\Obras\" + texto.TextIn.Text + ".mbr");
                        }
                        if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".dbf"))
                        {
                            System.IO.File.Move(this.FolderDataJob + @"\" + LastName + ".dbf", this.FolderDataJob + @"\" + texto.TextIn.Text + ".dbf");
                        }
                        if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".shp"))
                        {
                            System.IO.File.Move(this.FolderDataJob + @"\" + LastName + ".shp", this.FolderDataJob + @"\" + texto.TextIn.Text + ".shp");
                        }
                        if (System.IO.File.Exists(this.FolderDataJob + @"\Obras\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".mbr2"))
                        {
                            System.IO.File.Move(this.FolderDataJob + @"\Obras\" + LastName + ".mbr2", this.FolderDataJob + @"\Obras\" + texto.TextIn.Text + ".mbr2");
                        }
                        if (System.IO.File.Exists(this.FolderDataJob + @"\" + this.listViewJob.Items[this.listViewJob.SelectedIndices[0]].Text + ".PunPag"))
                        {
                            System.IO.File.Move(this.FolderDataJob + @"\" + LastName + ".PunPag", this.FolderDataJob + @"\" + texto.TextIn.Text + ".PunPag");
                        }

                        // After the moves, the renamed job becomes the selected job in the Open
                        // state.
                        this.ResuItemSelectedJob = texto.TextIn.Text;
                        this.ResuKeyGestionJob = GestionMapStates.Open;

                    }
                    texto.Close();

                    // The list is rebuilt and the job is shown under ResuItemSelectedJob, which
                    // stays unchanged when the new name was refused.
                    this.UpdateFileList();
                    this.InfoShowJob(this.ResuItemSelectedJob);
                }
            }
            else
            {
                this.Mesg.MostrarOK(BackInfoSect.Idioma, 27, 34); // Seleccione una labor...
            }
        }

        /// <summary>
        /// Dejar la labor inerte
        /// </summary>
        private void OnCloseJobClick(object sender, EventArgs e)
        {
            // Only the job state is reset; the loaded map data stays in MapJob.
            this.ResuKeyGestionJob = GestionMapStates.Inerte;
        }
    }
}
