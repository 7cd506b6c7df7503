/*
 * Draws a trapezoid-shaped section with a centred text label into an off-screen bitmap, and copies
 * that bitmap onto the control whenever it paints. The constructor sizes the control and bitmap,
 * then calls CalcPoinst to fix the polygon corners and the text's vertical position, and then
 * calls DrawInfo to render. DrawInfo picks the fill colour from the current work mode, the play
 * flag and the state fields, fills the polygon, centres the label horizontally, draws it and
 * invalidates the control. Most setters store their value and call DrawInfo; those that change
 * geometry or text height call CalcPoinst first.
 */
namespace _ControlSection
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using _SectClassAux;
    
    
    public class ControlSection : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Y is set once per CalcPoinst call, while X is recomputed on every DrawInfo call from the
        /// width of the current label.
        /// </summary>
        public System.Drawing.Point TextPoint;
        /// <summary>
        /// Created once in the constructor at the requested size; OnPaint copies it at the origin.
        /// </summary>
        private System.Drawing.Bitmap canvasBitmap;
        private System.Drawing.Graphics canvasGraphics;
        /// <summary>
        /// Trapezoid corners in fill order: bottom-left, bottom-right, top-right, top-left.
        /// </summary>
        public System.Drawing.Point[] Dibujo = new System.Drawing.Point[4];
        private bool stateSimpleAuto = true;
        private bool stateSimpleManual = true;
        /// <summary>
        /// Starts in Test3State with stateFull at its default Off, so the first render uses the off
        /// colour.
        /// </summary>
        private _SectClassAux.SectionsModeWork modeWork = _SectClassAux.SectionsModeWork.Test3State;
        private bool forceSectionVirtualSpecial;
        public SectionState UStateFullLast;
        private System.Drawing.SolidBrush sectionBrush = new System.Drawing.SolidBrush(Color.Red);
        private System.Drawing.Color stateOffColor = Color.Gray;
        private System.Drawing.Color stateOnLeftColor = Color.Green;
        private System.Drawing.Color stateOnRightColor = Color.Red;
        private SectionState stateFull;
        private bool playing;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// When false, DrawInfo paints over the previous bitmap contents instead of clearing them
        /// to BackColor first.
        /// </summary>
        private bool enableClearBackground = true;
        /// <summary>
        /// Width of the trapezoid's top edge as a percentage of the control width; the bottom edge
        /// always spans the full width.
        /// </summary>
        private int porcentajeTop = 70;
        private string number = "99";
        private System.Drawing.Font font = new System.Drawing.Font("Microsoft Sans Serif", 14, System.Drawing.FontStyle.Bold);
        private System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(Color.White);
        private System.Drawing.Color textColor = Color.White;
        
        public ControlSection(int w, int h)
        {
            this.InitControl();
            base.Height = h;
            base.Width = w;
            canvasBitmap = new System.Drawing.Bitmap(w, h);
            canvasGraphics = System.Drawing.Graphics.FromImage(canvasBitmap);
            this.CalcPoinst();
            this.DrawInfo();
        }
        
		/// <summary>
		/// Example: with width 100 and porcentajeTop 70, Width1 is 70 and left is 15, so the top
		/// corners land at X 85 and X 15, with the bottom corners at 0 and 100. Needs
		/// canvasGraphics, so it must run after the bitmap is created.
		/// </summary>
		private void CalcPoinst() {
            try {
                Dibujo[0].X = 0;
                Dibujo[0].Y = base.Height;
                Dibujo[1].X = base.Width;
                Dibujo[1].Y = base.Height;
                float Width1 = (float)base.Width * (float)porcentajeTop / 100;
                float left = (base.Width - Width1) / 2;
                Dibujo[2].X = (int)(left + Width1);
                Dibujo[2].Y = 0;
                Dibujo[3].X = (int)left;
                Dibujo[3].Y = 0;
                // The fixed sample "99" is measured rather than the label, so the vertical
                // position depends only on the font and height, not on the label text.
                float Height1 = canvasGraphics.MeasureString("99", font).Height;
                TextPoint.Y = (int)((base.Height - Height1) / 2);
            }
            catch {
            }
        }
        
        /// <summary>
        /// Left empty so the system does not erase the background; the bitmap drawn in OnPaint
        /// supplies the whole image.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent) {
        }
        
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            e.Graphics.DrawImage(canvasBitmap, 0, 0);
            base.OnPaint(e);
        }
        
        public void DrawInfo() {
            try {
                if (enableClearBackground) {
                    canvasGraphics.Clear(this.BackColor);
                }
                switch (modeWork) {
                    // Auto has no body and falls through to Virtual, so both modes colour by
                    // stateSimpleAuto.
                    case _SectClassAux.SectionsModeWork.Auto:
                        
                    case _SectClassAux.SectionsModeWork.Virtual:
                        // The left colour appears only while playing with the flag set; stopping
                        // playback shows the right colour whatever the flag holds.
                        if (playing
                                    && stateSimpleAuto) {
                            sectionBrush.Color = stateOnLeftColor;
                        }
                        else {
                            sectionBrush.Color = stateOnRightColor;
                        }
                        break;
                    case _SectClassAux.SectionsModeWork.Manual:
                        if (playing
                                    && stateSimpleManual) {
                            sectionBrush.Color = stateOnLeftColor;
                        }
                        else {
                            sectionBrush.Color = stateOnRightColor;
                        }
                        break;
                    case _SectClassAux.SectionsModeWork.Test3State:
                        switch (stateFull) {
                            case SectionState.Off:
                                sectionBrush.Color = stateOffColor;
                                break;
                            case SectionState.OnLeft:
                                sectionBrush.Color = stateOnLeftColor;
                                break;
                            case SectionState.OnRight:
                                sectionBrush.Color = stateOnRightColor;
                                break;
                        }
                        break;
                    // Unlike Manual, this mode ignores the play flag and reflects only the manual
                    // flag.
                    case _SectClassAux.SectionsModeWork.TestOnOff:
                        if (UStateSimpleManual) {
                            sectionBrush.Color = stateOnLeftColor;
                        }
                        else {
                            sectionBrush.Color = stateOnRightColor;
                        }
                        break;
                }
                canvasGraphics.FillPolygon(sectionBrush, Dibujo);
                // Example: control width 100 and text width 30 gives X = 35, centring the label.
                float width = canvasGraphics.MeasureString(number, font).Width;
                TextPoint.X = (int)((base.Width - width) / 2);
                canvasGraphics.DrawString(number, font, textBrush, TextPoint.X, TextPoint.Y);
                // The bitmap is only composed here; invalidating makes the control repaint and
                // show it through OnPaint.
                base.Invalidate();
            }
            catch {
            }
        }
        
        /// <summary>
        /// Setting the same value again skips the redraw.
        /// </summary>
        public bool UPlay {
            get {
                return playing;
            }
            set {
                // The first operand is true when switching on and the second when switching off,
                // because !(value || !playing) means !value && playing; together they hold only
                // when the value changes.
                if (((value
                            && !playing)
                            || (!(value
                            || !playing)))) {
                    playing = value;
                    this.DrawInfo();
                }
                playing = value;
            }
        }
        
        public bool UStateSimpleAuto {
            get {
                return stateSimpleAuto;
            }
            set {
                stateSimpleAuto = value;
                this.DrawInfo();
            }
        }
        
        public bool UStateSimpleManual {
            get {
                return stateSimpleManual;
            }
            set {
                stateSimpleManual = value;
                this.DrawInfo();
            }
        }
        
        public SectionState UStateFull {
            get {
                return stateFull;
            }
            set {
                stateFull = value;
                this.DrawInfo();
            }
        }
        
        /// <summary>
        /// Every mode change resets the three-state value to Off before the redraw.
        /// </summary>
        public _SectClassAux.SectionsModeWork UModeWork {
            get {
                return modeWork;
            }
            set {
                // Moving from Auto to Manual while the auto flag is set also sets the manual flag,
                // so Manual starts in the same on state Auto had.
                if ((((value == _SectClassAux.SectionsModeWork.Manual)
                            && (modeWork == _SectClassAux.SectionsModeWork.Auto))
                            && stateSimpleAuto)) {
                    stateSimpleManual = true;
                }
                modeWork = value;
                stateFull = SectionState.Off;
                this.DrawInfo();
            }
        }
        
        public System.Drawing.Color UStateOffColor {
            get {
                return stateOffColor;
            }
            set {
                stateOffColor = value;
                this.DrawInfo();
            }
        }
        
        public System.Drawing.Color UStateOnLeftColor {
            get {
                return stateOnLeftColor;
            }
            set {
                stateOnLeftColor = value;
                this.DrawInfo();
            }
        }
        
        public System.Drawing.Color UStateOnRightColor {
            get {
                return stateOnRightColor;
            }
            set {
                stateOnRightColor = value;
                this.DrawInfo();
            }
        }
        
        public bool UForceSectionVirtualSpecial {
            get {
                return forceSectionVirtualSpecial;
            }
            set {
                forceSectionVirtualSpecial = value;
                this.DrawInfo();
            }
        }
        
        /// <summary>
        /// The Graphics is disposed before the Bitmap it draws on, then both brushes.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (((disposing
                        && (components != null))
                        == true)) {
                components.Dispose();
            }
            if (disposing) {
                if (canvasGraphics != null) {
                    canvasGraphics.Dispose();
                }
                if (canvasBitmap != null) {
                    canvasBitmap.Dispose();
                }
                sectionBrush.Dispose();
                textBrush.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The design scale is fixed at 96 DPI with Dpi auto-scaling. ApplyResources runs after
        /// BackColor and Name are set, so resource entries for those properties may replace them.
        /// </summary>
        private void InitControl() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlSection));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = Color.LightYellow;
            this.Name = "ControlSection";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        
        public bool EnableClearBackground {
            get {
                return enableClearBackground;
            }
            set {
                enableClearBackground = value;
                this.DrawInfo();
            }
        }
        
        /// <summary>
        /// The corners depend on this value, so they are recomputed before the redraw.
        /// </summary>
        public int UPorcenjeTop {
            get {
                return porcentajeTop;
            }
            set {
                porcentajeTop = value;
                this.CalcPoinst();
                this.DrawInfo();
            }
        }
        
        /// <summary>
        /// Only X depends on the label text, and DrawInfo recomputes it; CalcPoinst runs here as
        /// well.
        /// </summary>
        public string UNumber {
            get {
                return number;
            }
            set {
                number = value;
                this.CalcPoinst();
                this.DrawInfo();
            }
        }
        
        /// <summary>
        /// A new font changes the text height, so CalcPoinst recalculates the vertical text
        /// position before drawing.
        /// </summary>
        public System.Drawing.Font UFont {
            get {
                return font;
            }
            set {
                font = value;
                this.CalcPoinst();
                this.DrawInfo();
            }
        }
        
        /// <summary>
        /// Updates the shared brush that DrawInfo uses for the label.
        /// </summary>
        public System.Drawing.Color UTextColor {
            get {
                return textColor;
            }
            set {
                textColor = value;
                textBrush.Color = textColor;
                this.DrawInfo();
            }
        }
    }
    
    /// <summary>
    /// Byte-backed states that Test3State maps to the off, left and right colours.
    /// </summary>
    public enum SectionState : byte
    {
        
        Off = 0,
        
        OnLeft = 1,
        
        OnRight = 2,
    }
}
