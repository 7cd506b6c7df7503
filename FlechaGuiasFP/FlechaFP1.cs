/*
 * Draws a distance indicator control into an off-screen bitmap: a background image stretched over
 * the control, one or both arrow images placed as a centered pair, and a centered text. Each
 * appearance setter stores its value, runs ObtenerPosiciones when sizes or positions depend on it,
 * and then calls DoDibujo, which redraws the bitmap and invalidates the control. OnPaint only
 * copies that bitmap, and OnPaintBackground does nothing. A resize rebuilds the bitmap at the new
 * size, and UpdateDrawInfo sets the arrow direction and the distance text in one step.
 */
namespace FlechaGuiasFP
{
    #region FlechaFP1.cs
    public class FlechaFP1 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Layout cache written by ObtenerPosiciones and read by DoDibujo, so pixel positions are
        /// recomputed only when the text, font, size or arrow geometry changes.
        /// </summary>
        public class CPositions
        {
            /// <summary>
            /// These are public fields, not properties, so ObtenerPosiciones can set X and Y of
            /// these Point structs in place; as properties, those assignments would not compile.
            /// </summary>
            public System.Drawing.Point ArrowLeftLocation = new System.Drawing.Point(0, 0);
            public System.Drawing.Point ArrowRightLocation = new System.Drawing.Point(0, 0);
            public float DatoX;
            public float DatoY;
            public float DatoHeight;
            public float DatoWidth;
        }

