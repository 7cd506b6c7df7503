/*
 * Draws a panel with a colored header band holding a centered title and, below it, a data value
 * followed by its unit, the pair centered as one block. All drawing goes into an off-screen
 * bitmap. Each property setter stores its value, calls PosicionTextos when sizes or texts may
 * change, then calls DibujarControl, which repaints the bitmap and invalidates so OnPaint copies
 * it to the screen. Title and unit texts can instead be loaded from a tab-separated Textos.txt
 * next to the assembly, picked by a line number and a language column. PosicionTextos only works
 * once the bitmap exists, since it measures text with the bitmap's Graphics.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace _TeclaFP_B_V1
{
    /// <summary>
    /// Modelo basico para panel único con título, dato y unidad.
    /// </summary>
    public class TeclaFPB : System.Windows.Forms.UserControl
    {
        #region Variables Locales

        #region Manejo del idioma

        /// <summary>
        /// Language column offset: loadTranslation reads field idima + 1 of a line, so 0 selects
        /// the second tab-separated field.
        /// </summary>
        private int idima = 0;
        private System.IO.StreamReader sr;
        /// <summary>
        /// Full path of Textos.txt, set in the constructor and opened anew on every loadTranslation
        /// call.
        /// </summary>
        private string sFile;

        #endregion

        #region posiciones de textos
        /// <summary>
        /// Holds the measured sizes and top-left drawing points of the three texts; PosicionTextos
        /// writes them and DibujarControl reads them.
        /// </summary>
        public class CPositionTexts
        {
            public float TitleX = 0;
            public float TitleY = 0;
            public float TitleHeight = 0;
            public float TitleWidth = 0;

            public float DatoX = 0;
            public float DatoY = 0;
            public float DatoHeight = 0;
            public float DatoWidth = 0;

            public float UnitX = 0;
            public float UnitY = 0;
            public float UnitHeight = 0;
            public float UnitWidth = 0;
        }
        private CPositionTexts OPositionTexts = new CPositionTexts();
        #endregion

        #region BackGround
        /// <summary>
        /// Image the whole control is drawn into; it is recreated at the control size on every
        /// non-empty resize and copied to the screen in OnPaint.
        /// </summary>
        System.Drawing.Bitmap ImPrimaria;
        System.Drawing.Graphics GraphicsPrimaria;
        private Color _BackColor = Color.White;
        /// <summary>
        /// Each brush is rebuilt whenever its color property changes, and the old one is disposed
        /// first.
        /// </summary>
        private SolidBrush SolidBrushBackColor;
        /// <summary>
        /// Horizontal gap in pixels between the data text and the unit text.
        /// </summary>
        private int _UMargenDatoUnit = 6;
        /// <summary>
        /// Height in pixels of the header band; the title is centered inside it, and the data and
        /// unit are centered in the area below it.
        /// </summary>
        private int _URotuloHeight = 16;
        private Color _URotuloColor = Color.White;
        private SolidBrush SolidBrushURotuloColor = new SolidBrush(Color.White);
        #endregion

        #region Title
        private string _UTitleText = "Título";
        /// <summary>
        /// When not -1, setting UTitleNum or UIdioma replaces _UTitleText with that line of
        /// Textos.txt.
        /// </summary>
        private int _UTitleNum = -1;
        private System.Drawing.SolidBrush SolidBrushTitleColor = new SolidBrush(Color.Black);
        private Color _UTitleColor = Color.Black;
        private Font _UTitleFont = new Font("Arial", 12, FontStyle.Bold);
        #endregion

        #region Dato
        private System.Drawing.SolidBrush SolidBrushDatoColor = new SolidBrush(Color.White);
        private Color _UDatoColor = Color.White;
        private string _UDato = "0";
        private Font _UDatoFont = new Font("Arial", 16, FontStyle.Bold);
        #endregion

        #region Unidad
        private string _UUnitText = "Unidades";
        /// <summary>
        /// When not -1, setting UUnitNum or UIdioma replaces _UUnitText with that line of
        /// Textos.txt.
        /// </summary>
        private int _UUnitNum = -1;
        private System.Drawing.SolidBrush SolidBrushUnitColor = new SolidBrush(Color.White);
        private Color _UUnitColor = Color.White;
        private Font _UUnitFont = new Font("Arial", 14, FontStyle.Bold);
        #endregion

        private System.ComponentModel.IContainer components = null;

        #endregion

        public TeclaFPB()
            : base()
        {
            // Initialize the component.
            InitializeComponent();

            // CodeBase is a file URI; Uri.LocalPath turns it into a file path, so Textos.txt is
            // looked up in the assembly's folder.
            string sDirectorio = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            this.sFile = sDirectorio + "\\Textos.txt";
            //heading
            ImPrimaria = new System.Drawing.Bitmap(this.Width, this.Height);
            GraphicsPrimaria = System.Drawing.Graphics.FromImage(ImPrimaria);
            // InitializeComponent already set BackColor while no bitmap existed, so the redraw it
            // triggered threw and was swallowed. The brush is rebuilt here from the stored color,
            // and the first real drawing follows.
            SolidBrushBackColor = new System.Drawing.SolidBrush(this.BackColor);
            //fin heading
            this.PosicionTextos();
            this.DibujarControl();
        }

        /// <summary>
        /// Declared without override, so it hides the inherited Control.BackColor. Only this value
        /// colors the bitmap, and the base background is never painted because OnPaintBackground is
        /// empty.
        /// </summary>
        public Color BackColor
        {
            get { return _BackColor; }
            set
            {
                this._BackColor = value;
                if (SolidBrushBackColor != null) SolidBrushBackColor.Dispose();
                SolidBrushBackColor = new System.Drawing.SolidBrush(_BackColor);
                DibujarControl();
            }
        }
        public int UMargenDatoUnit
        {
            get { return _UMargenDatoUnit; }
            set { this._UMargenDatoUnit = value; this.PosicionTextos(); DibujarControl(); }
        }
        public int URotuloHeight
        {
            get { return _URotuloHeight; }
            set { this._URotuloHeight = value; this.PosicionTextos(); DibujarControl(); }
        }
        public Color URotuloColor
        {
            get { return _URotuloColor; }
            set { this._URotuloColor = value; SolidBrushURotuloColor.Dispose(); SolidBrushURotuloColor = new SolidBrush(_URotuloColor); DibujarControl(); }
        }

        public string UTitleText
        {
            get { return _UTitleText; }
            set { this._UTitleText = value; this.PosicionTextos(); DibujarControl(); }
        }
        /// <summary>
        /// A value other than -1 loads that line of Textos.txt, in the current language, as the
        /// title; -1 keeps the current text. A later UTitleText assignment wins until UIdioma or
        /// UTitleNum is set again.
        /// </summary>
        public int UTitleNum
        {
            get { return _UTitleNum; }
            set
            {
                this._UTitleNum = value;
                if (this._UTitleNum != -1)
                {
                    this._UTitleText = loadTranslation(this._UTitleNum);
                }
                this.PosicionTextos();
                DibujarControl();
            }
        }
        public Font UTitleFont
        {
            get { return _UTitleFont; }
            set { this._UTitleFont = value; this.PosicionTextos(); DibujarControl(); }
        }

        /// <summary>
        /// Switches the column read from Textos.txt and reloads the title and unit where they have
        /// a line number. For example, UIdioma 2 with UUnitNum 5 reads the fourth field of the
        /// sixth line.
        /// </summary>
        public int UIdioma
        {
            get { return this.idima; }
            set
            {
                this.idima = value;
                if (this._UTitleNum != -1)
                {
                    this._UTitleText = loadTranslation(this._UTitleNum);
                }
                if (this._UUnitNum != -1)
                {
                    this._UUnitText = loadTranslation(this._UUnitNum);
                }
                this.PosicionTextos();
                DibujarControl();
            }
        }

        public Color UTitleColor
        {
            get { return _UTitleColor; }
            set { this._UTitleColor = value; this.SolidBrushTitleColor.Dispose(); this.SolidBrushTitleColor = new System.Drawing.SolidBrush(_UTitleColor); DibujarControl(); }
        }

        public string UDato
        {
            get { return _UDato; }
            set { this._UDato = value; this.PosicionTextos(); DibujarControl(); }
        }
        public Font UDatoFont
        {
            get { return _UDatoFont; }
            set { this._UDatoFont = value; this.PosicionTextos(); DibujarControl(); }
        }
        public Color UDatoColor
        {
            get { return _UDatoColor; }
            set { this._UDatoColor = value; this.SolidBrushDatoColor.Dispose(); this.SolidBrushDatoColor = new System.Drawing.SolidBrush(_UDatoColor); DibujarControl(); }
        }

        public string UUnitText
        {
            get { return _UUnitText; }
            set { this._UUnitText = value; this.PosicionTextos(); DibujarControl(); }
        }
        /// <summary>
        /// Works like UTitleNum, for the unit text.
        /// </summary>
        public int UUnitNum
        {
            get { return _UUnitNum; }
            set
            {
                this._UUnitNum = value;
                if (this._UUnitNum != -1)
                {
                    this._UUnitText = loadTranslation(this._UUnitNum);
                }
                this.PosicionTextos();
                DibujarControl();
            }
        }
        public Font UUnitFont
        {
            get { return _UUnitFont; }
            set { this._UUnitFont = value; this.PosicionTextos(); DibujarControl(); }
        }
        public Color UUnitColor
        {
            get { return _UUnitColor; }
            set { this._UUnitColor = value; this.SolidBrushUnitColor.Dispose(); this.SolidBrushUnitColor = new System.Drawing.SolidBrush(_UUnitColor); DibujarControl(); }
        }

        private void TeclaFPB_Resize(object sender, EventArgs e)
        {
            // A Bitmap cannot be created with a zero width or height, so a collapsed control keeps
            // its previous image.
            if (this.Width <= 0 || this.Height <= 0) return;
            if (GraphicsPrimaria != null) GraphicsPrimaria.Dispose();
            if (ImPrimaria != null) ImPrimaria.Dispose();
            // The new bitmap matches the new size, and positions are recomputed because all
            // centering depends on Width and Height.
            ImPrimaria = new System.Drawing.Bitmap(this.Width, this.Height);
            GraphicsPrimaria = System.Drawing.Graphics.FromImage(ImPrimaria);
            PosicionTextos();
            DibujarControl();
        }

        /// <summary>
        /// Left empty so the base class erases nothing; the bitmap drawn in OnPaint covers the
        /// whole client area.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(ImPrimaria, 0, 0);
            base.OnPaint(e);
        }

        /// <summary>
        /// Posición de los textos de forma centrada en el control
        /// </summary>
        private void PosicionTextos()
        {
            // The title is centered in the header band. Data and unit sit side by side with the
            // margin between them, the pair centered horizontally and each text centered
            // vertically below the band. Example: Width 200, Height 80, band 16, margin 6, data
            // 40×25, unit 60×22 give DatoX = (200−6−40−60)/2 = 47, UnitX = 47+40+6 = 93, DatoY =
            // 16+(80−16−25)/2 = 35.5, UnitY = 16+(80−16−22)/2 = 37. Texts wider than the control
            // get a negative X.
            try
            {
                // The unit is measured before the data position is computed, since DatoX uses the
                // unit width. Any exception here, such as before the bitmap exists, is swallowed
                // and the previous positions stay.
                OPositionTexts.UnitHeight = GraphicsPrimaria.MeasureString(_UUnitText, _UUnitFont).Height;
                OPositionTexts.UnitWidth = GraphicsPrimaria.MeasureString(_UUnitText, _UUnitFont).Width;

                OPositionTexts.TitleHeight = GraphicsPrimaria.MeasureString(_UTitleText, _UTitleFont).Height;
                OPositionTexts.TitleWidth = GraphicsPrimaria.MeasureString(_UTitleText, _UTitleFont).Width;
                // A title taller than the band gets a negative TitleY: height 18 in a band of 16
                // gives −1.
                OPositionTexts.TitleY = (this._URotuloHeight - OPositionTexts.TitleHeight) / 2;
                OPositionTexts.TitleX = (this.Width - OPositionTexts.TitleWidth) / 2;

                OPositionTexts.DatoHeight = GraphicsPrimaria.MeasureString(_UDato, _UDatoFont).Height;
                OPositionTexts.DatoWidth = GraphicsPrimaria.MeasureString(_UDato, _UDatoFont).Width;
                float dato_units_y_center = (float)(this.Height - _URotuloHeight - OPositionTexts.DatoHeight) / 2;
                OPositionTexts.DatoY = (float)this._URotuloHeight + dato_units_y_center;
                float dato_units_x_center = (float)(this.Width - this._UMargenDatoUnit - OPositionTexts.DatoWidth - OPositionTexts.UnitWidth) / 2;
                OPositionTexts.DatoX = dato_units_x_center;

                OPositionTexts.UnitX = dato_units_x_center + OPositionTexts.DatoWidth + this._UMargenDatoUnit;
                dato_units_y_center = (float)(this.Height - _URotuloHeight - OPositionTexts.UnitHeight) / 2;
                OPositionTexts.UnitY = (float)this._URotuloHeight + dato_units_y_center;

            }
            catch { }
        }

        private void DibujarControl()
        {
            try
            {
                // The background fills the whole bitmap, then the header band covers its top
                // strip, and the texts are drawn last so nothing paints over them.
                GraphicsPrimaria.FillRectangle(SolidBrushBackColor, 0, 0, this.Width, this.Height);
                GraphicsPrimaria.FillRectangle(SolidBrushURotuloColor, 0, 0, this.Width, this._URotuloHeight);

                GraphicsPrimaria.DrawString(_UDato, _UDatoFont, SolidBrushDatoColor,
                    OPositionTexts.DatoX, OPositionTexts.DatoY); //Dato
                GraphicsPrimaria.DrawString(this._UTitleText, _UTitleFont, SolidBrushTitleColor,
                    OPositionTexts.TitleX, OPositionTexts.TitleY); //Título
                GraphicsPrimaria.DrawString(this._UUnitText, _UUnitFont, SolidBrushUnitColor,
                    OPositionTexts.UnitX, OPositionTexts.UnitY); //Unidades

                // Only marks the control for repainting; OnPaint then copies the finished bitmap.
                // Exceptions, such as a missing bitmap, are swallowed and the old image remains.
                this.Invalidate();
            }
            catch { }
        }

        /// <summary>
        /// Opens the file on each call and scans lines, counted from 0, up to index linetoread.
        /// Example: idima 1 and linetoread 2 with a third line "a\tb\tc" return "c". The result is
        /// "Incorrect Translation" when that line has too few fields, an empty string when the file
        /// has fewer lines, and "Can´t load Translation" when the file cannot be opened or read.
        /// </summary>
        private string loadTranslation(int linetoread)
        {
            string sline = String.Empty;
            string sread;
            int iline = 0;
            try
            {
                using (this.sr = new StreamReader(this.sFile))
                {
                    while ((sread = sr.ReadLine()) != null)
                    {
                        string[] sSplitLine = sread.Split('\t');
                        if (iline == linetoread)
                        {
                            try
                            {
                                sline = sSplitLine[idima + 1];
                                break;
                            }
                            catch
                            {
                                sline = "Incorrect Translation";
                                break;
                            }
                        }
                        iline++;
                    }
                    sr.Dispose();
                    return sline;
                }
            }
            catch
            {
                return "Can´t load Translation";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The bitmap, its Graphics and all brushes are released only on explicit disposal, not
            // on the finalizer path.
            if (disposing)
            {
                if (GraphicsPrimaria != null) GraphicsPrimaria.Dispose();
                if (ImPrimaria != null) ImPrimaria.Dispose();
                if (SolidBrushBackColor != null) SolidBrushBackColor.Dispose();
                if (SolidBrushURotuloColor != null) SolidBrushURotuloColor.Dispose();
                if (SolidBrushTitleColor != null) SolidBrushTitleColor.Dispose();
                if (SolidBrushDatoColor != null) SolidBrushDatoColor.Dispose();
                if (SolidBrushUnitColor != null) SolidBrushUnitColor.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeclaFPB));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Navy;
            this.Name = "TeclaFPB";
            resources.ApplyResources(this, "$this");
            this.Resize += new System.EventHandler(this.TeclaFPB_Resize);
            this.ResumeLayout(false);
        }
    }

}
