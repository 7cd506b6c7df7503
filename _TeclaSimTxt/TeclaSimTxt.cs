using System;
using System.Windows.Forms;
using System.Timers;
using System.Drawing;

namespace _TeclaSimTxt
{
    public class TeclaSimTxt : UserControl
    {
        System.ComponentModel.IContainer components;
        private Bitmap Impreso;
        private Graphics Graficos;

        private Font _TextFont = new Font("Arial", 22, FontStyle.Bold);
        private SolidBrush _FontBrush = new SolidBrush(Color.White);

        private Color _TextColorActive = Color.White;
        private Color _TextColorNoActive = Color.Black;

        private string _TextKey = string.Empty;

        private Image FondoActivo;
        private Image FondoInactivo;

        private float _X;
        private float _Y;

        private bool _Active = false;

        private bool _TimerActive = false;
        private int _IntervaloSetActive;
        private int _MouseTimeInicio = 0;
        private int _MouseTimeActual = 0;
        private double _TimerSetMs = 2400;

        public TeclaSimTxt()
        {
            InitializeComponent();
            Impreso = new Bitmap(Width, Height);
            Graficos = Graphics.FromImage(Impreso);
            NuevoArmado();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (Graficos != null) Graficos.Dispose();
                if (Impreso != null) Impreso.Dispose();
                _FontBrush.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeclaSimTxt));
            this.SuspendLayout();
            // 
            // TeclaSim
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Name = "TeclaSim";
            resources.ApplyResources(this, "$this");
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TeclaSim_MouseDown);
            this.Resize += new EventHandler(TeclaSimTxt_Resize);
            this.MouseUp += new MouseEventHandler(TeclaSimTxt_MouseUp);
            this.ResumeLayout(false);
        }

        private void NuevoArmado()
        {
            try
            {
                Graficos.Clear(this.BackColor);
                if (_Active)
                {
                    _FontBrush.Color = TextColorActive;
                    if (FondoActivo != null)
                    {
                        Graficos.DrawImage(FondoActivo, this.ClientRectangle, new Rectangle(0, 0, FondoActivo.Width, FondoActivo.Height), GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    _FontBrush.Color = TextColorNoActive;
                    if (FondoInactivo != null)
                    {
                        Graficos.DrawImage(FondoInactivo, this.ClientRectangle, new Rectangle(0, 0, FondoInactivo.Width, FondoInactivo.Height), GraphicsUnit.Pixel);
                    }
                }

                Graficos.DrawString(_TextKey, _TextFont, _FontBrush, _X, _Y);
                Invalidate();
            }
            catch { }
        }

        /// <summary>
        /// Imagen de fondo en color 1
        /// </summary>
        public Image ImageBack1
        {
            get { return FondoActivo; }
            set { FondoActivo = value; NuevoArmado(); }
        }
        /// <summary>
        /// Imagen de fondo en color 2
        /// </summary>
        public Image ImageBack0
        {
            get { return FondoInactivo; }
            set { FondoInactivo = value; NuevoArmado(); }
        }

        private void TeclaSimTxt_Resize(object sender, EventArgs e)
        {
            Bitmap nuevo = new Bitmap(Width, Height);
            if (Graficos != null) Graficos.Dispose();
            if (Impreso != null) Impreso.Dispose();
            Impreso = nuevo;
            Graficos = Graphics.FromImage(Impreso);
            _X = (Width - Graficos.MeasureString(_TextKey, _TextFont).Width) / 2;
            _Y = (Height - Graficos.MeasureString(_TextKey, _TextFont).Height) / 2;
            NuevoArmado();
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            //  NO BORRAR! ASI NO PARPADEA NUNCAA
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(Impreso, 0, 0);
            base.OnPaint(e);
        }

        private void TeclaSim_MouseDown(object sender, MouseEventArgs e)
        {
            _MouseTimeInicio = _MouseTimeActual;
            _TimerActive = true;
        }

        private void TeclaSimTxt_MouseUp(object sender, MouseEventArgs e)
        {
            _TimerActive = false;
        }

        /// <summary>
        /// Fuente o letra por tecla
        /// </summary>
        public Font TextFont
        {
            get { return _TextFont; }
            set
            {
                _TextFont = value;
                _X = (Width - Graficos.MeasureString(_TextKey, _TextFont).Width) / 2;
                _Y = (Height - Graficos.MeasureString(_TextKey, _TextFont).Height) / 2;
                NuevoArmado();
            }
        }
        /// <summary>
        /// Color de la letra cuando la tecla queda activada
        /// </summary>
        public Color TextColorActive
        {
            get { return _TextColorActive; }
            set { _TextColorActive = value; NuevoArmado(); }
        }
        /// <summary>
        /// Color de la letra cuando la tecla se suelta
        /// </summary>
        public Color TextColorNoActive
        {
            get { return _TextColorNoActive; }
            set { _TextColorNoActive = value; NuevoArmado(); }
        }
        /// <summary>
        /// Texto y letra que mostrara la tecla
        /// </summary>
        public string TextKey
        {
            get { return _TextKey; }
            set
            {   // Si Key es cambiado, hay que recalcular las coordenadas X e Y
                _TextKey = value;
                _X = (Width - Graficos.MeasureString(_TextKey, _TextFont).Width) / 2;
                _Y = (Height - Graficos.MeasureString(_TextKey, _TextFont).Height) / 2;
                NuevoArmado();
            }
        }
        /// <summary>
        /// True=Activa el fondo en color 1 y la letra en color 1, False=Activa el fondo en color 2 y la letra en color 2
        /// </summary>
        public bool KeyActive
        {
            get { return _Active; }
            set { _Active = value; NuevoArmado(); }
        }

        /// <summary>
        /// Evento 3 Seg: Se activa cuando el usuario mantiene presionada la tecla 3 segundos o más (Timer Before Action propiedad)
        /// </summary>
        public event EventHandler Event3Sec;

        /// <summary>
        /// Evento que se activa cuando la tecla se mantiene presionada 3 o más segundos. Milisegundos de espera. Default=2400 ms
        /// </summary>
        protected virtual void OnEvent3Sec(EventArgs e)
        {
            if (Event3Sec != null)
                Event3Sec(this, e);
        }

        /// <summary>
        /// Milisegundos de espera para que la tecla active el SetKeyStatus. Se activa con keyboard.TimerStatusCurrent asignado en la app
        /// </summary>
        public double TimerSetMs
        {
            get { return _TimerSetMs; }
            set { _TimerSetMs = value; }
        }

        /// <summary>
        /// ** NO CAMIAR ** 
        /// Postion del miliseguendo actual. Este se asigna en la aplicación timer. Key_MouseDown activa el evento Key_TIMER
        /// </summary> 
        public int TimerCurrent
        {
            set
            {
                _MouseTimeActual = value; // Tiempo actual de la tecla

                int ResultMs = _MouseTimeActual - _MouseTimeInicio;

                if (_TimerActive) // Si el Key_MouseDown se acabda de acitvar
                {
                    // Si el resultado es mayor a x milisegs.
                    if (ResultMs > _TimerSetMs)
                    {
                        if (_TimerActive)
                        {
                            _TimerActive = false;
                            OnEvent3Sec(EventArgs.Empty);
                        }
                    }

                    // Para como mucho 5 segundos para arriba
                    if (ResultMs > 5000)
                    {
                        _TimerActive = false;
                    }
                }
            }
        }
    }
}