        #region Variables
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Top of the text in pixels. The default arrows sit at y 15 and are 34 high, so text at 55
        /// starts below them.
        /// </summary>
        private int DatoY = 55;
        /// <summary>
        /// Brush used for the text. It starts black whatever textColor holds, and only the
        /// TextColor setter rebuilds it from textColor.
        /// </summary>
        private System.Drawing.SolidBrush myBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
        private System.Drawing.Font textFont = new System.Drawing.Font("Microsoft Sans Serif", 14, System.Drawing.FontStyle.Bold);
        private System.Drawing.Color textColor = System.Drawing.Color.White;
        private string textCentro = "---";
        /// <summary>
        /// When only one arrow is drawn, true shows the left arrow image and false the right one.
        /// </summary>
        private bool directionArrow = false;
        /// <summary>
        /// Back buffer sized to the control. myGraph draws into it, and both are replaced together
        /// on resize.
        /// </summary>
        private System.Drawing.Bitmap dibujoDestino;
        private System.Drawing.Graphics myGraph;
        private CPositions poss = new CPositions();
        /// <summary>
        /// When true, both arrows are drawn and directionArrow is ignored.
        /// </summary>
        private bool paintDueArrow = false;
        private int imageArrowWidth = 133;
        private int imageArrowHeight = 34;
        private System.Drawing.Image imageBack = null;
        private System.Drawing.Image imageArrowRight = null;
        private System.Drawing.Image imageArrowLeft = null;
        private int imageArrowY = 15;
        /// <summary>
        /// Gap in pixels between the left and right arrows.
        /// </summary>
        private int margenCentralArrow = 5;
        #endregion
        #region Constructor
        public FlechaFP1()
        {
            this.InitializeComponent();

            // The buffer stays blank until a setter, UpdateDrawInfo or a resize calls DoDibujo.
            dibujoDestino = new System.Drawing.Bitmap(this.Width, this.Height);
            myGraph = System.Drawing.Graphics.FromImage(dibujoDestino);
        }
        /// <summary>
        /// The Graphics is disposed before the bitmap it draws into.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            if (disposing)
            {
                if (this.myGraph != null)
                    this.myGraph.Dispose();
                if (this.dibujoDestino != null)
                    this.dibujoDestino.Dispose();
                if (this.myBrush != null)
                    this.myBrush.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlechaFP1));
            this.SuspendLayout();
            //
            // FlechaFP1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.Name = "FlechaFP1";
            resources.ApplyResources(this, "Me");
            this.Resize += new System.EventHandler(this.FlechaFP_Resize);

            this.ResumeLayout(false);

        }


        #region Manejadores de eventos
        /// <summary>
        /// Al no pintarse el fondo, no parpadea.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
            //Vacío
        }
        /// <summary>
        /// Repaints only copy the buffer, so nothing is redrawn here.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            //Mostrar el gráfico en esta vuelta
            e.Graphics.DrawImage(this.dibujoDestino, 0, 0);
            base.OnPaint(e);
        }
        /// <summary>
        /// The new bitmap and Graphics are in place before the old ones are disposed, so myGraph
        /// never points at a disposed object. Positions are then recomputed because both the text X
        /// and the arrow X depend on Width.
        /// </summary>
        private void FlechaFP_Resize(object sender, System.EventArgs e)
        {
            //Actualizar propiedades de tamaño de bitmap y graphics
            System.Drawing.Bitmap oldBitmap = this.dibujoDestino;
            System.Drawing.Graphics oldGraph = this.myGraph;
            this.dibujoDestino = new System.Drawing.Bitmap(this.Width, this.Height);
            this.myGraph = System.Drawing.Graphics.FromImage(this.dibujoDestino);
            if (oldGraph != null)
                oldGraph.Dispose();
            if (oldBitmap != null)
                oldBitmap.Dispose();

            ObtenerPosiciones();
            this.DoDibujo();
        }
        #endregion

        #region Propiedades de apariencia
        /// <summary>
        /// poss.DatoY copies this value, so ObtenerPosiciones must run before drawing.
        /// </summary>
        public int TextOrigenY
        {
            get { return this.DatoY; }
            set
            {
                this.DatoY = value;
                this.ObtenerPosiciones();
                this.DoDibujo();
            }
        }
        public System.Drawing.Font TextFont
        {
            get { return this.textFont; }
            set
            {
                this.textFont = value;
                this.ObtenerPosiciones();
                this.DoDibujo();
            }
        }
        /// <summary>
        /// A color changes no size, so only the brush is replaced before redrawing.
        /// </summary>
        public System.Drawing.Color TextColor
        {
            get { return this.textColor; }
            set
            {
                this.textColor = value;
                System.Drawing.SolidBrush oldBrush = this.myBrush;
                this.myBrush = new System.Drawing.SolidBrush(textColor);
                if (oldBrush != null)
                    oldBrush.Dispose();
                this.DoDibujo();
            }
        }
        public string TextCentro
        {
            get { return this.textCentro; }
            set
            {
                this.textCentro = value;
                this.ObtenerPosiciones();
                this.DoDibujo();
            }
        }
        /// <summary>
        /// Both arrow positions are always computed, so only a redraw is needed.
        /// </summary>
        public bool DirectionArrow
        {
            get { return this.directionArrow; }
            set
            {
                this.directionArrow = value;
                this.DoDibujo();
            }
        }
        public bool PaintDueArrow
        {
            get { return this.paintDueArrow; }
            set
            {
                this.paintDueArrow = value;
                this.DoDibujo();
            }
        }
        public int ImageArrowWidth
        {
            get { return this.imageArrowWidth; }
            set
            {
                this.imageArrowWidth = value;
                this.ObtenerPosiciones();
                this.DoDibujo();
            }
        }
        public int ImageArrowHeight
        {
            get { return this.imageArrowHeight; }
            set
            {
                this.imageArrowHeight = value;
                this.ObtenerPosiciones();
                this.DoDibujo();
            }
        }
        /// <summary>
        /// The image is stretched over the whole client area, so no position depends on it.
        /// </summary>
        public System.Drawing.Image ImageBack
        {
            get { return this.imageBack; }
            set
            {
                this.imageBack = value;
                this.DoDibujo();
            }
        }
        public System.Drawing.Image ImageArrowRight
        {
            get { return this.imageArrowRight; }
            set
            {
                this.imageArrowRight = value;
                this.ObtenerPosiciones();
                this.DoDibujo();
            }
        }
        public System.Drawing.Image ImageArrowLeft
        {
            get { return this.imageArrowLeft; }
            set
            {
                this.imageArrowLeft = value;
                this.ObtenerPosiciones();
                this.DoDibujo();
            }
        }
        public int ImageArrowY
        {
            get { return this.imageArrowY; }
            set
            {
                this.imageArrowY = value;
                this.ObtenerPosiciones();
                this.DoDibujo();
            }
        }
        public int MargenCentralArrow
        {
            get { return this.margenCentralArrow; }
            set
            {
                this.margenCentralArrow = value;
                this.ObtenerPosiciones();
                this.DoDibujo();
            }
        }
        #endregion
        #region Métodos de dibujo
        /// <summary>
        /// Centers the text horizontally and centers the two arrows as one block. With Width 300,
        /// arrows 133 wide and a gap of 5, the left X is (300 - 5 - 266) / 2 = 14 by integer
        /// division, and the right X is 14 + 133 + 5 = 152. Any exception leaves poss with its
        /// earlier values.
        /// </summary>
        private void ObtenerPosiciones()
        {
            try
            {
                //Obtener datos y centrar
                this.poss.DatoHeight = myGraph.MeasureString(this.textCentro, this.textFont).Height;
                this.poss.DatoWidth = myGraph.MeasureString(this.textCentro, this.textFont).Width;
                this.poss.DatoY = this.DatoY;
                // For example, a text 60 wide in a 300-wide control starts at x 120.
                this.poss.DatoX = (this.Width - this.poss.DatoWidth) / 2;

                this.poss.ArrowLeftLocation.Y = this.imageArrowY;
                this.poss.ArrowRightLocation.Y = this.imageArrowY;

                this.poss.ArrowLeftLocation.X = (this.Width - this.margenCentralArrow - (2 * this.imageArrowWidth)) / 2;
                this.poss.ArrowRightLocation.X = this.poss.ArrowLeftLocation.X + this.imageArrowWidth + this.margenCentralArrow;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sets the fields directly instead of through the setters, so positions and drawing run
        /// only once. A distance of 3.14159 becomes "3.1m", using the current culture's decimal
        /// separator.
        /// </summary>
        public void UpdateDrawInfo(double Distance, bool Sign)
        {
            this.directionArrow = Sign;
            this.textCentro = Distance.ToString("0.0") + "m";
            this.ObtenerPosiciones();
            this.DoDibujo();
        }
        /// <summary>
        /// Draws in this order: background color, background image, arrows, then text, so the text
        /// stays on top. Invalidate then makes OnPaint copy the buffer; an exception stops drawing
        /// before Invalidate is reached.
        /// </summary>
        private void DoDibujo()
        {
            try
            {
                myGraph.Clear(this.BackColor);
                if (this.imageBack != null)
                    myGraph.DrawImage(this.imageBack,
                        this.ClientRectangle,
                        new System.Drawing.Rectangle(0, 0, this.imageBack.Width, this.imageBack.Height),
                        System.Drawing.GraphicsUnit.Pixel);

                // A single arrow is still drawn at its own slot of the centered pair, so it sits
                // left or right of center.
                if (this.paintDueArrow == false)
                {
                    if (this.directionArrow == true)
                    {
                        if (this.imageArrowLeft != null)
                            myGraph.DrawImage(this.imageArrowLeft,
                                new System.Drawing.Rectangle(this.poss.ArrowLeftLocation.X,
                                    this.poss.ArrowLeftLocation.Y,
                                    this.imageArrowWidth,
                                    this.imageArrowHeight),
                                new System.Drawing.Rectangle(0, 0, this.imageArrowLeft.Width, this.imageArrowLeft.Height),
                                System.Drawing.GraphicsUnit.Pixel);
                    }
                    else
                    {
                        if (this.imageArrowRight != null)
                            myGraph.DrawImage(this.imageArrowRight,
                                new System.Drawing.Rectangle(this.poss.ArrowRightLocation.X,
                                    this.poss.ArrowRightLocation.Y,
                                    this.imageArrowWidth,
                                    this.imageArrowHeight),
                                new System.Drawing.Rectangle(0, 0, this.imageArrowRight.Width, this.imageArrowRight.Height),
                                System.Drawing.GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    // Both arrows are drawn side by side, with the gap between them.
                    if (this.imageArrowLeft != null)
                        myGraph.DrawImage(this.imageArrowLeft,
                                    new System.Drawing.Rectangle(this.poss.ArrowLeftLocation.X,
                                        this.poss.ArrowLeftLocation.Y,
                                        this.ImageArrowWidth,
                                        this.ImageArrowHeight),
                                    new System.Drawing.Rectangle(0, 0, this.imageArrowLeft.Width, this.imageArrowLeft.Height),
                                    System.Drawing.GraphicsUnit.Pixel);
                    if (this.imageArrowRight != null)
                        myGraph.DrawImage(this.imageArrowRight,
                            new System.Drawing.Rectangle(this.poss.ArrowRightLocation.X,
                                this.poss.ArrowRightLocation.Y,
                                this.ImageArrowWidth,
                                this.ImageArrowHeight),
                            new System.Drawing.Rectangle(0, 0, this.imageArrowRight.Width, this.imageArrowRight.Height),
                            System.Drawing.GraphicsUnit.Pixel);
                }
                //Dibujar textos de datos
                myGraph.DrawString(this.textCentro, this.textFont, this.myBrush, this.poss.DatoX, this.poss.DatoY);
                // Without this call, the new drawing would not reach the screen until some other
                // repaint.
                this.Invalidate();
            }
            catch
            {
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
