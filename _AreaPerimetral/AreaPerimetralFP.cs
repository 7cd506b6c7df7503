/*
 * Area and perimeter panel. Each time it is shown it starts a new measure; while shown it takes the
 * machine's path point by point (UpdateInfo, metres from the reference) and draws it round the
 * machine's mark, north up, ZoomGeneral pixels a metre, with the length driven and the area the
 * path encloses when closed (hectares), and the number of points taken.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TypesPoint;

namespace _AreaPerimetral
{
    public class AreaPerimetralFP : UserControl
    {
        private List<CPointF> puntos = new List<CPointF>();

        public Color ColorLine = Color.Green;
        public Color DatosColor = Color.Black;
        public Font DatosFont = new Font("Arial", 14, FontStyle.Bold);
        public Color PuntosColor = Color.LightGray;
        public Font PuntosFont = new Font("Arial", 8, FontStyle.Regular);
        public int PuntosX;
        public int PuntosY;
        public int HectareasY;
        public int DistanciaY;
        public Point PositionMachine;
        /// <summary>Pixels a metre.</summary>
        public double ZoomGeneral = 1d;
        /// <summary>Working width, metres: the track is drawn that wide.</summary>
        public double AnchoLabor;
        /// <summary>Heading of the machine, degrees.</summary>
        public double Grades;
        /// <summary>Length driven since the panel was shown, metres.</summary>
        public double Distancia;
        /// <summary>Area of the path closed on itself, hectares.</summary>
        public double Hectareas;

        public AreaPerimetralFP()
        {
            this.DoubleBuffered = true;
        }

        public void UpdateInfo(CPointF punto, double grades)
        {
            Grades = grades;
            if (puntos.Count > 0)
            {
                CPointF last = puntos[puntos.Count - 1];
                Distancia += Math.Sqrt((punto.X - last.X) * (punto.X - last.X) + (punto.Y - last.Y) * (punto.Y - last.Y));
            }
            puntos.Add(punto);
            // Shoelace formula over the path closed from the last point back to the first.
            double doble = 0;
            for (int i = 0; i < puntos.Count; i++)
            {
                CPointF a = puntos[i];
                CPointF b = puntos[(i + 1) % puntos.Count];
                doble += (double)a.X * b.Y - (double)b.X * a.Y;
            }
            Hectareas = Math.Abs(doble) / 2.0 / 10000.0;
            Invalidate();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                puntos.Clear();
                Distancia = 0;
                Hectareas = 0;
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (puntos.Count > 1)
            {
                CPointF maquina = puntos[puntos.Count - 1];
                PointF[] linea = new PointF[puntos.Count];
                for (int i = 0; i < puntos.Count; i++)
                {
                    linea[i] = new PointF(PositionMachine.X + (float)((puntos[i].X - maquina.X) * ZoomGeneral),
                                          PositionMachine.Y - (float)((puntos[i].Y - maquina.Y) * ZoomGeneral));
                }
                using (Pen pen = new Pen(ColorLine, Math.Max(1f, (float)(AnchoLabor * ZoomGeneral))))
                {
                    g.DrawLines(pen, linea);
                }
            }
            // The machine's mark points where it heads.
            double rad = Grades * Math.PI / 180.0;
            PointF punta = new PointF(PositionMachine.X + (float)(8 * Math.Sin(rad)), PositionMachine.Y - (float)(8 * Math.Cos(rad)));
            using (Pen pen = new Pen(DatosColor, 2f))
            {
                g.DrawLine(pen, PositionMachine, punta);
                g.DrawEllipse(pen, PositionMachine.X - 3, PositionMachine.Y - 3, 6, 6);
            }
            using (SolidBrush brush = new SolidBrush(DatosColor))
            {
                g.DrawString(Hectareas.ToString("F2") + " Ha", DatosFont, brush, 2, HectareasY);
                g.DrawString(Distancia.ToString("F0") + " m", DatosFont, brush, 2, DistanciaY);
            }
            using (SolidBrush brush = new SolidBrush(PuntosColor))
            {
                g.DrawString(puntos.Count.ToString(), PuntosFont, brush, PuntosX, PuntosY);
            }
            base.OnPaint(e);
        }
    }
}
