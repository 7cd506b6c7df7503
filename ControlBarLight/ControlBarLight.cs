/*
 * A WinForms user control that draws a row of LED-like blocks: three in the centre in their own
 * colour, and an equal number on each side that light up in proportion to a distance.
 * UpdateInfoBarra builds an off-screen bitmap, its Graphics and the block rectangles from the
 * control size, margins and LED count. PaintLeds then draws onto that bitmap and calls Invalidate,
 * and OnPaint copies the bitmap to the screen. Every layout setter and Resize run UpdateInfoBarra
 * before PaintLeds, because PaintLeds indexes rectanguloBarra and draws through gr.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;


namespace ControlBarLight
{
    public class ControlBarLight : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private Bitmap canvas;
        private System.Drawing.Graphics gr;

        private int margenHorizontal = 3;
        private int margenVertical = 3;
        /// <summary>
        /// Always (countTotalLed - 3) / 2, so it stays in step with CountAllLed.
        /// </summary>
        private int ledPorLado = 11; // 11 por lado + 3 centrales = 25 Total
        private int countTotalLed = 25;


        /// <summary>
        /// PaintLeds flips the lit side when this is true.
        /// </summary>
        bool modoTrabajo; // false ascendente, true descendente

        private double distancia = 1.0;

        private bool direccion = true;  // true derecha, false cuando es izquierda (Direccion a la que se mueve el objetivo)


        private Color ColorLedEncendido = Color.Red;

        private Color ColorLedCentral = Color.GreenYellow;

        private Color ColorFondoPanel = Color.Black;

        private bool enabledGuia = false;

        private bool enabledPaintDistanceDirection = true;

        private int CentimetrosPorLedFino = 15;
        // Leds en Linea

        List<Rectangle> rectanguloBarra = new List<Rectangle>();
        SolidBrush brochaCentral = new SolidBrush(Color.GreenYellow);
        SolidBrush brochaLedEncendido = new SolidBrush(Color.Red);
        Pen lapiz = new Pen(Color.White, 2);

        public ControlBarLight()
        {
            InitializeComponent();

            // The layout must exist before the first PaintLeds, which uses gr and rectanguloBarra.
            UpdateInfoBarra();

            PaintLeds();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (brochaCentral != null) brochaCentral.Dispose();
                if (brochaLedEncendido != null) brochaLedEncendido.Dispose();
                if (lapiz != null) lapiz.Dispose();
                // gr draws onto canvas, so it is released first.
                if (gr != null) gr.Dispose();
                if (canvas != null) canvas.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ControlBarLight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ControlText;
            this.Name = "ControlBarLight";
            this.Size = new System.Drawing.Size(800, 48);
            this.Resize += new System.EventHandler(this.CBAR_Resize);
            this.ResumeLayout(false);

        }



        public int MargenHorizontal
        {
            get { return margenHorizontal; }
            set { margenHorizontal = value; UpdateInfoBarra(); PaintLeds(); }
        }
        public int MargenVertical
        {

            get { return margenVertical; }
            set { margenVertical = value; UpdateInfoBarra(); PaintLeds(); }

        }
        public int CountAllLed
        {
            set
            {

                countTotalLed = value;
                // For 25 this gives 11 per side. An even count such as 24 gives 10 per side, so 23
                // blocks are used and the last rectangle is never painted.
                ledPorLado = (countTotalLed - 3) / 2;
                UpdateInfoBarra();
                PaintLeds();
            }
            get
            {
                return countTotalLed;

            }
        }



        public bool ModoTrabajoBarra
        {
            set
            {

                modoTrabajo = value;
                PaintLeds();
            }

            get
            {
                return modoTrabajo;

            }
        }


        public double Distancia
        {
            set
            {

                distancia = value;
                // With the guide off the distance is forced to zero, so no side LEDs stay lit.
                if (!enabledGuia)
                {
                    distancia = 0.0;
                }
                // With painting turned off, the new value is stored but only drawn on the next
                // repaint.
                if (enabledPaintDistanceDirection)
                {
                    PaintLeds();
                }
            }

            get
            {
                return distancia;
            }

        }

        public bool Direccion
        {
            set
            {

                direccion = value;
                if (enabledPaintDistanceDirection)
                {
                    PaintLeds();
                }
            }

            get
            {
                return direccion;
            }

        }

        /// <summary>
        /// Exceptions are ignored here, for example when a zero width or height makes the Bitmap
        /// constructor throw.
        /// </summary>
        private void CBAR_Resize(object sender, System.EventArgs e)
        {
            try
            {
                UpdateInfoBarra();
                PaintLeds();

            }
            catch
            {
            }
        }

        public Color ColorLed
        {
            set
            {

                ColorLedEncendido = value;
                // The old brush is released before it is replaced, so only one brush per colour is
                // held.
                if (brochaLedEncendido != null) brochaLedEncendido.Dispose();
                brochaLedEncendido = new SolidBrush(ColorLedEncendido);
                PaintLeds();

            }

            get
            {
                return ColorLedEncendido;

            }
        }

        public Color ColorLedCentro
        {
            set
            {

                ColorLedCentral = value;

                if (brochaCentral != null) brochaCentral.Dispose();
                brochaCentral = new SolidBrush(ColorLedCentral);
                PaintLeds();

            }

            get
            {
                return ColorLedCentral;

            }
        }

        public Color ColorFondo
        {
            set
            {

                ColorFondoPanel = value;
                PaintLeds();

            }

            get
            {
                return ColorFondoPanel;

            }
        }

        public bool EnabledGuia
        {
            set
            {

                enabledGuia = value;
                PaintLeds();
            }

            get
            {
                return enabledGuia;

            }
        }

        public bool EnabledPaintDistanceDirection
        {
            set
            {

                enabledPaintDistanceDirection = value;
                PaintLeds();
            }

            get
            {
                return enabledPaintDistanceDirection;

            }
        }



        public int CmPorLedFino
        {
            set
            {

                CentimetrosPorLedFino = value;
                UpdateInfoBarra();
                PaintLeds();
            }

            get
            {
                return CentimetrosPorLedFino;

            }
        }

        public void PaintBar(double Dist, bool Dire)
        {
            // Direction goes to the field so its setter doesn't repaint with the old distance. The
            // final PaintLeds draws even when EnabledPaintDistanceDirection is false.
            direccion = Dire;
            Distancia = Dist;
            PaintLeds();
        }


        /// <summary>
        /// Left empty so the background is not erased; the canvas bitmap covers the whole control.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(canvas, 0, 0);

            base.OnPaint(e);
        }

        public void UpdateInfoBarra()
        {


            // The new bitmap is created before the old one is disposed, so canvas never refers to
            // a released image.
            Bitmap nuevo = new Bitmap(this.Width, this.Height);
            if (gr != null) gr.Dispose();
            if (canvas != null) canvas.Dispose();
            canvas = nuevo;
            gr = Graphics.FromImage(canvas);
            // Block width is what is left after countTotalLed + 1 gaps of margenVertical. At 800
            // px and 25 LEDs, (800 - 78) / 25 = 28.88.
            float blockAncho = (float)(this.Width - (margenVertical * (countTotalLed + 1f))) / countTotalLed;
            // With height 48 and margin 3, each block is 42 px tall.
            int blockLargo = this.Height - (margenHorizontal * 2);


            rectanguloBarra.Clear();

            for (int i = 0; i < countTotalLed; i++)
            {
                // Block i starts at 3 + i * 31.88, so block 1 starts at 34.88 and is truncated to
                // 34.
                float pos = margenVertical + i * (margenVertical + (float)blockAncho);

                rectanguloBarra.Add(new Rectangle((int)pos, margenHorizontal, (int)blockAncho, blockLargo));
            }

        }

        private void PaintLeds()
        {
            bool Dire = direccion;
            if (modoTrabajo)
            {
                Dire = !direccion;
            }
            // Only the size of the distance counts; the side is chosen by Dire.
            distancia = Math.Abs(distancia);



            gr.Clear(ColorFondo);

            //Dibujar Leds

            gr.FillRectangle(brochaCentral, rectanguloBarra[ledPorLado]);
            gr.FillRectangle(brochaCentral, rectanguloBarra[ledPorLado + 1]);
            gr.FillRectangle(brochaCentral, rectanguloBarra[ledPorLado + 2]);

            //Dibujar Guia
            if (enabledGuia)
            {
                // With distancia 0.5 and 15 per LED, 50 / 15 = 3.33 truncates to 3 LEDs. The count
                // is then clamped to ledPorLado so indexes stay inside the bar.
                int CountLedCross = (int)((distancia * 100) / CentimetrosPorLedFino);

                if (CountLedCross > ledPorLado)
                    CountLedCross = ledPorLado;


                if (Dire)
                {//Gira Hacia la derecha mover a la izquierda

                    // Lights blocks to the right of the three centre blocks, moving outward.
                    for (int i = 0; i < CountLedCross; i++)
                        gr.FillRectangle(brochaLedEncendido, rectanguloBarra[ledPorLado + 3 + i]);


                }
                else
                {//Gira Hacia la izquierda mover a la derecha
                    // Lights blocks to the left of centre, from ledPorLado - 1 down toward index
                    // 0.
                    for (int i = 0; i < CountLedCross; i++)
                        gr.FillRectangle(brochaLedEncendido, rectanguloBarra[ledPorLado - 1 - i]);
                }
            }



            // Drawing only changed the bitmap; Invalidate schedules OnPaint to show it.
            Invalidate();

        }
    }
}
