/*
 * Builds and draws a square grid of lines centred on the origin, kept in static state shared by
 * every caller. Setting SizeSquare or SizeMalla recomputes the line count and rebuilds both line
 * lists, so Draw shows nothing until one of them has been set. CheckPoint updates the stored
 * position that Draw passes to the translation, but only when the new point is far enough away or
 * the call is forced.
 */
using System.Collections.Generic;
using TypesPoint;
using OpenGLES;
using System.Drawing;
using _OpenGL;
using _GarnoRa;

namespace _Malla
{
    public static class Malla 
    {
        #region Variables Locales

        /// <summary>
        /// Number of cells across the whole grid, truncated; for example, Zise 20 and SquareZise 5
        /// give 4.
        /// </summary>
        private static int CantLine;
        private static float SquareZise = 20f;
        private static float Zise = 20f;
        private static float alfa = 0.3f;
        private static Color colorLine = Color.Black;
        private static float FactorRe = 0.4f;
        private static List<LineSegment> ListLineVertical = new List<LineSegment>();
        private static List<LineSegment> ListLineHorizontal = new List<LineSegment>();

        /// <summary>
        /// Position last accepted by CheckPoint, which Draw uses as the grid's translation.
        /// </summary>
        private static CPointF posPoint = new CPointF();
        #endregion

        #region Metodos

        /// <summary>
        /// Draws the lists built by the last CreateMatriz call, horizontal lines before vertical
        /// ones, each with the current colour and alpha.
        /// </summary>
        public static void Draw()
        {

            for (int i = 0; i < ListLineHorizontal.Count; i++)
            {
                OpenGLES.gl.Translatef(posPoint.X,posPoint.Y,0);
                OpenGl.DibujarLinea(ListLineHorizontal[i].Points, colorLine, alfa);

            }
            for (int i = 0; i < ListLineVertical.Count; i++)
            {
                OpenGLES.gl.Translatef(posPoint.X, posPoint.Y, 0);
                OpenGl.DibujarLinea(ListLineVertical[i].Points, colorLine, alfa);

            }
        }

        #endregion

        #region Propiedades

        public static float SizeSquare
        {
            set
            {
                SquareZise = value;
                // The count is recomputed before the rebuild because CreateMatriz reads CantLine,
                // Zise and SquareZise.
                CantLine = (int)(Zise / SquareZise);
                CreateMatriz();
            }
            get
            {
                return SquareZise;
            }
        }

        public static float SizeMalla
        {
            set
            {
                Zise = value;
                CantLine = (int)(Zise / SquareZise);
                CreateMatriz();
            }
            get
            {
                return Zise;
            }
        }
        
        public static float AlfaLine
        {
            set
            {
                alfa = value;
            }
            get
            {
                return alfa;
            }
        }

        public static Color ColorLine
        {
            set
            {
                colorLine = value;
            }
            get
            {
                return colorLine;
            }
        }
        public static float FactorCheckDistance
        {
            set
            {
                FactorRe = value;
            }
            get
            {
                return FactorRe;
            }
        }
        #endregion

        #region Metodos Privados

        /// <summary>
        ///Metodo para Checkear la Distancia del ultimo Punto y el proximo; el punto se actualiza si la distancia supera FactorCheckDistance * SizeMalla
        /// </summary>
        public static void CheckPoint(CPointF P,bool Force)
        {
            // Force accepts P without any distance test.
            if (Force)
            {
                posPoint = P;
                return;
            }
            float Disct = GeometryGua.GetDistanceTwoAbsPointF(posPoint,P);
            // The threshold scales with the grid size: with FactorRe 0.4 and Zise 20, the point
            // moves only when the distance exceeds 8.
            float CantF = FactorRe * Zise;
            //medir la distancia desde el pf hasta el nuevo punto, si d es mayor q la cantidad q se desea mover, entonces puedo actualizar el punto
                if (Disct > CantF)
                {
                    posPoint = P;
                }
        }

        /// <summary>
        /// Metodo para generar la matriz del tablero
        /// </summary>
        private static void CreateMatriz()
        {
            
            // Both lists are emptied first so that a resize replaces the old lines instead of
            // adding to them.
            ListLineHorizontal.Clear();
            ListLineVertical.Clear();
			// Integer halving of CantLine sets how many steps lie on each side of the axis. With
			// CantLine 4 and SquareZise 5, i runs from 0 to 2, giving lines at 0, ±5 and ±10, each
			// spanning -Zise/2 to Zise/2. With both sizes at 20, CantLine is 1, so only the axis
			// line is made.
			for (int i = 0; i <= CantLine/2; i++)///filas
				{

				ListLineHorizontal.Add(new LineSegment(new TypesPoint.CPointF(-(Zise / 2), SquareZise*i), new TypesPoint.CPointF(Zise / 2, SquareZise*i)));//linea principal +
				// Skipping the negative copy at i 0 keeps the axis line from being added twice.
				if(i!=0)
				{
					ListLineHorizontal.Add(new LineSegment(new TypesPoint.CPointF(-Zise / 2, -SquareZise*i), new TypesPoint.CPointF(Zise / 2, -SquareZise*i)));//linea principal -
				}
			}

			for (int i = 0; i <= CantLine/2;i++)///columnas
			{

				ListLineVertical.Add(new LineSegment(new TypesPoint.CPointF(SquareZise*i, -Zise/2), new TypesPoint.CPointF(SquareZise*i, Zise/2)));//linea principal +
				if(i!=0)
				{
					ListLineVertical.Add(new LineSegment(new TypesPoint.CPointF(-SquareZise*i, -Zise/2), new TypesPoint.CPointF(-SquareZise*i, Zise/2)));//linea principal -
				}
				
			}
            
        }
        #endregion
    }
}
