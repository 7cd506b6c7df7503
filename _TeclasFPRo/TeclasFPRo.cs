/*
 * A WinForms user control that draws a value and its unit over a background image, in one of two
 * layouts chosen by ModoDisplay. All drawing goes to an off-screen bitmap through the shared
 * Graphics g, and OnPaint only copies that bitmap to the screen. Most setters store their value,
 * then ActualizeDisplay recomputes text positions into DisplayNormal or DisplayComplet, then
 * RepaintBuffer redraws the bitmap and invalidates. In the normal layout, a value wider than the
 * control scrolls one step per RotateNameMap call, which redraws only the bottom strip. A list of
 * CItemData feeds the title, value and unit through SelectItem, RotateItem and UpdateDato.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;

namespace _TeclasFPRo
{
    public partial class TeclasFPRo : System.Windows.Forms.UserControl
    {

        #region Private Members

        /// <summary>
        /// Off-screen image that every draw call targets. It is recreated at each resize so it
        /// matches the control's size, and OnPaint copies it whole to the screen.
        /// </summary>
        private Bitmap PanelBuffer;
        /// <summary>
        /// Graphics over PanelBuffer, shared by every measure and draw call. It must be recreated
        /// whenever PanelBuffer is replaced, or drawing would go to the old bitmap.
        /// </summary>
        private Graphics g;
        private Image ImageRotName;
        private int imageRoteNameY;
        /// <summary>
        /// True when the normal-layout value is scrolled by RotateNameMap instead of centred.
        /// DatoText sets it from the measured width each time the text changes.
        /// </summary>
        private bool roteText;
        /// <summary>
        /// Position in _Items of the item on show. RotateItem advances it, and UpdateDato compares
        /// against it to decide whether the visible value must change.
        /// </summary>
        public int ItemIndex;
        /// <summary>
        /// False selects the normal layout: value and unit side by side over ImageBack1 or
        /// ImageBack2. True selects the complete layout: title, value and unit each centred over
        /// ImageAux.
        /// </summary>
        private bool modoDipsplay;
        /// <summary>
        /// When true, ImageBack2 replaces ImageBack1 as the normal-layout background.
        /// </summary>
        private bool selectImage;
        private Image imageBack1;
        private Image imageBack2;
        private Image imageAux;
        /// <summary>
        /// Positions and measured sizes for the normal layout. ActualizeDisplay and the value
        /// setters fill it; RepaintBuffer and the scrolling code read it.
        /// </summary>
        private CPositionTexts DisplayNormal = new CPositionTexts();
        /// <summary>
        /// Positions and measured sizes for the complete layout, filled only while ModoDisplay is
        /// true.
        /// </summary>
        private CPositionTexts DisplayComplet = new CPositionTexts();
        /// <summary>
        /// Fields ending in _1 configure the complete layout and those ending in _0 the normal
        /// layout. Each colour has a matching brush that its colour setter disposes and replaces.
        /// </summary>
        private int _TitleY_1 = 55;
        private SolidBrush _TitleBrush_1 = new SolidBrush(Color.Black);
        private Font _TitleFont_1 = new Font("Tahoma", 14, FontStyle.Bold);
        private Color _TitleColor_1 = Color.White;
        private string _TitleText_1 = "CALCMETH";
        private int _DatoY_1 = 55;
        private Font _DatoFont_1 = new Font("Tahoma", 14, FontStyle.Bold);
        private SolidBrush _DatoBrush_1 = new SolidBrush(Color.Black);
        private Color _DatoColor_1 = Color.White;
        private SolidBrush _UnidadBrush_1 = new SolidBrush(Color.White);
        private Color _UnidadColor_1 = Color.White;
        private string _UnidadText_1 = "%";
        private Font _UnidadFont_1 = new Font("Tahoma", 8, FontStyle.Bold);
        private int _UnidadY_1 = 65;
        private int _DatoY_0 = 55;
        private Font _DatoFont_0 = new Font("Tahoma", 14, FontStyle.Bold);
        private SolidBrush _DatoBrush_0 = new SolidBrush(Color.White);
        private Color _DatoColor_0 = Color.White;
        private SolidBrush _UnidadBrush_0 = new SolidBrush(Color.Black);
        private Color _UnidadColor_0 = Color.White;
        private string _UnidadText_0 = "%";
        private Font _UnidadFont_0 = new Font("Tahoma", 8, FontStyle.Bold);
        private int _UnidadY_0 = 65;
        /// <summary>
        /// Pixels the scrolling value moves left on each RotateNameMap call.
        /// </summary>
        private int _Delta = 5;       
        /// <summary>
        /// Value text shared by both layouts, drawn with the _0 font in the normal layout and the
        /// _1 font in the complete one.
        /// </summary>
        private string _DatoText="CALCMETH";
        private List<CItemData> _Items = new List<CItemData>();
        private ImageList _Imagenes = new System.Windows.Forms.ImageList();
        /// <summary>
        /// Gap in pixels between the value and the unit in the normal layout.
        /// </summary>
        private int _MargenInterTexts = 1;
        #endregion
        public TeclasFPRo()
        {
            InitializeComponent();
            // The buffer and g must exist before any layout or draw, since both go through g.
            // Layout runs before drawing because RepaintBuffer only reads the positions
            // ActualizeDisplay stores. With no background image set yet, the first draw throws
            // inside RepaintBuffer's try and is ignored.
            PanelBuffer = new Bitmap(this.Width, this.Height);
            g = Graphics.FromImage(PanelBuffer);
            ActualizeDisplay();
            RepaintBuffer();
        }

        #region Propiedades
        /// <summary>
        /// Setters that change a text, font or position store the value, recompute the layout, then
        /// redraw. The colour setters below skip the layout step because colour does not change
        /// measured sizes.
        /// </summary>
        public int Title1OrigenY
        {
            get{return _TitleY_1;}
            set
            {
                _TitleY_1 = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public Font Title1Font
        {
            get { return _TitleFont_1; }
            set
            {
                _TitleFont_1 = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public Color Title1Color
        {
            get { return _TitleColor_1; }
            set
            {
                _TitleColor_1 = value;
                // The old brush is disposed before it is replaced. The current brush is disposed
                // in Dispose.
                _TitleBrush_1.Dispose();
                _TitleBrush_1 = new SolidBrush(_TitleColor_1);
                RepaintBuffer();
            }
        }

        public string Title1Text
        {
            get { return _TitleText_1; }
            set
            {
                _TitleText_1 = value;
                ActualizeDisplay();
                RepaintBuffer();           
            }
        }

        public int Dato1OrigenY
        {
            get { return _DatoY_1; }
            set
            {
                _DatoY_1 = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public Font Dato1Font
        {
            get { return _DatoFont_1; }
            set
            {
                _DatoFont_1 = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public Color Dato1Color
        {
            get { return _DatoColor_1; }
            set
            {
                _DatoColor_1 = value;
                _DatoBrush_1.Dispose();
                _DatoBrush_1 = new SolidBrush(_DatoColor_1);
                RepaintBuffer();
            }
        }

        public Color Unit1Color
        {
            get { return _UnidadColor_1; }
            set
            {
                _UnidadColor_1 = value;
                _UnidadBrush_1.Dispose();
                _UnidadBrush_1 = new SolidBrush(_UnidadColor_1);
                RepaintBuffer();
            }
        }

        public string Unit1Text
        {
            get { return _UnidadText_1; }
            set
            {
                _UnidadText_1 = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public Font Unit1Font
        {
            get { return _UnidadFont_1; }
            set
            {
                _UnidadFont_1 = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public int Unit1OrigenY
        {
            get { return _UnidadY_1; }
            set
            {
                _UnidadY_1 = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public int Dato0OrigenY
        {
            get { return _DatoY_0; }
            set
            {
                _DatoY_0 = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public Font Dato0Font
        {
            get { return _DatoFont_0; }
            set
            {
                _DatoFont_0 = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public Color Dato0Color
        {
            get { return _DatoColor_0; }
            set
            {
                _DatoColor_0 = value;
                _DatoBrush_0.Dispose();
                _DatoBrush_0 = new SolidBrush(_DatoColor_0);
                RepaintBuffer();
            }
        }

        public Color Unit0Color
        {
            get { return _UnidadColor_0; }
            set
            {
                _UnidadColor_0 = value;
                _UnidadBrush_0.Dispose();
                _UnidadBrush_0 = new SolidBrush(_UnidadColor_0);
                RepaintBuffer();
            }
        }

        public string Unit0Text
        {
            get { return _UnidadText_0; }
            set
            {
                _UnidadText_0 = value;
                // Stores the unit's height, which ActualizeDisplay does not compute for the normal
                // layout.
                DisplayNormal.UnidadHeight = g.MeasureString(_UnidadText_0, _UnidadFont_0).Height;
                DisplayNormal.UnidadWidth = g.MeasureString(_UnidadText_0, _UnidadFont_0).Width;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public Font Unit0Font
        {
            get { return _UnidadFont_0; }
            set
            {
                _UnidadFont_0 = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public int Unit0OrigenY
        {
            get { return _UnidadY_0; }
            set
            {
                _UnidadY_0 = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        /// <summary>
        /// Affects only the scrolling strip, so only that strip is redrawn.
        /// </summary>
        public int RoteNameDeltaX
        {
            get { return _Delta; }
            set
            {
                _Delta = value;
                RepaintRoteName();
            }
        }

        public Image ImageRoteName
        {
            get { return ImageRotName; }
            set
            {
                ImageRotName = value;
                RepaintRoteName();
            }
        }

        public int ImageRoteNameY
        {
            get { return imageRoteNameY; }
            set
            {
                imageRoteNameY = value;
                RepaintRoteName();
            }
        }

        /// <summary>
        /// While scrolling is on, each call moves the value left by _Delta. Once its right edge has
        /// passed the left border, it restarts at the right edge. Example with width 100, DatoWidth
        /// 180 and _Delta 5: the offset runs 100, 95, … down to -180; the next step gives -185,
        /// which is below -180, so it resets to 100.
        /// </summary>
        public void RotateNameMap()
        {
            if (roteText)
            {
                DisplayNormal.Corrimiento -= _Delta;
                if (DisplayNormal.Corrimiento < -DisplayNormal.DatoWidth)
                {
                    DisplayNormal.Corrimiento = this.Width;
                }
                // DatoX follows the offset so both RepaintRoteName and RepaintBuffer draw at the
                // scrolled position. ActualizeDisplay leaves DatoX alone while roteText is set.
                DisplayNormal.DatoX = DisplayNormal.Corrimiento;
                RepaintRoteName();
            }
        }

        /// <summary>
        /// Redraws the strip image at the bottom left, then the value over it, then invalidates
        /// only that rectangle so the rest of the buffer and screen stay as they are. Does nothing
        /// without a strip image. Always uses the normal-layout font, brush and position, whatever
        /// ModoDisplay is.
        /// </summary>
        private void RepaintRoteName()
        {
            if (ImageRotName == null) return;
            g.DrawImage(ImageRotName, 0, this.Height - ImageRotName.Height);
            g.DrawString(_DatoText, _DatoFont_0, _DatoBrush_0, DisplayNormal.DatoX, DisplayNormal.DatoY);
            Invalidate(new Rectangle(0, this.Height - ImageRotName.Height, ImageRotName.Width, ImageRotName.Height));
        }

        /// <summary>
        /// Forces scrolling on or off directly. DatoText overrides this value the next time the
        /// text changes.
        /// </summary>
        public bool EnabledTurnText
        {
            get { return roteText; }
            set
            {
                roteText = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public string DatoText
        {
            get{ return _DatoText;}
            set
            {
                _DatoText = value;
                // Measured with the normal-layout font, so the scrolling decision depends only on
                // the value's width in that layout.
                DisplayNormal.DatoHeight = g.MeasureString(_DatoText, _DatoFont_0).Height;
                DisplayNormal.DatoWidth = g.MeasureString(_DatoText, _DatoFont_0).Width;

                // Example: with the control 120 wide, a value 150 wide turns scrolling on; a value
                // 90 wide turns it off and the text is centred.
                if (DisplayNormal.DatoWidth > this.Width)
                {
                    roteText = true;
                }
                else
                {
                    roteText = false;
                }
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public bool ModoDisplay
        {
            get { return modoDipsplay; }
            set
            {
                modoDipsplay = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }

        public ImageList Imagenes
        {
            get { return _Imagenes; }
            set
            {
                _Imagenes = value;
                RepaintBuffer();
            }
        }

        public bool SelectImage
        {
            get { return selectImage; }
            set
            {
                selectImage = value;
                RepaintBuffer();
            }
        }

        public Image ImageBack1
        {
            get { return imageBack1; }
            set
            {
                imageBack1 = value;
                RepaintBuffer();
            }
        }

        public Image ImageBack2
        {
            get { return imageBack2; }
            set
            {
                imageBack2 = value;
                RepaintBuffer();
            }
        }

        public Image ImageAux
        {
            get { return imageAux; }
            set
            {
                imageAux = value;
                RepaintBuffer();
            }
        }

        public int MargenInterTexts
        {
            get { return _MargenInterTexts; }
            set
            {
                _MargenInterTexts = value;
                ActualizeDisplay();
                RepaintBuffer();
            }
        }
        #endregion

        #region Metodos

        /// <summary>
        /// The new bitmap is created before the old objects are released. g is disposed before the
        /// bitmap it draws into, then rebuilt on the new bitmap before layout and redraw.
        /// </summary>
        private void ResizeControl(object sender, EventArgs e)
        {
            Bitmap nuevo = new Bitmap(this.Width, this.Height);
            if (g != null) g.Dispose();
            if (PanelBuffer != null) PanelBuffer.Dispose();
            PanelBuffer = nuevo;
            g = Graphics.FromImage(PanelBuffer);
            ActualizeDisplay();
            RepaintBuffer();
        }

        /// <summary>
        /// Left empty so the background is never erased before OnPaint copies the buffer, which is
        /// the control's size.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Only copies the prepared buffer; all drawing happens in RepaintBuffer and
            // RepaintRoteName.
            e.Graphics.DrawImage(PanelBuffer, 0, 0);
            base.OnPaint(e);
        }

        /// <summary>
        /// Recomputes positions only for the active layout; the other layout's positions stay stale
        /// until ModoDisplay switches to it. Any exception is swallowed, so positions not yet
        /// assigned keep their previous values.
        /// </summary>
        private void ActualizeDisplay()
        {
            if (modoDipsplay == false)
            {
                try
                {
                    DisplayNormal.DatoWidth = g.MeasureString(_DatoText, _DatoFont_0).Width;
                    DisplayNormal.UnidadWidth = g.MeasureString(_UnidadText_0, _UnidadFont_0).Width;
                    DisplayNormal.DatoY = Dato0OrigenY;
                    if (!roteText)
                    {
                        // Centres value and unit as one group. Example with width 200, value 80,
                        // unit 20 and margin 1: DatoX = (200-20-80-1)/2 = 49.5, and the next line
                        // gives UnidadX = 49.5+80+1 = 130.5.
                        DisplayNormal.DatoX = (this.Width - DisplayNormal.UnidadWidth - DisplayNormal.DatoWidth - _MargenInterTexts) / 2.0f;
                    }
                    // Set even while scrolling, so the unit moves with the scrolled value.
                    DisplayNormal.UnidadX = DisplayNormal.DatoX + DisplayNormal.DatoWidth + _MargenInterTexts;
                    DisplayNormal.UnidadY = Unit0OrigenY;
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    DisplayComplet.TitleHeight = g.MeasureString(_TitleText_1, _TitleFont_1).Height;
                    DisplayComplet.TitleWidth = g.MeasureString(_TitleText_1, _TitleFont_1).Width;
                    DisplayComplet.TitleY = Title1OrigenY;
                    // Each complete-layout line is centred on its own. Vertical positions come
                    // straight from the Y properties.
                    DisplayComplet.TitleX = (this.Width - DisplayComplet.TitleWidth) / 2.0f;

                    DisplayComplet.DatoHeight = g.MeasureString(_DatoText, _DatoFont_1).Height;
                    DisplayComplet.DatoWidth = g.MeasureString(_DatoText, _DatoFont_1).Width;
                    DisplayComplet.DatoY = Dato1OrigenY;
                    DisplayComplet.DatoX = (this.Width - DisplayComplet.DatoWidth) / 2.0f;

                    DisplayComplet.UnidadHeight = g.MeasureString(_UnidadText_1, _UnidadFont_1).Height;
                    DisplayComplet.UnidadWidth = g.MeasureString(_UnidadText_1, _UnidadFont_1).Width;
                    DisplayComplet.UnidadX = (this.Width - DisplayComplet.UnidadWidth) / 2.0f;
                    DisplayComplet.UnidadY = Unit1OrigenY;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Redraws the whole buffer for the active layout: the background stretched over the client
        /// area, then the texts at the stored positions, then an invalidate of the full control.
        /// Any exception, such as from a background image not yet set, stops the redraw at that
        /// point and is ignored.
        /// </summary>
        private void RepaintBuffer()
        {
            if (modoDipsplay == false)
            {
                try
                {
                    if (!selectImage)
                    {
                        // The source rectangle is the whole image, so it is scaled to fill the
                        // client rectangle whatever its size.
                        g.DrawImage(imageBack1, this.ClientRectangle, new Rectangle(0, 0, imageBack1.Width, imageBack1.Height), GraphicsUnit.Pixel);
                    }
                    else
                    {
                        g.DrawImage(imageBack2, this.ClientRectangle, new Rectangle(0, 0, imageBack2.Width, imageBack2.Height), GraphicsUnit.Pixel);
                    }

                    g.DrawString(_DatoText, _DatoFont_0, _DatoBrush_0, DisplayNormal.DatoX, DisplayNormal.DatoY);
                    g.DrawString(_UnidadText_0, _UnidadFont_0, _UnidadBrush_0, DisplayNormal.UnidadX, DisplayNormal.UnidadY);
                    Invalidate();
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    g.DrawImage(imageAux, this.ClientRectangle, new Rectangle(0, 0, imageAux.Width, imageAux.Height), GraphicsUnit.Pixel);
                    g.DrawString(_TitleText_1, _TitleFont_1, _TitleBrush_1, DisplayComplet.TitleX, DisplayComplet.TitleY);
                    g.DrawString(_DatoText, _DatoFont_1, _DatoBrush_1, DisplayComplet.DatoX, DisplayComplet.DatoY);
                    g.DrawString(_UnidadText_1, _UnidadFont_1, _UnidadBrush_1, DisplayComplet.UnidadX, DisplayComplet.UnidadY);
                    Invalidate();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// An index of -1 writes straight to the shown value without touching any item. Otherwise
        /// the stored item changes, and the screen updates only if that item is the current one. An
        /// out-of-range index throws inside the try and is ignored.
        /// </summary>
        public void UpdateDato(int IndexItem, string Dato)
        {
            try
            {
                if (IndexItem == -1)
                {
                    DatoText = Dato;
                }
                else
                {
                    _Items[IndexItem].Dato = Dato;
                    if (ItemIndex == IndexItem)
                    {
                        DatoText = Dato;
                    }
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Copies the item's three texts into the complete-layout title, value and unit; each
        /// assignment runs its own layout and redraw. A bad index throws on the first lookup, so
        /// nothing changes, ItemIndex included.
        /// </summary>
        public void SelectItem(int Index)
        {
            try
            {
                Title1Text = _Items[Index].Titulo;
                DatoText = _Items[Index].Dato;
                Unit1Text = _Items[Index].Unidad;
                ItemIndex = Index;
            }
            catch
            {
            }

        }

        /// <summary>
        /// Moves to the next item, wrapping to the first one past the end. Example with 3 items:
        /// ItemIndex 2 becomes 3, which wraps to 0. With an empty list ItemIndex becomes 0, the
        /// lookup throws, and the exception is ignored.
        /// </summary>
        public void RotateItem()
        {
            try
            {
                ItemIndex++;
                if (ItemIndex >= _Items.Count)
                {
                    ItemIndex = 0;
                }
                Title1Text = _Items[ItemIndex].Titulo;
                DatoText = _Items[ItemIndex].Dato;
                Unit1Text = _Items[ItemIndex].Unidad;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only stores the item; it is shown once SelectItem or RotateItem reaches it.
        /// </summary>
        public void AddItem(string Titulo, string Dato, string Unidad)
        {
            _Items.Add(new CItemData(Titulo,Dato,Unidad));
        }
        #endregion 

        #region Inner Class

        /// <summary>
        /// Holder of each text's position and measured size for one layout. Corrimiento is the
        /// scroll offset that RotateNameMap updates.
        /// </summary>
        public class CPositionTexts
        {
            public float TitleX;
            public float TitleY;
            public float TitleHeight;
            public float TitleWidth;

            public float DatoX;
            public float DatoY;
            public float DatoHeight;
            public float DatoWidth;
            public float Corrimiento;

            public float UnidadX;
            public float UnidadY;
            public float UnidadHeight;
            public float UnidadWidth;

        }

        #endregion

    }
}
