/*
 * Builds a polyline in ListPoints from a stream of samples. Each assignment to PointCurrent runs
 * GeneratorListPoints, which keeps two anchors, PListPoints1 (the latest kept sample) and
 * PListPoints2 (the one before it), and for each sample either appends a new entry or moves the
 * last one. ReferToGenerateCurve decides what is stored: a point offset by half of WidthWork to
 * one side, or the sample itself. ResetList clears both the list and the start flags, so the next
 * sample begins a new curve.
 */
using System;
using System.Collections.Generic;
using TypesPoint;
using _GarnoRa;
using System.Runtime;

namespace EvaluationPointCurve
{
    public class GenerateCurve
    {
        public List<CPointF> ListPoints = new List<CPointF>();
        private bool bStartAll = false;
        private bool bStart = false;

        private CPointF PListPoints1;
        private CPointF PListPoints2;
        private CPointF pointCurrent;
        public double UmbralDistanceToRect = .6;        // 0.6
        public double UmbralDistanceToPointMin = 2.5;     //2.5
        public double UmbralDistanceToPointMax = 5;     //5
        public TypeReferToGenerateCurve ReferToGenerateCurve ;
        private double umbralGradesToRect = 18;
        private float widthWork = 20f;
        public GenerateCurve()
	    {

	    }
        public double UmbralGradesToRect
        {
            set
            {
                umbralGradesToRect = value;
            }
            get
            {
                return umbralGradesToRect;
            }
        }
        public void ResetList()
        {
            ListPoints.Clear();
            bStartAll = false;
            bStart = false;
        }    
        public CPointF PointCurrent
        {
            get
            {
                return pointCurrent;
            }
            set
            {
                pointCurrent = value;
                GeneratorListPoints();
            }
        }

