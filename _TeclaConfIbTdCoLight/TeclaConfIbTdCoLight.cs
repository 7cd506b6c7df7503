/*
 * A WinForms user control that draws a key face showing a title, an optional second title, a value
 * with its unit and an optional icon, all over a background image or colour. Everything is drawn
 * into an off-screen bitmap, and OnPaint only copies that bitmap to the screen. CalcPosition works
 * out the horizontal layout from measured text widths, and Repaint redraws the bitmap and
 * refreshes the control. Property setters store their value and, while ModeEdit is true, run
 * CalcPosition and Repaint, so design changes show at once. Dato, ImageIconoSelect and ModeEdit
 * always redraw, and EditNumber updates Dato from a dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CargarNum = CMensajesFP.CEnterValue;

namespace _TeclaConfIbTdCoLight
{
    /// <summary>
    /// Layout state lives in private fields and _Positions, and the visible image lives in
    /// _Temporal, so the fields have to be redrawn into the bitmap before a change appears.
    /// </summary>
    public class TeclaConfIbTdCoLight : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Off-screen buffer the size of the control, recreated on every resize; _CanvasTemporal
        /// draws into it, and CalcPosition also uses it to measure text.
        /// </summary>
        Bitmap _Temporal;
        Graphics _CanvasTemporal;

        /// <summary>
        /// Layout result filled by CalcPosition; Repaint reads the X values from here, while Y
        /// values come from the separate *Y fields.
        /// </summary>
        public class CPositionTexts
        {
            public float Title0X;
            public float Title0Y;
            public float Title0Height;
            public float Title0Width;
            public float Title1X;
            public float Title1Y;
            public float Title1Height;
            public float Title1Width;
            public float DatoX;
            public float DatoY;
            public float DatoHeight;
            public float DatoWidth;
            public float UnitX;
            public float UnitY;
            public float UnitHeight;
            public float UnitWidth;
            public float IconoY;
            public float IconoX;
        }

        private CPositionTexts _Positions = new CPositionTexts();

        /// <summary>
        /// When false, most setters only store the value, and the control is not redrawn until
        /// Dato, ImageIconoSelect, ModeEdit, a resize or UpdateAll triggers Repaint.
        /// </summary>
        bool _ModeEdit;

        // Title0
        Int32 _Title0Y = 12;
        string _Title0Text = "Title";
        int _Title0Num = 1;
        SolidBrush _Title0Brush = new SolidBrush(Color.White);
        Font _Title0Font = new Font("Arial", 14, FontStyle.Bold);
        Color _Title0Color = Color.White;


        // Title1
        bool _Title1Enabled;
        /// <summary>
        /// Overwritten with 25 whenever Title1Enabled is set to true.
        /// </summary>
        int _Title1Y = 5;
        string _Title1Text = string.Empty;
        int _Title1Num = 1;
        SolidBrush _Title1Brush = new SolidBrush(Color.White);
        Font _Title1Font = new Font("Arial", 14, FontStyle.Bold);
        Color _Title1Color = Color.White;

        // Dato
        int _DatoY = 55;
        string _Dato = "99";
        SolidBrush _DatoBrush = new SolidBrush(Color.Black);
        Font _DatoFont = new Font("Arial", 28, FontStyle.Bold);
        Color _DatoColor = Color.Black;

        // Unit
        int _UnitY = 72;
        string _UnitText = "°C";
        int _UnitNum = 1;
        Font _UnitFont = new Font("Arial", 14, FontStyle.Bold);
        SolidBrush _UnitBrush = new SolidBrush(Color.White);
        Color _UnitColor = Color.White;

        // Icono
        bool _ImageIconoEnabled;
        int _ImageIconoY = 55;
        Image _ImageIcono0;
        Image _ImageIcono1;
        /// <summary>
        /// Chooses which icon Repaint draws: _ImageIcono1 when true, _ImageIcono0 when false.
        /// </summary>
        bool _ImageIconoSelect;

        /// <summary>
        /// Horizontal gap placed between the value text and the unit text when CalcPosition centres
        /// them as one group.
        /// </summary>
        int _MargenDatoUnit = 2;


        /// <summary>
        /// InitializeComponent runs first so the size from the resources is applied before the
        /// buffer is created at Width by Height.
        /// </summary>
        public TeclaConfIbTdCoLight()
        {
            InitializeComponent();

            // Bitmap and Graphics
            _Temporal = new Bitmap(Width, Height);
            _CanvasTemporal = Graphics.FromImage(_Temporal);

            // Going through the property rather than the field runs CalcPosition and Repaint once,
            // so the buffer holds a complete first image.
            ModeEdit = false;
        }


        /// <summary>
        /// Brushes replaced by the colour setters are disposed at that moment, so only the current
        /// four need disposing here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (_CanvasTemporal != null) _CanvasTemporal.Dispose();
                if (_Temporal != null) _Temporal.Dispose();
                _Title0Brush.Dispose();
                _Title1Brush.Dispose();
                _DatoBrush.Dispose();
                _UnitBrush.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeclaConfIbTdCoLight));
            this.SuspendLayout();
            // 
            // TeclaConfIbTdCoLight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Name = "TeclaConfIbTdCoLight";
            resources.ApplyResources(this, "$this");
            this.Resize += new System.EventHandler(TeclaConfIbTdCoLight_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        #region // Estilo

        /// <summary>
        /// Creates the new bitmap and canvas before disposing the old ones, so the fields never
        /// point at disposed objects; then lays out and redraws at the new size.
        /// </summary>
        private void TeclaConfIbTdCoLight_Resize(object sender, EventArgs e)
        {
            Bitmap oldTemporal = _Temporal;
            Graphics oldCanvas = _CanvasTemporal;
            _Temporal = new Bitmap(Width, Height);
            _CanvasTemporal = Graphics.FromImage(_Temporal);
            if (oldCanvas != null) oldCanvas.Dispose();
            if (oldTemporal != null) oldTemporal.Dispose();

            CalcPosition();
            Repaint();
        }

        public bool EditNumber(string Title, string Value)
        {
            CargarNum edit = new CargarNum(Title, Value);
            edit.ShowDialog();

            if (edit.Resu)
            {
                try
                {
                    // The converted number is discarded; this call only checks the text, using the
                    // current culture's number format.
                    Convert.ToDouble(edit.ResuValue);
                    // Setting the property rather than _Dato recalculates the layout and repaints
                    // even when ModeEdit is false.
                    Dato = edit.ResuValue;
                }
                catch
                {
                    // Marks the dialog as failed so that the returned flag reflects the rejected
                    // input.
                    edit.Resu = false;
                }
            }
            // Read before Close and Dispose so the result no longer depends on the dialog object.
            bool sonido = edit.Resu;

            edit.Close();
            edit.Dispose();

            return sonido;
        }

        /// <summary>
        /// The background is not erased because OnPaint copies a bitmap covering the whole control,
        /// and skipping the erase avoids a visible clear before each copy.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Del mismo modo, vacíamos el evento OnPaintBackground.
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The buffer already holds the finished image, so painting is a single copy at the
            // origin.
            e.Graphics.DrawImage(_Temporal, 0, 0);

            base.OnPaint(e);
        }


        #endregion

        #region // Metodos

        /// <summary>
        /// Each text is measured with its font; titles are centred on their own, while value and
        /// unit are centred as one group. For example, Width 100 and a title 50 wide give Title0X =
        /// (100 - 50) / 2 = 25.
        /// </summary>
        private void CalcPosition()
        {
            try
            {
                _Positions.Title0Height = _CanvasTemporal.MeasureString(_Title0Text, _Title0Font).Height;
                _Positions.Title0Width = _CanvasTemporal.MeasureString(_Title0Text, _Title0Font).Width;
                _Positions.Title0X = (Width - _Positions.Title0Width) / 2;

                _Positions.Title1Height = _CanvasTemporal.MeasureString(_Title1Text, _Title1Font).Height;
                _Positions.Title1Width = _CanvasTemporal.MeasureString(_Title1Text, _Title1Font).Width;
                _Positions.Title1X = (Width - _Positions.Title1Width) / 2;

                _Positions.DatoHeight = _CanvasTemporal.MeasureString(Dato, _DatoFont).Height;
                _Positions.DatoWidth = _CanvasTemporal.MeasureString(Dato, _DatoFont).Width;

                _Positions.UnitHeight = _CanvasTemporal.MeasureString(_UnitText, _UnitFont).Height;
                _Positions.UnitWidth = _CanvasTemporal.MeasureString(_UnitText, _UnitFont).Width;

                // Width 100, DatoWidth 40, margin 2 and UnitWidth 20 give DatoX = (100 - 40 - 2 -
                // 20) / 2 = 19 and UnitX = 19 + 40 + 2 = 61, so the pair spans 19 to 81 and sits
                // centred.
                _Positions.DatoX = (Width - _Positions.DatoWidth - _MargenDatoUnit - _Positions.UnitWidth) / 2;
                _Positions.UnitX = _Positions.DatoX + _Positions.DatoWidth + _MargenDatoUnit;

                // Computed last, so when _ImageIcono0 is null the exception is caught below after
                // all text positions are stored; both operands are int, so (100 - 33) / 2 gives 33
                // with the fraction dropped.
                _Positions.IconoX = (Width - _ImageIcono0.Width) / 2;
            }
            catch { }
        }

        /// <summary>
        /// Draws layers in order, so later items cover earlier ones: background, icon, Title0,
        /// Title1 if enabled, value and unit. Any exception ends drawing at that point and skips
        /// Refresh.
        /// </summary>
        private void Repaint()
        {
            try
            {
                // Background
                if (_ImageBack0 != null)
                {
                    // The image is drawn at its own size from the top-left corner; if it is
                    // smaller than the control, parts of the previous frame stay visible.
                    _CanvasTemporal.DrawImage(_ImageBack0, 0, 0);
                }
                else
                {
                    _CanvasTemporal.Clear(BackColor);
                }

                // Icono
                if (_ImageIconoEnabled)
                {
                    // Both icons share IconoX, which CalcPosition derives from _ImageIcono0's
                    // width only.
                    if (_ImageIconoSelect)
                    {
                        _CanvasTemporal.DrawImage(_ImageIcono1, (int)_Positions.IconoX, (int)_ImageIconoY);
                    }
                    else
                    {
                        _CanvasTemporal.DrawImage(_ImageIcono0, (int)_Positions.IconoX, (int)_ImageIconoY);
                    }
                }

                // Title0
                _CanvasTemporal.DrawString(_Title0Text, _Title0Font, _Title0Brush, _Positions.Title0X, _Title0Y);

                // Title1
                if (_Title1Enabled)
                {
                    _CanvasTemporal.DrawString(_Title1Text, _Title1Font, _Title1Brush, _Positions.Title1X, _Title1Y);
                }

                // Dato
                _CanvasTemporal.DrawString(_Dato, _DatoFont, _DatoBrush, _Positions.DatoX, _DatoY);

                // Unidad
                _CanvasTemporal.DrawString(_UnitText, _UnitFont, _UnitBrush, _Positions.UnitX, _UnitY);

                // Refresh invalidates and paints straight away, so OnPaint copies the new buffer
                // before Repaint returns.
                Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Redraws with the current layout without recalculating it; after setters called while
        /// ModeEdit was false, only the fields those setters changed appear, and positions stay as
        /// last calculated.
        /// </summary>
        public void UpdateAll()
        {
            Repaint();
        }


        #endregion

        #region // Propiedades

        /// <summary>
        /// Unlike the other gated setters, this one always relayouts and repaints, so switching
        /// edit mode either way shows the current state.
        /// </summary>
        public bool ModeEdit
        {
            get { return _ModeEdit; }
            set
            {
                _ModeEdit = value;
                CalcPosition();
                Repaint();
            }
        }

        // Title0

        public int Title0Y
        {
            get { return _Title0Y; }
            set
            {
                // Same pattern as most setters: store the value, then relayout and repaint only in
                // edit mode.
                _Title0Y = value;
                if (_ModeEdit)
                {
                    CalcPosition();
                    Repaint();
                }
            }
        }

        public string Title0Text
        {
            get { return _Title0Text; }
            set
            {
                _Title0Text = value;
                if (_ModeEdit)
                {
                    CalcPosition();
                    Repaint();
                }
            }
        }

        public Int32 Title0Num
        {
            get { return _Title0Num; }
            set { _Title0Num = value; }
        }

        public Font Title0Font
        {
            get { return _Title0Font; }
            set
            {
                _Title0Font = value;
                if (_ModeEdit)
                {
                    CalcPosition();
                    Repaint();
                }
            }
        }

        /// <summary>
        /// The brush is rebuilt because Repaint draws with the brush, not the colour; no relayout
        /// is needed since colour does not change text size.
        /// </summary>
        public Color Title0Color
        {
            get { return _Title0Color; }
            set
            {
                _Title0Color = value;
                _Title0Brush.Dispose();
                _Title0Brush = new SolidBrush(_Title0Color);
                if (_ModeEdit)
                {
                    Repaint();
                }
            }
        }


        //Title1

        public bool Title1Enabled
        {
            get { return _Title1Enabled; }
            set
            {
                _Title1Enabled = value;

                // Sets the title positions directly: 12 with one title, or 5 and 25 when stacking
                // two. This overrides any Title0Y or Title1Y set earlier, so those need to be set
                // after this property.
                if (_Title1Enabled == false)
                {
                    _Title0Y = 12;
                }
                else
                {
                    _Title0Y = 5;
                    _Title1Y = 25;
                }

                if (_ModeEdit)
                {
                    CalcPosition();
                    Repaint();
                }
            }
        }

        public int Title1Y
        {
            get { return _Title1Y; }
            set
            {
                _Title1Y = value;
                if (_ModeEdit)
                {
                    CalcPosition();
                    Repaint();
                }
            }
        }

        public string Title1Text
        {
            get { return _Title1Text; }
            set
            {
                _Title1Text = value;
                if (_ModeEdit)
                {
                    CalcPosition();
                    Repaint();
                }
            }
        }

        public int Title1Num
        {
            get { return _Title1Num; }
            set { _Title1Num = value; }
        }

        public Font Title1Font
        {
            get { return _Title1Font; }
            set
            {
                _Title1Font = value;
                if (_ModeEdit)
                {
                    CalcPosition();
                    Repaint();
                }
            }
        }

        public Color Title1Color
        {
            get { return _Title1Color; }
            set
            {
                _Title1Color = value;
                _Title1Brush.Dispose();
                _Title1Brush = new SolidBrush(_Title1Color);
                if (_ModeEdit)
                {
                    Repaint();
                }
            }
        }

        // Dato

        public int DatoY
        {
            get { return _DatoY; }
            set
            {
                _DatoY = value;
                if (_ModeEdit)
                {
                    CalcPosition();
                    Repaint();
                }
            }
        }

        /// <summary>
        /// Always relayouts and repaints whatever ModeEdit is, so runtime value updates appear
        /// immediately and the value and unit stay centred as the width of the value changes.
        /// </summary>
        public string Dato
        {
            get { return _Dato; }
            set
            {
                _Dato = value;
                CalcPosition();
                Repaint();
            }
        }

        public Font DatoFont
        {
            get { return _DatoFont; }
            set
            {
                _DatoFont = value;
                if (_ModeEdit)
                {
                    CalcPosition();
                    Repaint();
                }
            }
        }

        public Color DatoColor
        {
            get { return _DatoColor; }
            set
            {
                _DatoColor = value;
                _DatoBrush.Dispose();
                _DatoBrush = new SolidBrush(_DatoColor);
                if (_ModeEdit)
                {
                    Repaint();
                }
            }
        }

        // Unit

        public int UnitY
        {
            get { return _UnitY; }
            set
            {
                _UnitY = value;
                if (_ModeEdit)
                {
                    CalcPosition();
                    Repaint();
                }
            }
        }

        public string UnitText
        {
            get { return _UnitText; }
            set
            {
                _UnitText = value;
                if (_ModeEdit)
                {
                    CalcPosition();
                    Repaint();
                }
            }
        }

        public int UnitNum
        {
            get { return _UnitNum; }
            set { _UnitNum = value; }
        }

        public Font UnitFont
        {
            get { return _UnitFont; }
            set
            {
                _UnitFont = value;
                if (_ModeEdit)
                {
                    CalcPosition();
                    Repaint();
                }
            }
        }

        public Color UnitColor
        {
            get { return _UnitColor; }
            set
            {
                _UnitColor = value;
                _UnitBrush.Dispose();
                _UnitBrush = new SolidBrush(_UnitColor);
                if (_ModeEdit)
                {
                    Repaint();
                }
            }
        }

        // Image Icono

        public bool ImageIconoEnabled
        {
            get { return _ImageIconoEnabled; }
            set
            {
                _ImageIconoEnabled = value;
                if (_ModeEdit)
                {
                    Repaint();
                }
            }
        }

        /// <summary>
        /// Only the Y changes, and Repaint reads _ImageIconoY directly, so no relayout is needed.
        /// </summary>
        public int ImageIconoY
        {
            get { return _ImageIconoY; }
            set
            {
                _ImageIconoY = value;
                if (_ModeEdit)
                {
                    Repaint();
                }
            }
        }

        /// <summary>
        /// Always repaints so that switching the icon shows at runtime without edit mode.
        /// </summary>
        public bool ImageIconoSelect
        {
            get { return _ImageIconoSelect; }
            set
            {
                _ImageIconoSelect = value;
                Repaint();
            }
        }

        /// <summary>
        /// Always recalculates because IconoX depends on this image's width, but only repaints in
        /// edit mode.
        /// </summary>
        public Image ImageIcono0
        {
            get { return _ImageIcono0; }
            set
            {
                _ImageIcono0 = value;
                CalcPosition();
                if (_ModeEdit)
                {
                    Repaint();
                }
            }
        }

        /// <summary>
        /// IconoX is not recalculated here; this icon is drawn at the position computed from
        /// _ImageIcono0.
        /// </summary>
        public Image ImageIcono1
        {
            get { return _ImageIcono1; }
            set
            {
                _ImageIcono1 = value;
                if (_ModeEdit)
                {
                    Repaint();
                }
            }
        }


        /// <summary>
        /// Changes the gap between value and unit, which moves both of them, so the layout is
        /// recalculated.
        /// </summary>
        public int MargenDatoUnit
        {
            get { return _MargenDatoUnit; }
            set
            {
                _MargenDatoUnit = value;
                if (_ModeEdit)
                {
                    CalcPosition();
                    Repaint();
                }
            }
        }

        /// <summary>
        /// When null, Repaint fills the buffer with BackColor instead of drawing an image.
        /// </summary>
        Image _ImageBack0;
        public Image ImageBack0
        {
            get { return _ImageBack0; }
            set
            {
                _ImageBack0 = value;
                if (_ModeEdit)
                {
                    Repaint();
                }
            }
        }

        #endregion
    }
}