        private void GeneratorListPoints()
        {
            // The first sample only seeds both anchors and adds nothing; samples equal to
            // PListPoints1 are ignored.
            if (bStartAll == true)  // segunda o mas veces.
            {
                if (TestEquals())    // Compara y devuelve verdadero si son diferentes.
                {
                    if (bStart == true) //Tercera vez.
                    {

                        // && binds tighter than ||, so a sample is kept when it lies more than
                        // UmbralDistanceToRect off the anchor line and more than 2.5 from
                        // PListPoints1, or when it is more than 5 away in any case. With the
                        // defaults, P2 at (0,0) and P1 at (3,0): (6,1) is 1 off the line and 3.16
                        // away, so it is kept; (6,0.2) only replaces the last entry; (9,0) is 6
                        // away, so it is kept.
                        if (TestStraightLine() && TestDistanceToPoint() > UmbralDistanceToPointMin || TestDistanceToPoint() > UmbralDistanceToPointMax)     // prueba la condicion de la linea recta
                        {
                            AddPointsToCurveList(true, true);
                            PListPoints2 = PListPoints1;    //guarda
                            PListPoints1 = pointCurrent;  // Guarda el punto actual en el punto 1.
                        }
                        else
                        {
                            // Otherwise the last entry simply follows the current sample.
                            AddPointsToCurveList(false, false);
                        }
                    }
                    else   // condicion obligada para generar lineas perpendiculares
                    {
                        // The second distinct sample adds two entries, one based on the first
                        // sample and one on this sample. That way, for the three handled kinds,
                        // every later replace has an entry to overwrite. PListPoints2 stays on the
                        // first sample.
                        bStart = true;
                        AddPointsToCurveList(true, true);
                        AddPointsToCurveList(true, false);
                        PListPoints1 = pointCurrent;  // Captura
                    }
                }
            }
            else   // condicion inicial solo en la primera vez.
            {
                bStartAll = true;
                PListPoints1 = pointCurrent;  // Captura
                PListPoints2 = pointCurrent;  // Captura
            }
        }
        public float WidthWork
        {
            set { widthWork = value; }
            get { return widthWork; }
        }
        private void AddPointsToCurveList(bool bAdd, bool bNextCurrent)
        {
            CPointF point1;
            CPointF point2;
            CPointF pointTemp;
            // bNextCurrent takes the anchor PListPoints1 as the base instead of the current
            // sample; the angle is always taken from the anchor to the current sample.
            if (bNextCurrent == true)
            {
                pointTemp = PListPoints1;
            }
            else
            {
                pointTemp = pointCurrent;
            }
            float radian = GeometryGua.GetRadianFromTwoPoint(PListPoints1, pointCurrent);

            // The two points differ only in turning that angle by +π/2 or −π/2, at length
            // WidthWork / 2 (10 with the default).
            point1 = GeometryGua.GetNewPointOrgRadLong(pointTemp, (radian + (float)(Math.PI / 2)), WidthWork / 2);
            point2 = GeometryGua.GetNewPointOrgRadLong(pointTemp, (radian - (float)(Math.PI / 2)), WidthWork / 2);


            if (bAdd == true)  // Agregar en la lista
            {
                switch (ReferToGenerateCurve)
                {
                    case TypeReferToGenerateCurve.REFER_IS_DEL_CENTER:
                        ListPoints.Add(point1);
                        break;
                    case TypeReferToGenerateCurve.REFER_IS_DEL_FULL_WITTH:
                        // Full-width mode stores raw samples rather than offsets; the very first
                        // add stores the base point.
                        ListPoints.Add(ListPoints.Count == 0 ? pointTemp : pointCurrent);
                        break;
                    case TypeReferToGenerateCurve.REFER_IS_THE_RESULT_SUBTRACT:
                        ListPoints.Add(point2);
                        break;
                }
            }
            else    // Cambiar en la lista.
            {
                switch (ReferToGenerateCurve)
                {
                    case TypeReferToGenerateCurve.REFER_IS_DEL_CENTER:
                        ListPoints[ListPoints.Count - 1] = point1;
                        break;
                    case TypeReferToGenerateCurve.REFER_IS_DEL_FULL_WITTH:
                        ListPoints[ListPoints.Count - 1] = pointCurrent;
                        break;
                    case TypeReferToGenerateCurve.REFER_IS_THE_RESULT_SUBTRACT:
                        ListPoints[ListPoints.Count - 1] = point2;
                        break;
                }
            }
        }

        private bool TestEquals()
        {
            if (pointCurrent.X != PListPoints1.X || pointCurrent.Y != PListPoints1.Y)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true when the current sample lies more than UmbralDistanceToRect from the line
        /// through PListPoints2 and PListPoints1 (a cross product divided by the anchors'
        /// distance). The divisor is never zero, because a kept sample always differs from
        /// PListPoints1, so the two anchors differ.
        /// </summary>
        private bool TestStraightLine()
        {
            //Formula Distancia entre una recta y un punto
            double umbral = ((PListPoints1.X - PListPoints2.X) * (PListPoints2.Y - pointCurrent.Y) -
                (PListPoints2.X - pointCurrent.X) * (PListPoints1.Y - PListPoints2.Y)) /
                Math.Sqrt(Math.Pow(PListPoints1.X - PListPoints2.X, 2) + Math.Pow(PListPoints1.Y - PListPoints2.Y, 2));
            umbral = Math.Abs(umbral);
            
            if (umbral > UmbralDistanceToRect)
                return true;
            return false;
        }
        private CPointF TestPerpendicularLine(CPointF pointResult, CPointF pointA, CPointF pointCurrentTemp)
        {
            float radian = GeometryGua.GetRadianFromTwoPoint(pointA, pointResult);
            float radians = GeometryGua.GetRadianFromTwoPoint(pointCurrentTemp, pointA);
            return pointResult;
        }
        
        private double TestDistanceToPoint()
        {
            double umbral = Math.Sqrt(Math.Pow(PListPoints1.Y - pointCurrent.Y, 2) + Math.Pow(PListPoints1.X - pointCurrent.X, 2));
            umbral = Math.Abs(umbral);
            return umbral;
        }
    }
    
}
