/*
 * Holds, as static state, the guidance geometry for a work: a headland polygon, an A-B line and a
 * recorded reference curve, from which it builds a working segment and three parallels spaced by
 * AnchoLabor. ProcessTypePoint starts and ends recordings, and PointCurrentRelative feeds the
 * point generators in between; ending one copies the collected points, saves them and, for a curve
 * or line, rebuilds the guide. During work CheckChangeSegemntAndThreeParallel picks the nearest
 * parallel and shifts all three one width when a neighbour wins. Four binary files keep the lists,
 * and the Draw methods render them through GDI+ or an OpenGL helper.
 */
using System;
using System.Collections.Generic;
using TypesPoint;
using System.Drawing;
using System.IO;

namespace _Curvas {
    #region Clase CurvaClass
    //////////////////////////////////////////////////////////////////
    //Curvas Guia
    //////////////////////////////////////////////////////////////////
    public static class CurvaClass {

        //Movimiento respecto a las paralelas
        private enum MovementSegment
        {
            /// <summary>
            /// Says which of the three parallels was nearest on the last check: the one before the
            /// current parallel, the current one, or the one after. Only the choice matters; the
            /// numeric values are never used in arithmetic.
            /// </summary>
            Out_Of_Work_Area = -1,
            Normal = 0,
            Out_Of_Work_Area_Next = 1
        }

        public static bool HeadLineToLeft = true;

        /// <summary>
        /// Selects how parallels are built: CreateAB and ParallelLine shift the whole guide by one
        /// constant offset, CreateAB_Curvy offsets it vertex by vertex and then smooths it.
        /// LoadCurveGuie builds parallels only for CreateAB_Curvy and ParallelLine.
        /// </summary>
        public static TypeCuves ModoGuia = TypeCuves.Null;
        private static bool GuieModoAP1 = true;
        private static bool GuieModoBP1 = true;
        private static bool GuieModoCP1 = true;
        private static bool GuieCorrectionAP1 = true;
        private static bool GuieCorrectionBP1 = true;
        /// <summary>
        /// Distance that ReextendAB and ReextendABC hand to the geometry helper when pushing out
        /// the ends of a finished line or curve.
        /// </summary>
        private static float ExtendGuieP1 = 50;      //Distancia para extender 
        private static int CountCurvesDrawP1 = 2;    //Cantidad de pasadas de retorno que se mostraran en pantalla
        private static int PassCurrentP1 = 2;  //Pasada Actual
        /// <summary>
        /// Spacing between neighbouring parallels, also handed to both point generators and used
        /// for the return threshold in CheckIfInCurveReference, which is 0.4 times this value.
        /// </summary>
        private static float AnchoLaborP1 = 20;  //Ancho Labor
        private static float AlfaGuieP1 = 1f;
        /// <summary>
        /// Index of the parallel the machine is on, counted from the working guide at 0; the
        /// tracking sets it to ParallelGuieAbsoluteLast plus a pending step of -1, 0 or +1.
        /// </summary>
        public static int ParallelGuieAbsolute = 0; 
        /// <summary>
        /// Count of shifts actually applied to the three parallels: +1 for each move toward the
        /// before side, -1 toward the after side, and back to 0 whenever the parallels are rebuilt
        /// from the working segment.
        /// </summary>
        private static int ParallelGuieAbsoluteLast = 0;
        /// <summary>
        /// True while the nearest parallel is a neighbour too short to shift onto, so
        /// ParallelGuieAbsolute carries a step that ParallelGuieAbsoluteLast does not yet include.
        /// </summary>
        private static bool FlagParallelGuieAbsoluteChanged = false;

        /// <summary>
        /// Quarter turn added to a segment heading to get its perpendicular; smoothing also uses it
        /// as the turn above which a vertex is dropped outright.
        /// </summary>
        private const double HalfPi = System.Math.PI / 2.0;

        #region Variables referentes a la Cabecera

        /// <summary>
        /// Heading from the first to the last point of the working segment, set by
        /// CalculeCurveGuieReferenceTrajectory. The straight parallels use only this one angle, so
        /// bends inside the segment do not affect them.
        /// </summary>
        public static float GuieTrajectoryEndR;                             //Radianes de la trayectoria hacia el final de las Referencias Extremas
        /// <summary>
        /// GuieTrajectoryEndR plus a quarter turn; the straight parallels are offset along this
        /// angle by plus or minus AnchoLabor.
        /// </summary>
        public static float GuieTrajectoryEndPerR;                          //Radianes Perpendiculares de la trayectoria hacia el final de las Referencias Extremas

        /// <summary>
        /// Headland vertices, filled when a head recording ends or from the .cjhp file; the area
        /// and perimeter calculation closes them from the last point back to the first.
        /// </summary>
        public static List<CPointF> ListPointsHead = new List<CPointF>();   //Lista de puntos de la cabecera

        #endregion

        #region Variables referentes a la Curva de Referecia

        /// <summary>
        /// Cached results of CalculeAreaPerimetro; both stay 0 while the headland has fewer than
        /// three points.
        /// </summary>
        private static float AreaHectareesP1 = 0;               //Area
        private static double PerimetroMetrosP1 = 0;            //Perimetro
        /// <summary>
        /// Recorded reference curve; LoadCurveGuie copies it into the working segment, and the
        /// records of InfoDetectedCurveGuie index into it.
        /// </summary>
        private static List<CPointF> ListCurveReference = new List<CPointF>();  //Lista de puntos de la curva de Referencia
        private static int CountElementToCalcCenter = 0;
        /// <summary>
        /// Indices of the segment last passed to ChangeSegment by the tracking; a new segment is
        /// announced only when the nearest pair differs from these, whichever parallel the pair
        /// came from.
        /// </summary>
        private static int CurveCurrentBackIndexA = 0;          //Index A del segmento actual
        private static int CurveCurrentBackIndexB = 0;          //Index B del segmento actual

        /// <summary>
        /// Working guide: a copy of the reference curve after LoadCurveGuie, or the two line points
        /// after LoadLineGuie. The parallels are rebuilt from it, and the tracking does nothing
        /// while it has fewer than two points.
        /// </summary>
        private static List<CPointF> ListCurveCurrentSegment = new List<CPointF>();   //Guia de trabajo (Linea o Curva)
        private static List<Point> ListCurveMovingTempPoint = new List<Point>();

        /// <summary>
        /// Segment records read from and written to the .cjsgs file; SelectRectGuiaAB chooses among
        /// the CreateAB ones.
        /// </summary>
        private static List<CShapeGuiaAB> InfoDetectedCurveGuie = new List<CShapeGuiaAB>();

        /// <summary>
        /// The three parallels move as a set: current starts as a copy of the working segment, the
        /// other two are offset one AnchoLabor to either side of it, and a shift rotates the lists
        /// and computes only the new outer one.
        /// </summary>
        private static List<CPointF> ListCurveReferenceParallelP1_2 = new List<CPointF>();   //Paralela anterior
        private static List<CPointF> ListCurveCurrentParallelP1_2 = new List<CPointF>();     //Paralela actual
        private static List<CPointF> ListCurveReferenceParallelP2_2 = new List<CPointF>();   //Paralela siguiente

        /// <summary>
        /// GDI+ pens used only by the Grf drawing methods; the color setters keep each pen's color
        /// in step, and every draw forces the width to 3.
        /// </summary>
        private static Pen GuieLinePen = new Pen(System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(7857585)));
        private static System.Drawing.Color GuieLineColorP1 = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(7857585));
        private static float GuieLineAnchoLineP1 = 0.3f;
        private static double GuieLineZoomInfoP1 = 1f;

        private static Pen GuieCurvePen = new Pen(System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(7857585)));
        private static System.Drawing.Color GuieCurveColorP1 = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(7857585));
        private static float GuieCurveAnchoLineP1 = 0.3f;
        private static double GuieCurveZoomInfoP1 = 1f;

        private static Pen GuieHeadPen = new Pen(System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(7857585)));
        private static System.Drawing.Color GuieHeadColorP1 = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(7857585));
        private static float GuieHeadAnchoLineP1 = 0.6f;
        private static double GuieHeadZoomInfoP1 = 1f;

        /// <summary>
        /// The parallels have no pen, since they are drawn only through the OpenGL helper.
        /// </summary>
        private static System.Drawing.Color GuieParallelColorP1 = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(7857585));
        private static float GuieParallelAnchoLineP1 = 0.4f;
        private static double GuieParallelZoomInfoP1 = 1f;

        /// <summary>
        /// Collects points for both a curve and an A-B line while they are recorded, and StartCurve
        /// and StartLine both reset it; the headland has its own generator so it can be recorded
        /// alongside either.
        /// </summary>
        private static EvaluationPointCurve.GenerateCurve GenerateCurveToWork = new EvaluationPointCurve.GenerateCurve();   //Generador de la Curva de referencia
        private static EvaluationPointCurve.GenerateCurve GenerateHeadToWork = new EvaluationPointCurve.GenerateCurve();    //Generador de la cabecera
        
        #endregion

        #region Variables Generales

        /// <summary>
        /// Raised by ChangeSegment each time SegmentPointA and SegmentPointB are replaced; this
        /// class only ever sets it to true.
        /// </summary>
        public static bool NewChangeOfSegment = false;

        public static bool EnbleClearBackground = false;
        public static int CountPointMax = 300;
        public static double SpeedUmbral = 1.5;         //km/h

        /// <summary>
        /// True while any recording runs. EndHead and CancelProcessLoadHead clear it only when no
        /// curve or line recording is active, while the curve and line paths clear it directly.
        /// </summary>
        private static bool IsProcessCreatingEntity = false;
        public static bool IsProcessEntity { get { return IsProcessCreatingEntity; } }
        private static bool IsProcessCreatingCurve = false;
        public static bool IsProcessCurve { get { return IsProcessCreatingCurve; } }
        private static bool IsProcessCreatingHead = false;
        public static bool IsProcessHead { get { return IsProcessCreatingHead; } }
        private static bool IsProcessCreatingLine = false;
        public static bool IsProcessLine { get { return IsProcessCreatingLine; } }

        /// <summary>
        /// Base name without extension; the four data files are this name in PathWorkOfFile with
        /// .cjhp, .cjg, .cjh and .cjsgs appended.
        /// </summary>
        private static string FileNameCurve;         //Nombre

        private static string PathWorkOfFile = ".\\Nueva Guía";     //Direccion
        /// <summary>
        /// Directory plus base name, rebuilt whenever either part changes; each file access appends
        /// its own extension to it.
        /// </summary>
        private static String PathAndFileName = ".\\Nueva Guía";

        /// <summary>
        /// Set true at the start of a load and false when any file is missing or any read or write
        /// throws, so a later failed save also clears it.
        /// </summary>
        private static bool FileIsOpen = false;
        public static bool IsFileOpenOk { get { return FileIsOpen; } }

        /// <summary>
        /// True once a guide has been built; starting a curve or line recording clears it, so
        /// IsLineCurveLoad reports false while recording.
        /// </summary>
        private static bool FlagLinecurveIsLoad = false;
        /// <summary>
        /// Set when the tracking finds a neighbour parallel nearer than the current one;
        /// CheckIfInCurveReference clears it once the machine is back near the working segment.
        /// </summary>
        private static bool IsOutSideSegment = false;

        /// <summary>
        /// Holds A and B once loaded, and IsLineABLoad requires exactly two points; EndLine copies
        /// whatever the generator collected, which StartLine seeds with two points.
        /// </summary>
        public static List<CPointF> ListPointsLine = new List<CPointF>();   //Lista de puntos de la linea A-B

        private static Point PositionMachineTemp;
        public static Point PositionMachine 
        { 
            set { PositionMachineTemp = value; }
            get { return PositionMachineTemp; }
        }

        /// <summary>
        /// These threshold properties store nothing here: each reads and writes the matching
        /// setting on one generator, the Curve ones on the curve generator and the Head ones on the
        /// headland generator.
        /// </summary>
        public static double UmbralCurveDistanceToPointMax
        {
            get { return GenerateCurveToWork.UmbralDistanceToPointMax; }
            set { GenerateCurveToWork.UmbralDistanceToPointMax = value; }
        }
        public static double UmbralHeadDistanceToPointMax
        {
            get { return GenerateHeadToWork.UmbralDistanceToPointMax; }
            set { GenerateHeadToWork.UmbralDistanceToPointMax = value; }
        }
        public static double UmbralCurveDistanceToPointMin
        {
            get { return GenerateCurveToWork.UmbralDistanceToPointMin; }
            set { GenerateCurveToWork.UmbralDistanceToPointMin = value; }
        }
        public static double UmbralHeadDistanceToPointMin
        {
            get { return GenerateHeadToWork.UmbralDistanceToPointMin; }
            set { GenerateHeadToWork.UmbralDistanceToPointMin = value; }
        }
        public static double UmbralCurveDistanceToRect
        {
            get { return GenerateCurveToWork.UmbralDistanceToRect; }
            set { GenerateCurveToWork.UmbralDistanceToRect = value; }
        }
        public static double UmbralHeadDistanceToRect
        {
            get { return GenerateHeadToWork.UmbralDistanceToRect; }
            set { GenerateHeadToWork.UmbralDistanceToRect = value; }
        }
        /// <summary>
        /// Turn threshold in radians used when smoothing curved parallels. Both
        /// UmbralCurveGradesToRect and ControlDoubleA convert a degree value into it, so whichever
        /// was set last governs smoothing.
        /// </summary>
        private static double UmbralCurveGradesP1;
        public static double UmbralCurveGradesToRect
        {
            set 
            {
                GenerateCurveToWork.UmbralGradesToRect = value;
                // The getter reads the degree value back from the generator, not this radian copy.
                UmbralCurveGradesP1 = _GarnoRa.GeometryGua.ConvertGradesToRad(value);
            }
            get
            {
                return GenerateCurveToWork.UmbralGradesToRect;
            }
        }
        public static double UmbralHeadGradesToRect
        {
            set { GenerateHeadToWork.UmbralGradesToRect = value; }
            get { return GenerateHeadToWork.UmbralGradesToRect; }
        }

        public static bool GuieModoA
        {
            set { GuieModoAP1 = value; }
            get { return GuieModoAP1; }
        }
        public static bool GuieModoB
        {
            set { GuieModoBP1 = value; }
            get { return GuieModoBP1; }
        }
        public static bool GuieModoC
        {
            set { GuieModoCP1 = value; }
            get { return GuieModoCP1; }
        }
        public static bool GuieCorrectionA
        {
            set { GuieCorrectionAP1 = value; }
            get { return GuieCorrectionAP1; }
        }
        public static bool GuieCorrectionB
        {
            set { GuieCorrectionBP1 = value; }
            get { return GuieCorrectionBP1; }
        }
        //Extender Guia   
        public static float ExtendGuie
        {
            // Storing a new extension rebuilds the parallels from the working segment at once:
            // straight ones in CreateAB and ParallelLine, offset and smoothed ones in
            // CreateAB_Curvy. The segment's own ends keep their earlier extension; the new
            // distance applies only when ReextendAB or ReextendABC next runs.
            set 
            {
                ExtendGuieP1 = value;
                switch (ModoGuia)
                {
                    case TypeCuves.CreateAB:
                    case TypeCuves.ParallelLine:
                        ReLoadCurveGuieAB_CurvyToRebuild();
                        break;
                    case TypeCuves.CreateAB_Curvy:
                        ReLoadCurveGuieParallelToRebuild();
                        break;
                }
            }
            get { return ExtendGuieP1; }
        }

        //Numero de pasadas mostradas
        public static int CountCurvesDraw
        {
            set { CountCurvesDrawP1 = value; }
            get { return CountCurvesDrawP1; }
        }

        //Numero de pasada actual
        public static int PassCurrent
        {
            set { PassCurrentP1 = value; }
            get { return PassCurrentP1; }
        }

        //Ancho de Labor
        public static float AnchoLabor
        {
            // Pushes the width into both generators; existing parallels keep their old spacing
            // until they are next rebuilt.
            set 
            {
                AnchoLaborP1 = value;
                GenerateCurveToWork.WidthWork = AnchoLaborP1;
                GenerateHeadToWork.WidthWork = AnchoLaborP1;
            }
            get { return AnchoLaborP1; }
        }

        //Umbral del Angulo de Fuga
        private static double ControlDoubleAP1;
        /// <summary>
        /// Degree value whose radian form overwrites the smoothing threshold that
        /// UmbralCurveGradesToRect also writes.
        /// </summary>
        public static double ControlDoubleA
        {
            set 
            {
                ControlDoubleAP1 = value;
                UmbralCurveGradesP1 = _GarnoRa.GeometryGua.ConvertGradesToRad(value);
            }    
            get { return ControlDoubleAP1; }
        }
        //SegmentMaxCut
        private static double ControlDoubleBP1, SegmentMaxCutP1;
        /// <summary>
        /// Also sets SegmentMaxCutP1, the chord length below which smoothing removes a sharply
        /// turning vertex instead of moving it. Example: at 5, a vertex whose neighbours are 4
        /// apart is dropped, while at 6 apart it is repositioned along the chord.
        /// </summary>
        public static double ControlDoubleB
        {
            set 
            {
                ControlDoubleBP1 = value;
                SegmentMaxCutP1 = ControlDoubleBP1;
            }
            get { return ControlDoubleBP1; }
        }
        //Week Change Point
        private static double ControlDoubleCP1;
        /// <summary>
        /// Minimum end-to-end length a neighbouring parallel must exceed for the tracking to shift
        /// onto it; shorter neighbours only produce a pending step in ParallelGuieAbsolute.
        /// </summary>
        public static double ControlDoubleC
        {
            set { ControlDoubleCP1 = value; }
            get { return ControlDoubleCP1; }
        }

        //Umbral de Alineacion
        public static float AlfaGuie 
        {
            set { AlfaGuieP1 = value; }
            get { return AlfaGuieP1; }
        }

        #endregion

        #region Funciones de Trabajo

        //Metodo encargado de encontrar el segmento mas cercano en la paralela anterior
        public static CSearchSeg GetInfoGuieBefore()
        {
            // Finds the vertex of the before parallel nearest to PointCurrentRelative and returns
            // it with its predecessor, so IndexB is always IndexA plus one. Distances are to
            // vertices, not to the segments between them. Example: nearest vertex 3 gives IndexA 2
            // and IndexB 3, and nearest vertex 0 keeps the initial pair 0 and 1. With fewer than
            // two points the result keeps its defaults, indices 0 and DistanceMin 0.
            CSearchSeg SearchSegItem = new CSearchSeg();
            if (ListCurveReferenceParallelP1_2.Count > 1)
            {
                int IDa = 0, IDb = 1;
                float dMinTempo;
                dMinTempo = (float)(System.Math.Sqrt(System.Math.Pow(ListCurveReferenceParallelP1_2[0].Y - PointCurrentRelative.Y, 2) + System.Math.Pow(ListCurveReferenceParallelP1_2[0].X - PointCurrentRelative.X, 2)));
                dMinTempo = System.Math.Abs(dMinTempo);
                for (int i = 1; i < ListCurveReferenceParallelP1_2.Count; i++)
                {
                    float ddTemp = (float)(System.Math.Sqrt(System.Math.Pow(ListCurveReferenceParallelP1_2[i].Y - PointCurrentRelative.Y, 2) + System.Math.Pow(ListCurveReferenceParallelP1_2[i].X - PointCurrentRelative.X, 2)));
                    ddTemp = System.Math.Abs(ddTemp);

                    // Strict comparison keeps the first of equally distant vertices.
                    if (ddTemp < dMinTempo)
                    {
                        IDb = i - 1;
                        dMinTempo = ddTemp;
                        IDa = i;
                    }
                }
                SearchSegItem.DistanceMin = dMinTempo;
                // After a hit IDa is the later index, so this branch puts the pair in order;
                // without a hit, 0 and 1 are already in order.
                if (IDa > IDb)
                {
                    SearchSegItem.IndexA = IDb;
                    SearchSegItem.IndexB = IDa;
                }
                else
                {
                    SearchSegItem.IndexA = IDa;
                    SearchSegItem.IndexB = IDb;
                }
            }
            return SearchSegItem;
        }
        //Metodo encargado de encontrar el segmento mas cercano en la paralela actual
        public static CSearchSeg GetInfoGuieCurrent()
        {
            // Same nearest-vertex search as for the before parallel, over the current parallel;
            // its DistanceMin is what the other two are compared against.
            CSearchSeg SearchSegItem = new CSearchSeg();
            if (ListCurveCurrentParallelP1_2.Count > 1)
            {
                int IDa = 0, IDb = 1;
                float dMinTempo;
                dMinTempo = (float)(System.Math.Sqrt(System.Math.Pow(ListCurveCurrentParallelP1_2[0].Y - PointCurrentRelative.Y, 2) + System.Math.Pow(ListCurveCurrentParallelP1_2[0].X - PointCurrentRelative.X, 2)));
                dMinTempo = System.Math.Abs(dMinTempo);
                for (int i = 1; i < ListCurveCurrentParallelP1_2.Count; i++)
                {
                    float ddTemp = (float)(System.Math.Sqrt(System.Math.Pow(ListCurveCurrentParallelP1_2[i].Y - PointCurrentRelative.Y, 2) + System.Math.Pow(ListCurveCurrentParallelP1_2[i].X - PointCurrentRelative.X, 2)));
                    ddTemp = System.Math.Abs(ddTemp);

                    if (ddTemp < dMinTempo)
                    {
                        IDb = i - 1;
                        dMinTempo = ddTemp;
                        IDa = i;
                    }
                }
                SearchSegItem.DistanceMin = dMinTempo;
                if (IDa > IDb)
                {
                    SearchSegItem.IndexA = IDb;
                    SearchSegItem.IndexB = IDa;
                }
                else
                {
                    SearchSegItem.IndexA = IDa;
                    SearchSegItem.IndexB = IDb;
                }
            }
            return SearchSegItem;
        }
        //Metodo encargado de encontrar el segmento mas cercano en la paralela siguiente
        public static CSearchSeg GetInfoGuieAfter()
        {
            // Same nearest-vertex search over the after parallel.
            CSearchSeg SearchSegItem = new CSearchSeg();
            if (ListCurveReferenceParallelP2_2.Count > 1)
            {
                int IDa = 0, IDb = 1;
                float dMinTempo;
                dMinTempo = (float)(System.Math.Sqrt(System.Math.Pow(ListCurveReferenceParallelP2_2[0].Y - PointCurrentRelative.Y, 2) + System.Math.Pow(ListCurveReferenceParallelP2_2[0].X - PointCurrentRelative.X, 2)));
                dMinTempo = System.Math.Abs(dMinTempo);
                for (int i = 1; i < ListCurveReferenceParallelP2_2.Count; i++)
                {
                    float ddTemp = (float)(System.Math.Sqrt(System.Math.Pow(ListCurveReferenceParallelP2_2[i].Y - PointCurrentRelative.Y, 2) + System.Math.Pow(ListCurveReferenceParallelP2_2[i].X - PointCurrentRelative.X, 2)));
                    ddTemp = System.Math.Abs(ddTemp);

                    if (ddTemp < dMinTempo)
                    {
                        IDb = i - 1;
                        dMinTempo = ddTemp;
                        IDa = i;
                    }
                }
                SearchSegItem.DistanceMin = dMinTempo;
                if (IDa > IDb)
                {
                    SearchSegItem.IndexA = IDb;
                    SearchSegItem.IndexB = IDa;
                }
                else
                {
                    SearchSegItem.IndexA = IDa;
                    SearchSegItem.IndexB = IDb;
                }
            }
            return SearchSegItem;
        }
        //Metodo encargado de encontrar el segmento mas cercano a la guia de referecia
        public static CSearchSeg GetInfoGuieReference()
        {
            // Same search over the working segment itself, which after shifts differs from the
            // current parallel; CheckIfInCurveReference uses its DistanceMin to detect a return to
            // the guide.
            CSearchSeg SearchSegItem = new CSearchSeg();
            if (ListCurveCurrentSegment.Count > 1)
            {
                int IDa = 0, IDb = 1;
                float dMinTempo;
                dMinTempo = (float)(System.Math.Sqrt(System.Math.Pow(ListCurveCurrentSegment[0].Y - PointCurrentRelative.Y, 2) + System.Math.Pow(ListCurveCurrentSegment[0].X - PointCurrentRelative.X, 2)));
                dMinTempo = System.Math.Abs(dMinTempo);
                for (int i = 1; i < ListCurveCurrentSegment.Count; i++)
                {
                    float ddTemp = (float)(System.Math.Sqrt(System.Math.Pow(ListCurveCurrentSegment[i].Y - PointCurrentRelative.Y, 2) + System.Math.Pow(ListCurveCurrentSegment[i].X - PointCurrentRelative.X, 2)));
                    ddTemp = System.Math.Abs(ddTemp);

                    if (ddTemp < dMinTempo)
                    {
                        IDb = i - 1;
                        dMinTempo = ddTemp;
                        IDa = i;
                    }
                }
                SearchSegItem.DistanceMin = dMinTempo;
                if (IDa > IDb)
                {
                    SearchSegItem.IndexA = IDb;
                    SearchSegItem.IndexB = IDa;
                }
                else
                {
                    SearchSegItem.IndexA = IDa;
                    SearchSegItem.IndexB = IDb;
                }
            }
            return SearchSegItem;
        }
        //Cargar Nuevo Segmento
        public static CPointF SegmentPointB;
        /// <summary>
        /// Segment currently announced for guidance, with its heading in degrees and radians as the
        /// geometry helper measures them from A toward B.
        /// </summary>
        public static CPointF SegmentPointA;
        public static float SegmentTrajectoryG;
        public static float SegmentTrajectoryR;
        /// <summary>
        /// The one place where the announced segment changes: stores both ends, derives both
        /// headings from A toward B and raises NewChangeOfSegment. Callers pass points from
        /// whichever list they searched, so the segment may lie on a parallel, the reference curve
        /// or the line.
        /// </summary>
        private static void ChangeSegment(CPointF PointAA, CPointF PointBB)
        {
            SegmentPointA = PointAA;
            SegmentPointB = PointBB;
            SegmentTrajectoryG = _GarnoRa.GeometryGua.GetGradesFromTwoPoint(SegmentPointA, SegmentPointB);
            SegmentTrajectoryR = _GarnoRa.GeometryGua.GetRadianFromTwoPoint(SegmentPointA, SegmentPointB);
            NewChangeOfSegment = true;
        }

        //Verificar el cambio de segmento y desplazar las tres paralelas
        public static void CheckChangeSegemntAndThreeParallel()
        {            
            // Meant to run after each new PointCurrentRelative. It searches the three parallels,
            // announces a new nearest segment when its indices change, and when a neighbour is
            // nearest either shifts all three parallels one width toward it or, if that neighbour
            // spans no more than ControlDoubleC end to end, only records a pending step. Any
            // exception is swallowed, leaving the state as far as it got.
            try
            {
                if (ListCurveCurrentSegment.Count > 1)
                {
                    #region Buscar el segmento mas cercano

                    CSearchSeg Infoi1, Infoi2, Infoi3;
                    int Change = 0;
                    MovementSegment TraceAction = MovementSegment.Normal;

                    Infoi3 = new CSearchSeg();
                    Infoi1 = new CSearchSeg();
                    Infoi2 = new CSearchSeg();

                    Infoi3 = GetInfoGuieBefore();
                    Infoi1 = GetInfoGuieCurrent();
                    Infoi2 = GetInfoGuieAfter();

                    // The winner is decided by strict comparisons, so any tie, including all three
                    // equal, falls to the after branch. An empty parallel reports DistanceMin 0
                    // and so wins whenever the others are farther.
                    if (Infoi3.DistanceMin < Infoi1.DistanceMin && Infoi3.DistanceMin < Infoi2.DistanceMin)
                    {
                        TraceAction = MovementSegment.Out_Of_Work_Area;
                        if (CurveCurrentBackIndexA != Infoi3.IndexA || CurveCurrentBackIndexB != Infoi3.IndexB)
                        {
                            CurveCurrentBackIndexA = Infoi3.IndexA;
                            CurveCurrentBackIndexB = Infoi3.IndexB;
                            ChangeSegment(ListCurveReferenceParallelP1_2[Infoi3.IndexA], ListCurveReferenceParallelP1_2[Infoi3.IndexB]);
                        }
                    }
                    else if (Infoi1.DistanceMin < Infoi3.DistanceMin && Infoi1.DistanceMin < Infoi2.DistanceMin)
                    {
                        TraceAction = MovementSegment.Normal;
                        if (CurveCurrentBackIndexA != Infoi1.IndexA || CurveCurrentBackIndexB != Infoi1.IndexB)
                        {
                            CurveCurrentBackIndexA = Infoi1.IndexA;
                            CurveCurrentBackIndexB = Infoi1.IndexB;
                            ChangeSegment(ListCurveCurrentParallelP1_2[Infoi1.IndexA], ListCurveCurrentParallelP1_2[Infoi1.IndexB]);
                        }
                    }
                    else
                    {
                        TraceAction = MovementSegment.Out_Of_Work_Area_Next;

                        if (CurveCurrentBackIndexA != Infoi2.IndexA || CurveCurrentBackIndexB != Infoi2.IndexB)
                        {
                            CurveCurrentBackIndexA = Infoi2.IndexA;
                            CurveCurrentBackIndexB = Infoi2.IndexB;
                            ChangeSegment(ListCurveReferenceParallelP2_2[Infoi2.IndexA], ListCurveReferenceParallelP2_2[Infoi2.IndexB]);
                        }
                    }
                    #endregion

                    // Being nearest a neighbour marks the machine as off the working segment until
                    // CheckIfInCurveReference sees it return.
                    if (TraceAction != MovementSegment.Normal)
                    {
                        IsOutSideSegment = true;
                        switch (TraceAction)
                        {
                            #region Paralela anterior

                            case MovementSegment.Out_Of_Work_Area:

                                // Shift toward the before side: old current becomes after, old
                                // before becomes current, and a new before is built one width
                                // further out. Example: with ParallelGuieAbsoluteLast at 0 and a
                                // long enough before parallel, the count becomes 1 and so does
                                // ParallelGuieAbsolute.
                                if (_GarnoRa.GeometryGua.GetDistanceTwoAbsPointF(ListCurveReferenceParallelP1_2[0], ListCurveReferenceParallelP1_2[ListCurveReferenceParallelP1_2.Count - 1]) > ControlDoubleCP1)
                                {
                                    Change = 0;
                                    ParallelGuieAbsoluteLast++;
                                    FlagParallelGuieAbsoluteChanged = false;

                                    // The after list must copy the old current before current is
                                    // overwritten with the before list.
                                    ListCurveReferenceParallelP2_2.Clear();
                                    ListCurveReferenceParallelP2_2.AddRange(ListCurveCurrentParallelP1_2);

                                    ListCurveCurrentParallelP1_2.Clear();
                                    ListCurveCurrentParallelP1_2.AddRange(ListCurveReferenceParallelP1_2);

                                    // Only the new outer parallel is computed; in CreateAB_Curvy
                                    // it is offset vertex by vertex from the new current and then
                                    // smoothed.
                                    switch (ModoGuia)
                                    {
                                        case TypeCuves.CreateAB:
                                        case TypeCuves.ParallelLine:
                                            CalculeCurveGuieReferenceParallelA_B_Before();
                                            break;
                                        case TypeCuves.CreateAB_Curvy:
                                            CalculeCurveGuieReferenceParallelP1();
                                            SuavisarCurvaParallelP1();
                                            break;
                                    }
                                }
                                else
                                {
                                    // Too short to shift onto: the lists stay put and
                                    // ParallelGuieAbsolute reads the committed count plus 1 while
                                    // the machine stays near this neighbour.
                                    Change = 1;
                                    FlagParallelGuieAbsoluteChanged = true;
                                }
                                break;
                            #endregion
                            #region Paralela siguiente

                            case MovementSegment.Out_Of_Work_Area_Next:

                                // Mirror of the before case: the count drops by one, old current
                                // becomes before, old after becomes current, and a new after is
                                // built outside it.
                                if (_GarnoRa.GeometryGua.GetDistanceTwoAbsPointF(ListCurveReferenceParallelP2_2[0], ListCurveReferenceParallelP2_2[ListCurveReferenceParallelP2_2.Count - 1]) > ControlDoubleCP1)
                                {
                                    FlagParallelGuieAbsoluteChanged = false;
                                    Change = 0;
                                    ParallelGuieAbsoluteLast--;

                                    // The before list must copy the old current before current
                                    // takes the after list.
                                    ListCurveReferenceParallelP1_2.Clear();
                                    ListCurveReferenceParallelP1_2.AddRange(ListCurveCurrentParallelP1_2);

                                    ListCurveCurrentParallelP1_2.Clear();
                                    ListCurveCurrentParallelP1_2.AddRange(ListCurveReferenceParallelP2_2);

                                    switch (ModoGuia)
                                    {
                                        case TypeCuves.CreateAB:
                                        case TypeCuves.ParallelLine:
                                            CalculeCurveGuieReferenceParallelA_B_After();
                                            break;
                                        case TypeCuves.CreateAB_Curvy:
                                            CalculeCurveGuieReferenceParallelP2();
                                            SuavisarCurvaParallelP2();
                                            break;
                                    }
                                }
                                else
                                {
                                    // Pending -1 for an after parallel too short to shift onto.
                                    Change = -1;
                                    FlagParallelGuieAbsoluteChanged = true;
                                }
                                break;
                            #endregion
                        }
                    }
                    // In the Normal case Change stays 0, so coming back to the current parallel
                    // drops any pending step.
                    ParallelGuieAbsolute = ParallelGuieAbsoluteLast + Change;
                }
            }
            catch { }
        }

        //Verificar si se ha regresado a la guia de referencia
        public static void CheckIfInCurveReference()
        {
            // Return test after leaving the working segment: once a vertex of the segment itself
            // is closer than 0.4 times AnchoLabor, the flag clears and the parallels are rebuilt
            // around the segment, which resets ParallelGuieAbsoluteLast to 0. Example: with width
            // 20 the machine must come within 8 of a segment vertex. The rebuild called here is
            // the curved one, whatever ModoGuia is.
            if (IsOutSideSegment)
            {
                CSearchSeg InfoReference = new CSearchSeg();
                InfoReference = GetInfoGuieReference();
                if (InfoReference.DistanceMin < AnchoLaborP1 * 0.8 / 2.0)
                {
                    IsOutSideSegment = false;
                    ReLoadCurveGuieParallelToRebuild();
                }
            }
        }

        #region Calculos

        //Cabecera
        public static bool ThereIsHead  { 
           // Any headland point counts, even when there are too few for an area.
           get 
           { 
               if (ListPointsHead.Count == 0)
               {
                   return false;
               }
               return true;
           } 
        }

        /// <summary>
        /// Recomputes area and perimeter on every read, so Perimetro reflects the headland as of
        /// the last Hectareas read or file load.
        /// </summary>
        public static float Hectareas
        { 
            get 
            {
                CalculeAreaPerimetro();
                return AreaHectareesP1;
            } 
        }
        public static double Perimetro { get { return PerimetroMetrosP1; } }
        
        //Area y perimetro del poligono de la cabecera
        private static void CalculeAreaPerimetro()
        {
            // Shoelace formula over the headland, closing from the last vertex back to the first,
            // with the closed perimeter summed in the same pass; both stay 0 below three points.
            // Example: the square (0,0), (100,0), (100,100), (0,100) sums to 20000, halves to
            // 10000 and divides to 1 hectare for coordinates in meters, with perimeter 400.
            AreaHectareesP1 = 0;
            PerimetroMetrosP1 = 0;
            if (ListPointsHead.Count > 2)
            {
                for (int t = 0; t < ListPointsHead.Count; t++)
                {
                    // Wraps the last vertex onto the first so the polygon is closed.
                    int ti = (t + 1) % ListPointsHead.Count;
                    AreaHectareesP1 += ListPointsHead[t].X * ListPointsHead[ti].Y;
                    AreaHectareesP1 -= ListPointsHead[t].Y * ListPointsHead[ti].X;
                    if (t < ListPointsHead.Count - 1)
                    {
                        PerimetroMetrosP1 += _GarnoRa.GeometryGua.GetDistanceTwoAbsPointF(ListPointsHead[t], ListPointsHead[t + 1]);
                    }
                    else
                    {
                        PerimetroMetrosP1 += _GarnoRa.GeometryGua.GetDistanceTwoAbsPointF(ListPointsHead[t], ListPointsHead[0]);
                    }
                }
                AreaHectareesP1 /= 2.0f;
                // Taking the absolute value makes the area independent of whether the vertices run
                // clockwise or counterclockwise.
                AreaHectareesP1 = System.Math.Abs(AreaHectareesP1);
                AreaHectareesP1 /= 10000.0f;
            }
        }

        #endregion

        #region Guias forma grafica

        /// <summary>
        /// Draws the headland on a GDI+ surface centred on PCurrent: each point's offset from
        /// PCurrent is scaled by 0.259512 times Zoom and added to the centre of S, with Y reversed
        /// because screen Y grows downward. Example: a point 100 east and 100 north at Zoom 1 on a
        /// 400 by 300 surface lands at (225, 125). Nothing is drawn below two points, which
        /// DrawLines rejects, and the outline is not closed.
        /// </summary>
        public static void DrawGuieHeadGrf(CPointF PCurrent, Graphics G, Size S, float Zoom)
        {
            Point Origen = new Point(S.Width / 2, S.Height / 2);
            List<Point> ListItem = new List<Point>();
            ListItem.Clear();
            if (ListPointsHead.Count > 1)
            {
                for (int i = 0; i < ListPointsHead.Count; i++)
                {
                    int X1 = (int)((ListPointsHead[i].X - PCurrent.X) * 0.259512f * Zoom) + Origen.X;
                    int Y1 = (int)((PCurrent.Y - ListPointsHead[i].Y) * 0.259512f * Zoom) + Origen.Y;
                    ListItem.Add(new Point(X1, Y1));
                }
                GuieHeadPen.Width = 3f;
                G.DrawLines(GuieHeadPen, ListItem.ToArray());
            }
        }
        /// <summary>
        /// OpenGL counterpart of DrawGuieHeadGrf, using the headland color and line width fields.
        /// </summary>
        public static void DrawGuieHead()
        {
            _OpenGL.OpenGl.DrawLineAsPolygone(ListPointsHead.ToArray(), GuieHeadColorP1, GuieHeadAnchoLineP1, 1.0f);
        }

        /// <summary>
        /// Translates every headland point by the given offsets and rewrites all four data files;
        /// the area cache is refreshed on the next Hectareas read.
        /// </summary>
        public static void DriftUpdateHead(float Easting, float Norting)
        {
            for (int i = 0; i < ListPointsHead.Count; i++)
            {
                CPointF tempoPX = new CPointF(ListPointsHead[i].X + Easting, ListPointsHead[i].Y + Norting);
                ListPointsHead[i] = tempoPX;
            }
            ReadWriteFileInfo();            
        }
        public static void SaveInfoCurve()
        {
            
        }
        public static void GetInfoCurve()
        {
           
        }

        //Desplazamiento de la curva
        public static void DriftUpdateCurve (float Easting, float Norting)
        {
            // Translates the reference curve, saves all four files and rebuilds the working
            // segment and parallels through LoadCurveGuie, which also resets the shift count to 0.
            for (int i = 0; i < ListCurveReference.Count; i++)
            {
                CPointF tempoPX = new CPointF(ListCurveReference[i].X + Easting, ListCurveReference[i].Y + Norting);
                ListCurveReference[i] = tempoPX;
            }
            ReadWriteFileInfo();
            LoadCurveGuie();
        }

        /// <summary>
        /// Same screen mapping as DrawGuieHeadGrf, applied to the reference curve.
        /// </summary>
        public static void DrawGuieCurveGrf(CPointF PCurrent, Graphics G, Size S, float Zoom)
        {
            Point Origen = new Point(S.Width / 2, S.Height / 2);
            List<Point> ListItem = new List<Point>();
            ListItem.Clear();
            if (ListCurveReference.Count > 1)
            {
                for(int i = 0; i < ListCurveReference.Count; i++)
                {
                    int X1 = (int)((ListCurveReference[i].X - PCurrent.X) * 0.259512f * Zoom) + Origen.X;
                    int Y1 = (int)((PCurrent.Y - ListCurveReference[i].Y) * 0.259512f * Zoom) + Origen.Y;
                    ListItem.Add(new Point(X1, Y1));
                }
                GuieCurvePen.Width = 3f;
                G.DrawLines(GuieCurvePen, ListItem.ToArray());
            }
        }

        /// <summary>
        /// Same screen mapping, applied to the A-B line points.
        /// </summary>
        public static void DrawGuieLineGrf(CPointF PCurrent, Graphics G, Size S, float Zoom)
        {
            Point Origen = new Point(S.Width / 2, S.Height / 2);
            List<Point> ListItem = new List<Point>();
            ListItem.Clear();
            if (ListPointsLine.Count > 1)
            {
                for (int i = 0; i < ListPointsLine.Count; i++)
                {
                    int X1 = (int)((ListPointsLine[i].X - PCurrent.X) * 0.259512f * Zoom) + Origen.X;
                    int Y1 = (int)((PCurrent.Y - ListPointsLine[i].Y) * 0.259512f * Zoom) + Origen.Y;
                    ListItem.Add(new Point(X1, Y1));
                }
                GuieLinePen.Width = 3f;
                G.DrawLines(GuieLinePen, ListItem.ToArray());
            }
        }

        /// <summary>
        /// The working segment is drawn only in the CreateAB and CreateLine modes.
        /// </summary>
        public static void DrawGuieLine()
        {
            if (ModoGuia == TypeCuves.CreateAB || ModoGuia == TypeCuves.CreateLine)
            {
                _OpenGL.OpenGl.DrawLineAsPolygone(ListCurveCurrentSegment.ToArray(), GuieLineColorP1, GuieLineAnchoLineP1, 1.0f);
            }
        }

        /// <summary>
        /// All three parallels share one color and width, so the current one is not told apart on
        /// screen by style.
        /// </summary>
        public static void DrawThreeParalell()
        {
            _OpenGL.OpenGl.DrawLineAsPolygone(ListCurveReferenceParallelP1_2.ToArray(), GuieParallelColorP1, GuieParallelAnchoLineP1, 1.0f);
            _OpenGL.OpenGl.DrawLineAsPolygone(ListCurveCurrentParallelP1_2.ToArray(), GuieParallelColorP1, GuieParallelAnchoLineP1, 1.0f);
            _OpenGL.OpenGl.DrawLineAsPolygone(ListCurveReferenceParallelP2_2.ToArray(), GuieParallelColorP1, GuieParallelAnchoLineP1, 1.0f);
        }

        //Dibujar la entidad que se esta creando
        public static void DrawCurveInProcess()
        {
            // Shows the points collected so far; curve and line both come from the curve generator
            // and differ only in color and width. Exceptions from the drawing helper are swallowed
            // so one failed frame does not reach the caller.
            try
            {
                if (IsProcessCreatingCurve)
                {
                    _OpenGL.OpenGl.DrawLineAsPolygone(GenerateCurveToWork.ListPoints.ToArray(), GuieCurveColorP1, GuieCurveAnchoLineP1, 1.0f);
                }
                if (IsProcessCreatingLine)
                {
                    _OpenGL.OpenGl.DrawLineAsPolygone(GenerateCurveToWork.ListPoints.ToArray(), GuieLineColorP1, GuieLineAnchoLineP1, 1.0f);
                }
                if (IsProcessCreatingHead)
                {
                    _OpenGL.OpenGl.DrawLineAsPolygone(GenerateHeadToWork.ListPoints.ToArray(), GuieHeadColorP1, GuieHeadAnchoLineP1, 1.0f);
                }
            }
            catch { }
        }

        /// <summary>
        /// OpenGL drawing of the stored reference curve, independent of ModoGuia.
        /// </summary>
        public static void DrawGuieCurve()
        {
            _OpenGL.OpenGl.DrawLineAsPolygone(ListCurveReference.ToArray(), GuieCurveColorP1, GuieCurveAnchoLineP1, 1.0f);
        }

        /// <summary>
        /// Keeps the stored color and the GDI+ pen in step; the width and zoom properties here only
        /// store values.
        /// </summary>
        public static Color GuieLineColor
        {
            set 
            { 
                GuieLineColorP1 = value;
                GuieLinePen.Color = GuieLineColorP1;
            }
            get { return GuieLineColorP1; }
        }
        public static float GuieLineAnchoLine
        {
            set { GuieLineAnchoLineP1 = value; }
            get { return GuieLineAnchoLineP1; }
        }
        public static double GuieLineZoomInfo
        {
            set { GuieLineZoomInfoP1 = value; }
            get { return GuieLineZoomInfoP1; }
        }

        public static Color GuieCurveColor
        {
            set
            {
                GuieCurveColorP1 = value;
                GuieCurvePen.Color = GuieCurveColorP1;
            }
            get { return GuieCurveColorP1; }
        }
        public static float GuieCurveAnchoLine
        {
            set { GuieCurveAnchoLineP1 = value; }
            get { return GuieCurveAnchoLineP1; }
        }
        public static double GuieCurveZoomInfo
        {
            set { GuieCurveZoomInfoP1 = value; }
            get { return GuieCurveZoomInfoP1; }
        }

        public static Color GuieHeadColor
        {
            set 
            { 
                GuieHeadColorP1 = value;
                GuieHeadPen.Color = GuieHeadColorP1;
            }
            get { return GuieHeadColorP1; }
        }
        public static float GuieHeadAnchoLine
        {
            set { GuieHeadAnchoLineP1 = value; }
            get { return GuieHeadAnchoLineP1; }
        }
        public static double GuieHeadZoomInfo
        {
            set { GuieHeadZoomInfoP1 = value; }
            get { return GuieHeadZoomInfoP1; }
        }

        /// <summary>
        /// Only stored, since the parallels have no pen to update.
        /// </summary>
        public static Color GuieParallelColor
        {
            set { GuieParallelColorP1 = value; }
            get { return GuieParallelColorP1; }
        }
        public static float GuieParallelAnchoLine
        {
            set { GuieParallelAnchoLineP1 = value; }
            get { return GuieParallelAnchoLineP1; }
        }
        public static double GuieParallelZoomInfo
        {
            set { GuieParallelZoomInfoP1 = value; }
            get { return GuieParallelZoomInfoP1; }
        }

        #endregion

        #region Funciones Relativa a Trabajo con Archivos
        //*******************************
        //Funiones de Archivo
        //*******************************
        public static string FileName
        {
            get { return FileNameCurve; }
        }
        /// <summary>
        /// Starts an empty work under a new name: cancels any recording, clears every list and
        /// zeroes both parallel counters. Nothing is written until a recording ends or a drift is
        /// applied, both of which call ReadWriteFileInfo.
        /// </summary>
        public static void CreateNewWork(string file)
        {
            FileNameCurve = file;       

            PathAndFileName = PathWorkOfFile + "\\" + FileNameCurve;

            CancelAllProcessOfLoad();
            ClearAllList();
            ParallelGuieAbsolute = 0;
            ParallelGuieAbsoluteLast = 0;
        }
        public static string PathWorks
        { 
            get { return PathWorkOfFile; }
            // Creates the directory when missing and rebuilds the combined path; before any file
            // name is set, the null name concatenates as an empty string, leaving only the
            // directory and a separator.
            set 
            { 
                PathWorkOfFile = value;
                
                if (!Directory.Exists(PathWorkOfFile))
                {
                    Directory.CreateDirectory(PathWorkOfFile);
                }
                PathAndFileName = PathWorkOfFile + "\\" + FileNameCurve;                
            }
        }

        /// <summary>
        /// Loads a work only when all four files exist, returning false on any missing file or read
        /// error. Each point file is a run of double X, double Y pairs narrowed to float, and the
        /// segment file a run of four Int32 values per record. Only the lists and the area cache
        /// are filled; the working segment and parallels come from LoadCurveGuie or LoadLineGuie.
        /// </summary>
        public static bool LoadListsFromFile(string file)
        {
            FileNameCurve = file;
            PathAndFileName = PathWorkOfFile + "\\" + FileNameCurve;

            // Lists are cleared before the existence check, so a load whose files are missing
            // leaves an empty work rather than the previous one.
            ClearAllList();
            FileIsOpen = true;
            if (File.Exists(PathAndFileName + ".cjhp") && File.Exists(PathAndFileName + ".cjh") &&
               File.Exists(PathAndFileName + ".cjg") && File.Exists(PathAndFileName + ".cjsgs"))
            {
                try
                {
                    //Cargar cabecera
                    using (BinaryReader reader = new BinaryReader(File.OpenRead(PathAndFileName + ".cjhp")))
                    {
                        ListPointsHead.Clear();
                        CPointF punTemp = new CPointF();
                        // Reads while at least two bytes remain; a trailing partial record makes
                        // ReadDouble throw, which reaches the catch below and reports failure,
                        // keeping the points read so far.
                        while (reader.BaseStream.Position < reader.BaseStream.Length - 1)
                        {
                            punTemp.X = (float)reader.ReadDouble();
                            punTemp.Y = (float)reader.ReadDouble();
                            ListPointsHead.Add(punTemp);
                        }
                        reader.Close();
                    }
                    //Cargar Linea Referencia
                    using (BinaryReader reader = new BinaryReader(File.OpenRead(PathAndFileName + ".cjg")))
                    {
                        ListPointsLine.Clear();
                        CPointF punTemp = new CPointF();
                        while (reader.BaseStream.Position < reader.BaseStream.Length - 1)
                        {
                            punTemp.X = (float)reader.ReadDouble();
                            punTemp.Y = (float)reader.ReadDouble();
                            ListPointsLine.Add(punTemp);
                        }
                        reader.Close();
                    }
                    //Cargar Curva Referencia
                    using (BinaryReader reader = new BinaryReader(File.OpenRead(PathAndFileName + ".cjh")))
                    {
                        ListCurveReference.Clear();
                        CPointF punTemp = new CPointF();
                        while (reader.BaseStream.Position < reader.BaseStream.Length - 1)
                        {
                            punTemp.X = (float)reader.ReadDouble();
                            punTemp.Y = (float)reader.ReadDouble();
                            ListCurveReference.Add(punTemp);
                        }
                        reader.Close();
                    }
                    //Cargar Segmentos Summary de la Curva de Referencia
                    using (BinaryReader reader = new BinaryReader(File.OpenRead(PathAndFileName + ".cjsgs")))
                    {
                        InfoDetectedCurveGuie.Clear();
                        while (reader.BaseStream.Position < reader.BaseStream.Length - 1)
                        {
                            CShapeGuiaAB tempo = new CShapeGuiaAB();
                            tempo.IndexA = reader.ReadInt32();
                            tempo.IndexB = reader.ReadInt32();
                            tempo.IndexC = reader.ReadInt32();
                            // The type is stored as its Int32 value, matching the cast used when
                            // writing.
                            tempo.Type = (TypeCuves)reader.ReadInt32();
                            InfoDetectedCurveGuie.Add(tempo);
                        }
                        reader.Close();
                    }
                    //Calcular Hectareas y Perimetros de la cabecera
                    CalculeAreaPerimetro();
                }
                catch
                {
                    FileIsOpen = false;
                }
            }
            else
            {
                FileIsOpen = false;
            }
            return FileIsOpen;
        }
        /// <summary>
        /// Overwrites all four files from the current lists in the layout LoadListsFromFile reads:
        /// FileMode.Create truncates each file, and coordinates are widened to double. A failure in
        /// one file clears FileIsOpen and skips the files after it.
        /// </summary>
        private static void ReadWriteFileInfo()
        {
            try
            {
                //Guarda la Cabecera
                using (BinaryWriter writer = new BinaryWriter(new FileStream(PathAndFileName + ".cjhp", FileMode.Create, FileAccess.Write)))
                {
                    for (int i = 0; i < ListPointsHead.Count; i++)
                    {
                        writer.Write((double)ListPointsHead[i].X);
                        writer.Write((double)ListPointsHead[i].Y);
                    }
                    writer.Close();
                }
                //Guarda la Linea de Referencia
                using (BinaryWriter writer = new BinaryWriter(new FileStream(PathAndFileName + ".cjg", FileMode.Create, FileAccess.Write)))
                {
                    for (int i = 0; i < ListPointsLine.Count; i++)
                    {
                        writer.Write((double)ListPointsLine[i].X);
                        writer.Write((double)ListPointsLine[i].Y);
                    }
                    writer.Close();
                }
                //Guarda la Curva de Referencia
                using (BinaryWriter writer = new BinaryWriter(new FileStream(PathAndFileName + ".cjh", FileMode.Create, FileAccess.Write)))
                {
                    for (int i = 0; i < ListCurveReference.Count; i++)
                    {
                        writer.Write((double)ListCurveReference[i].X);
                        writer.Write((double)ListCurveReference[i].Y);
                    }
                    writer.Close();
                }
                //Guarda los segmentos
                using (BinaryWriter writer = new BinaryWriter(new FileStream(PathAndFileName + ".cjsgs", FileMode.Create, FileAccess.Write)))
                {
                    for (int i = 0; i < InfoDetectedCurveGuie.Count; i++)
                    {
                        writer.Write(InfoDetectedCurveGuie[i].IndexA);
                        writer.Write(InfoDetectedCurveGuie[i].IndexB);
                        writer.Write(InfoDetectedCurveGuie[i].IndexC);
                        writer.Write((int)InfoDetectedCurveGuie[i].Type);
                    }
                    writer.Close();
                }
            }
            catch
            {
                FileIsOpen = false;
            }
        }

        #endregion

        /// <summary>
        /// Makes the Index-th CreateAB record the announced segment, counting from zero and only
        /// over CreateAB records. Example: with record types CreateAB_Curvy, CreateAB, CreateAB,
        /// Index 1 picks the third record, whose IndexA and IndexB choose the two ends from the
        /// reference curve. Returns false when no such record exists or an index is out of range.
        /// </summary>
        public static bool SelectRectGuiaAB(int Index)
        {
            bool ReturnCons = false;
            try
            {
                int UpCount = 0;
                for (int i = 0; i < InfoDetectedCurveGuie.Count; i++)
                {
                    if (InfoDetectedCurveGuie[i].Type == TypeCuves.CreateAB)
                    {
                        if (UpCount == Index)
                        {
                            ChangeSegment(ListCurveReference[InfoDetectedCurveGuie[i].IndexA], ListCurveReference[InfoDetectedCurveGuie[i].IndexB]);
                            ReturnCons = true;
                            break;
                        }
                        else
                        {
                            UpCount++;
                        }
                    }
                }
                return ReturnCons;
            }
            catch { }
            return ReturnCons;
        }

        #region Calculos para la Curva Guia AB Curvy , Paralelas

        /// <summary>
        /// Makes the reference curve the working guide: copies it, marks a guide as loaded, zeroes
        /// the shift count and computes the end-to-end heading before any parallels, since the
        /// straight ones read that heading. In modes other than CreateAB_Curvy and ParallelLine the
        /// previous parallels are left in place.
        /// </summary>
        public static void LoadCurveGuie()
        {
            try
            {
                ListCurveCurrentSegment.Clear();
                ListCurveCurrentSegment.AddRange(ListCurveReference);
                FlagLinecurveIsLoad = true;
                //Reajustar el Paralelismo
                ParallelGuieAbsoluteLast = 0;

                //Calculo de Trayectoria y Perpendicular
                CalculeCurveGuieReferenceTrajectory();
                
                switch (ModoGuia)
                {
                    case TypeCuves.CreateAB_Curvy:
                        ReLoadCurveGuieParallelToRebuild();
                        break;
                    case TypeCuves.ParallelLine:
                        ReLoadCurveGuieAB_CurvyToRebuild();
                        break;
                }
            }
            catch { }
        }

        #endregion

        #region Metodos de Entrada de la Aplicacion (Entrada de Eventos PC)

        //Iniciar o finalizar un proceso de Inserccion de Datos
        public static void ProcessTypePoint(CPointF Point, TypePointCuves Type, TypeReferToGenerateCurve ReferToGenerateCurve)
        {
            // Start and end events for the three recordings. A start raises the process flags and
            // primes a generator with the point and insertion format; an end copies the
            // generator's points into the stored list, saves, resets the generator and, for curve
            // and line, rebuilds the guide. Curve and line share one generator, so starting either
            // resets it.
            switch (Type)
            {
                #region Inciar o Repetir Curva

                case TypePointCuves.StartCurve:

                    //Activar Proceso1
                    IsProcessCreatingCurve = true;
                    IsProcessCreatingEntity = true;
                    //Formato de Insercion
                    GenerateCurveToWork.ReferToGenerateCurve = ReferToGenerateCurve;
                    GenerateCurveToWork.ResetList();
                    // The first point goes in as the generator's current point; later points
                    // arrive through PointCurrentRelative.
                    GenerateCurveToWork.PointCurrent = Point;
                    FlagLinecurveIsLoad = false;

                    break;

                #endregion
                #region Finalizar curva

                case TypePointCuves.EndCurve:
                    //Desactivar Proceso1
                    IsProcessCreatingCurve = false;
                    IsProcessCreatingEntity = false;
                    //Actualizar Curva de Referencia
                    ListCurveReference.Clear();
                    ListCurveReference.AddRange(GenerateCurveToWork.ListPoints);
                    //Extender los extremos
                    switch (ModoGuia)
                    {
                        case TypeCuves.CreateAB:
                        case TypeCuves.ParallelLine:
                            ReextendABC();
                            break;
                    }

                    //Guardar Datos
                    ReadWriteFileInfo();
                    //Reiniciar
                    GenerateCurveToWork.ResetList();
                    LoadCurveGuie();
                    FlagLinecurveIsLoad = true;
                    break;
                #endregion
                #region Iniciar y repetir Cabecera

                case TypePointCuves.StartHead:
                    //Formato de Insercion
                    GenerateHeadToWork.ReferToGenerateCurve = ReferToGenerateCurve;
                    //Activar Proceso2
                    IsProcessCreatingHead = true;
                    IsProcessCreatingEntity = true;
                    GenerateHeadToWork.ResetList();
                    GenerateHeadToWork.PointCurrent = Point;

                    break;

                #endregion
                #region Finzalizar Cabecera

                case TypePointCuves.EndHead:
                    //Desactivar Proceso2
                    IsProcessCreatingHead = false;
                    // The entity flag stays up while a curve or line recording is still running.
                    if (!IsProcessCreatingCurve && !IsProcessCreatingLine)
                    {
                        IsProcessCreatingEntity = false;
                    }
                    ListPointsHead.Clear();

                    ListPointsHead.AddRange(GenerateHeadToWork.ListPoints);

                    //Guardar Datos
                    ReadWriteFileInfo();
                    GenerateHeadToWork.ResetList();
                    break;

                #endregion
                #region Linea Recta inicio

                case TypePointCuves.StartLine:
                    //Formato de Insercion
                    GenerateCurveToWork.ReferToGenerateCurve = ReferToGenerateCurve;
                    //Activar Proceso3
                    IsProcessCreatingLine = true;
                    IsProcessCreatingEntity = true;
                    GenerateCurveToWork.ResetList();
                    // Two copies of the start point: the first stays as A and the second is the
                    // moving end that each PointCurrentRelative assignment overwrites, so the line
                    // stretches from A to the current position.
                    GenerateCurveToWork.ListPoints.Add(Point);
                    GenerateCurveToWork.ListPoints.Add(Point);

                    FlagLinecurveIsLoad = false;

                    break;

                #endregion
                #region  Linea Recta Final

                case TypePointCuves.EndLine:
                    //Desactivar Proceso3
                    IsProcessCreatingLine = false;
                    IsProcessCreatingEntity = false;
                    //Actualizar Linea de Referencia
                    ListPointsLine.Clear();

                    ListPointsLine.AddRange(GenerateCurveToWork.ListPoints);
                    
                    // Both ends are pushed out by ExtendGuieP1 before saving, so the stored line
                    // already includes the extension.
                    ReextendAB();

                    //Guardar Datos
                    ReadWriteFileInfo();
                    //Reiniciar
                    GenerateCurveToWork.ResetList();
                    // LoadLineGuie reads only the first two points of the line.
                    LoadLineGuie();
                    
                    break;
                #endregion
            }
        }

        //Crear la linea A-B a partir de dos puntos
        public static void LoadLineABFromTwoPoint(CPointF Pa, CPointF Pb)
        {
            // Builds and extends the line the same way EndLine does, but writes no files.
            ListPointsLine.Clear();
            ListPointsLine.Add(Pa);
            ListPointsLine.Add(Pb);

            ReextendAB();
            LoadLineGuie();
        }
        //Cancelar un proceso
        public static void CancelAllProcessOfLoad()
        {
            // Drops all recordings and the points they collected; the stored lists stay as they
            // are.
            IsProcessCreatingCurve = false;
            IsProcessCreatingHead = false;
            IsProcessCreatingLine = false;
            IsProcessCreatingEntity = false;
            GenerateCurveToWork.ResetList();
            GenerateHeadToWork.ResetList();
        }
        /// <summary>
        /// Empties every list and both generators and marks no guide as loaded; the counters and
        /// the announced segment are left as they are.
        /// </summary>
        public static void ClearAllList()
        {
            GenerateCurveToWork.ResetList();
            GenerateHeadToWork.ResetList();
            InfoDetectedCurveGuie.Clear();
            ListCurveMovingTempPoint.Clear();
            ListCurveReference.Clear();
            ListPointsHead.Clear();
            ListCurveCurrentSegment.Clear();
            ListPointsLine.Clear();
            ListCurveReferenceParallelP2_2.Clear();
            ListCurveReferenceParallelP1_2.Clear();
            ListCurveCurrentParallelP1_2.Clear();
            FlagLinecurveIsLoad = false;
        }
        public static void CancelProcessLoadHead()
        {
            // Stops only the headland recording, keeping the entity flag up if a curve or line is
            // still being recorded.
            IsProcessCreatingHead = false;
            if (!IsProcessCreatingCurve && !IsProcessCreatingLine)
            {
                IsProcessCreatingEntity = false;
            }
            GenerateHeadToWork.ResetList();
        }
        
        public static void CancelProcessLoadCurve()
        {
            // Curve and line stop together because they share one generator; this clears the
            // entity flag whatever the headland recording is doing.
            IsProcessCreatingCurve = false;
            IsProcessCreatingLine = false;
            IsProcessCreatingEntity = false;
            GenerateCurveToWork.ResetList();
        }
        #endregion

        #region Calculo de Extension cabecera, guia y linea

        //Trayectoria de la guia {Principal & Perpendicular}
        private static void CalculeCurveGuieReferenceTrajectory()
        {
            // Heading from the first to the last point of the working segment, and its
            // perpendicular. An empty segment throws inside the try, leaving both angles at their
            // previous values.
            try
            {
                GuieTrajectoryEndR = _GarnoRa.GeometryGua.GetRadianFromTwoPoint(ListCurveCurrentSegment[0], ListCurveCurrentSegment[ListCurveCurrentSegment.Count - 1]);
                GuieTrajectoryEndPerR = GuieTrajectoryEndR + (float)HalfPi;
            }
            catch { }
        }

        #region Curva Guia Generacion

        //Paralelas rectas para la linea A-B
        private static void ReLoadCurveGuieAB_CurvyToRebuild()
        {
            // Straight rebuild: current becomes a copy of the working segment, and each neighbour
            // is that copy shifted one AnchoLabor along GuieTrajectoryEndPerR, so that angle must
            // be current beforehand. Resets the shift count to 0.
            ParallelGuieAbsoluteLast = 0;
            ListCurveCurrentParallelP1_2.Clear();
            ListCurveCurrentParallelP1_2.AddRange(ListCurveCurrentSegment);

            CalculeCurveGuieReferenceParallelA_B_After();
            CalculeCurveGuieReferenceParallelA_B_Before();
        }
        //Paralelas curvas para la curva de referencia
        private static void ReLoadCurveGuieParallelToRebuild()
        {
            // Curved rebuild: current becomes the working segment, and each neighbour is offset
            // vertex by vertex and then smoothed; offsetting must come first because smoothing
            // edits the offset list in place. Resets the shift count to 0.
            ParallelGuieAbsoluteLast = 0;
            ListCurveCurrentParallelP1_2.Clear();
            ListCurveCurrentParallelP1_2.AddRange(ListCurveCurrentSegment);

            CalculeCurveGuieReferenceParallelP1();
            SuavisarCurvaParallelP1();
            CalculeCurveGuieReferenceParallelP2();
            SuavisarCurvaParallelP2();
        }
        
        #endregion

        #region Paralelas anterior y siguiente

        //Paralela recta anterior
        private static void CalculeCurveGuieReferenceParallelA_B_Before()
        {
            // Every point of the current parallel moves by the same vector, AnchoLabor times the
            // negated sine and cosine of the perpendicular, which is the exact negative of the
            // after offset, so the three lines are equally spaced and parallel.
            CPointF TemPtLeft = new CPointF();
            float xtt, ytt;

            ListCurveReferenceParallelP1_2.Clear();

            for (int i = 0; i < ListCurveCurrentParallelP1_2.Count; i++)
            {
                xtt = (float)(AnchoLaborP1 * System.Math.Sin(GuieTrajectoryEndPerR) * -1.0);
                ytt = (float)(AnchoLaborP1 * System.Math.Cos(GuieTrajectoryEndPerR) * -1.0);

                TemPtLeft.X = ListCurveCurrentParallelP1_2[i].X + xtt;
                TemPtLeft.Y = ListCurveCurrentParallelP1_2[i].Y + ytt;

                ListCurveReferenceParallelP1_2.Add(TemPtLeft);
            }
        }
        //Paralela recta siguiente
        private static void CalculeCurveGuieReferenceParallelA_B_After()
        {
            // Same vector as the before parallel with the sign reversed, placing this parallel one
            // AnchoLabor on the opposite side.
            CPointF TemPtRight = new CPointF();
            float xtt, ytt;

            ListCurveReferenceParallelP2_2.Clear();

            for (int i = 0; i < ListCurveCurrentParallelP1_2.Count; i++)
            {
                xtt = (float)(AnchoLaborP1 * System.Math.Sin(GuieTrajectoryEndPerR));
                ytt = (float)(AnchoLaborP1 * System.Math.Cos(GuieTrajectoryEndPerR));

                TemPtRight.X = ListCurveCurrentParallelP1_2[i].X + xtt;
                TemPtRight.Y = ListCurveCurrentParallelP1_2[i].Y + ytt;

                ListCurveReferenceParallelP2_2.Add(TemPtRight);
            }
        }
        //Paralela curva anterior
        private static void CalculeCurveGuieReferenceParallelP1()
        {
            // Each vertex moves AnchoLabor along the perpendicular of its own outgoing segment, on
            // the side opposite the after parallel. The last vertex has no outgoing segment and
            // reuses the angle of the one before it; a one-point list uses the initial angle of 1
            // radian.
            double RadTrajectory = 1.0f;

            float xtt, ytt;

            CPointF TemPtLeft = new CPointF();

            ListCurveReferenceParallelP1_2.Clear();

            for (int i = 0; i < ListCurveCurrentParallelP1_2.Count; i++)
            {
                if (i < ListCurveCurrentParallelP1_2.Count - 1)
                {
                    RadTrajectory = _GarnoRa.GeometryGua.GetRadianFromTwoPoint(ListCurveCurrentParallelP1_2[i], ListCurveCurrentParallelP1_2[i + 1]) + HalfPi;
                }

                xtt = (float)(AnchoLaborP1 * System.Math.Sin(RadTrajectory) * -1.0f);
                ytt = (float)(AnchoLaborP1 * System.Math.Cos(RadTrajectory) * -1.0f);

                TemPtLeft.X = ListCurveCurrentParallelP1_2[i].X + xtt;
                TemPtLeft.Y = ListCurveCurrentParallelP1_2[i].Y + ytt;

                ListCurveReferenceParallelP1_2.Add(TemPtLeft);
            }
        }
        //Paralela curva siguiente
        private static void CalculeCurveGuieReferenceParallelP2()
        {
            // Same per-vertex offset as the curved before parallel, with the sign reversed.
            double RadTrajectory = 1.0f;

            float xtt, ytt;

            CPointF TemPtRight = new CPointF();

            ListCurveReferenceParallelP2_2.Clear();

            for (int i = 0; i < ListCurveCurrentParallelP1_2.Count; i++)
            {
                if (i < ListCurveCurrentParallelP1_2.Count - 1)
                {
                    RadTrajectory = _GarnoRa.GeometryGua.GetRadianFromTwoPoint(ListCurveCurrentParallelP1_2[i], ListCurveCurrentParallelP1_2[i + 1]) + HalfPi;
                }

                xtt = (float)(AnchoLaborP1 * System.Math.Sin(RadTrajectory));
                ytt = (float)(AnchoLaborP1 * System.Math.Cos(RadTrajectory));

                TemPtRight.X = ListCurveCurrentParallelP1_2[i].X + xtt;
                TemPtRight.Y = ListCurveCurrentParallelP1_2[i].Y + ytt;

                ListCurveReferenceParallelP2_2.Add(TemPtRight);
            }
        }

        //Suavisar Curvatura de la paralela anterior
        private static void SuavisarCurvaParallelP1()
        {
            // Walks triples of consecutive points and edits the middle one: a turn above a quarter
            // turn removes it; a turn above UmbralCurveGradesP1 removes it when its neighbours are
            // closer than SegmentMaxCutP1, and otherwise repositions it half the chord length from
            // the first neighbour toward the second. After every edit the scan restarts from the
            // first triple, so earlier triples are checked again. First and last points are never
            // touched.
            int i = 0;
            if (ListCurveReferenceParallelP1_2.Count > 2)
            {
                while (i < ListCurveReferenceParallelP1_2.Count - 2)
                {
                    float DeltaRad = _GarnoRa.GeometryGua.GetDeltaAbsRadThreePoint(ListCurveReferenceParallelP1_2[i], ListCurveReferenceParallelP1_2[i + 1], ListCurveReferenceParallelP1_2[i + 2]);
                    // Example with the threshold at 10 degrees in radians: a 120 degree turn is
                    // removed outright, a 20 degree turn is cut or repositioned depending on chord
                    // length, and a 5 degree turn is kept.
                    if (DeltaRad > HalfPi)
                    {
                        ListCurveReferenceParallelP1_2.RemoveAt(i + 1);
                        i = 0;
                    }
                    else if (DeltaRad > UmbralCurveGradesP1)
                    {
                        CPointF TemPtCent = new CPointF();
                        float Distance = _GarnoRa.GeometryGua.GetDistanceTwoAbsPointF(ListCurveReferenceParallelP1_2[i], ListCurveReferenceParallelP1_2[i + 2]);
                        if (Distance < SegmentMaxCutP1)
                        {
                            ListCurveReferenceParallelP1_2.RemoveAt(i + 1);
                            i = 0;
                        }
                        else
                        {
                            float RadTrajectory = _GarnoRa.GeometryGua.GetRadianFromTwoPoint(ListCurveReferenceParallelP1_2[i], ListCurveReferenceParallelP1_2[i + 2]);
                            TemPtCent = _GarnoRa.GeometryGua.GetNewPointOrgRadLong(ListCurveReferenceParallelP1_2[i], RadTrajectory, Distance / 2f);
                            ListCurveReferenceParallelP1_2[i + 1] = TemPtCent;
                            i = 0;
                        }
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }

        //Suavisar Curvatura de la paralela siguiente
        private static void SuavisarCurvaParallelP2()
        {
            // Same smoothing as for the before parallel, applied to the after parallel.
            int i = 0;
            if (ListCurveReferenceParallelP2_2.Count > 2)
            {
                while (i < ListCurveReferenceParallelP2_2.Count - 2)
                {
                    float DeltaRad = _GarnoRa.GeometryGua.GetDeltaAbsRadThreePoint(ListCurveReferenceParallelP2_2[i], ListCurveReferenceParallelP2_2[i + 1], ListCurveReferenceParallelP2_2[i + 2]);
                    if (DeltaRad > HalfPi)
                    {
                        ListCurveReferenceParallelP2_2.RemoveAt(i + 1);
                        i = 0;
                    }
                    else if (DeltaRad > UmbralCurveGradesP1)
                    {
                        CPointF TemPtCent = new CPointF();
                        float Distance = _GarnoRa.GeometryGua.GetDistanceTwoAbsPointF(ListCurveReferenceParallelP2_2[i], ListCurveReferenceParallelP2_2[i + 2]);
                        if (Distance < SegmentMaxCutP1)
                        {
                            ListCurveReferenceParallelP2_2.RemoveAt(i + 1);
                            i = 0;
                        }
                        else
                        {
                            float RadTrajectory = _GarnoRa.GeometryGua.GetRadianFromTwoPoint(ListCurveReferenceParallelP2_2[i], ListCurveReferenceParallelP2_2[i + 2]);
                            TemPtCent = _GarnoRa.GeometryGua.GetNewPointOrgRadLong(ListCurveReferenceParallelP2_2[i], RadTrajectory, Distance / 2f);
                            ListCurveReferenceParallelP2_2[i + 1] = TemPtCent;
                            i = 0;
                        }
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }

        #endregion

        #endregion

        #endregion
        #region Guardar Informacion
        //*******************************
        //Información
        //******************************* 
        private static CPointF PointCurrentRelativeP1;
        /// <summary>
        /// Position that all nearest searches measure from; setting it also feeds any active
        /// recording. During line recording it overwrites the last generator point, which relies on
        /// StartLine having seeded the list; during curve or head recording it becomes the
        /// generator's current point.
        /// </summary>
        public static CPointF PointCurrentRelative
        {
            get { return PointCurrentRelativeP1; }
            set 
            {                
                PointCurrentRelativeP1 = value;
                if (IsProcessCreatingLine)
                {
                    GenerateCurveToWork.ListPoints[GenerateCurveToWork.ListPoints.Count - 1] = PointCurrentRelativeP1;
                }
                if (IsProcessCreatingCurve)
                {
                    GenerateCurveToWork.PointCurrent = PointCurrentRelativeP1;
                }
                if (IsProcessCreatingHead)
                {
                    GenerateHeadToWork.PointCurrent = PointCurrentRelativeP1;
                }
            }
        }
        public static double Grados { get; set; }

        #endregion
        
        #region Metodo para actualizar Curva AB

        #region Conocer su estado

        /// <summary>
        /// Reads the list directly, so the List indexer throws when the line has too few points;
        /// check IsLineABLoad first.
        /// </summary>
        public static CPointF GetPointA()
        {
            return ListPointsLine[0];
        }
        public static CPointF GetPointB()
        {
            return ListPointsLine[1];
        }
        /// <summary>
        /// Exactly two points count as a loaded line; a longer recorded list reports false.
        /// </summary>
        public static bool IsLineABLoad()
        {
            if (ListPointsLine.Count == 2)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Needs a reference curve of at least two points and a built guide; IsLineCurveIdentyLoad
        /// applies the same test.
        /// </summary>
        public static bool IsLineCurveLoad()
        {
            if (ListCurveReference.Count > 1 && FlagLinecurveIsLoad)
            {
                return true;
            }
            return false;
        }
        public static bool IsLineCurveIdentyLoad()
        {
            if (ListCurveReference.Count > 1 && FlagLinecurveIsLoad)
            {
                return true;
            }
            return false;
        }

        #endregion


        #region Corrección de A y B
        
        /// <summary>
        /// Shifts the A-B line sideways by Correction along the perpendicular of A toward B, with
        /// the same sine and cosine convention as the after parallel, so a positive value moves it
        /// toward the after side and a negative one toward the before side. Acts only in CreateAB
        /// with a two-point line, and saves and rebuilds through DriftUpdateLine.
        /// </summary>
        public static void CorrectCurve(float Correction)
        {
            if (ModoGuia != TypeCuves.CreateAB)
            {
                return;
            }

            if (ListPointsLine.Count == 2)
            {
                double tempo;
                float PlusX, PlusY;
                tempo = _GarnoRa.GeometryGua.GetRadianFromTwoPoint(ListPointsLine[0], ListPointsLine[1]) + HalfPi;
                PlusX = (float)(Correction * Math.Sin(tempo));
                PlusY = (float)(Correction * Math.Cos(tempo));
                DriftUpdateLine(PlusX, PlusY);
            }

        }

        /// <summary>
        /// Shifts the line by given east and north offsets under the same mode and point-count
        /// conditions.
        /// </summary>
        public static void CorrectCurve(float Easting, float Norting)
        {
            if (ModoGuia != TypeCuves.CreateAB)
            {
                return;
            }
            if (ListPointsLine.Count == 2)
            {
                DriftUpdateLine(Easting, Norting);
            }
        }
        #endregion

        #region Tratamiento de la linea

        /// <summary>
        /// Replaces each end with the point GetNewPointToExtend gives for the opposite end, that
        /// end and ExtendGuieP1. Both new points are computed from the old ends before either is
        /// stored, so the second extension does not build on the first, and an exception leaves the
        /// line unchanged.
        /// </summary>
        private static void ReextendAB()
        {
            CPointF TemPtA = new CPointF();
            CPointF TemPtB = new CPointF();
            if (ListPointsLine.Count > 1)
            {
                try
                {
                    TemPtA = _GarnoRa.GeometryGua.GetNewPointToExtend(ListPointsLine[ListPointsLine.Count - 1], ListPointsLine[0], ExtendGuieP1);
                    TemPtB = _GarnoRa.GeometryGua.GetNewPointToExtend(ListPointsLine[0], ListPointsLine[ListPointsLine.Count - 1], ExtendGuieP1);
                    ListPointsLine[0] = TemPtA;
                    ListPointsLine[ListPointsLine.Count - 1] = TemPtB;
                }
                catch { }
            }
        }

        //Desplazamiento de la linea
        public static void DriftUpdateLine(float Easting, float Norting)
        {
            // Translates every line point, saves, and rebuilds the guide from the shifted line.
            for (int i = 0; i < ListPointsLine.Count; i++)
            {
                CPointF tempoPX = new CPointF(ListPointsLine[i].X + Easting, ListPointsLine[i].Y + Norting);
                ListPointsLine[i] = tempoPX;
            }
            ReadWriteFileInfo();
            LoadLineGuie();
        }

        /// <summary>
        /// Makes the A-B line the working guide: copies its first two points, computes the heading,
        /// announces that pair as the current segment and builds the straight parallels. A line
        /// with fewer than two points throws at the copy and is skipped silently, with the working
        /// segment already cleared.
        /// </summary>
        public static void LoadLineGuie()
        {
            try
            {
                CountElementToCalcCenter = 0;
                ListCurveCurrentSegment.Clear();
                ListCurveCurrentSegment.Add(new CPointF(ListPointsLine[0].X, ListPointsLine[0].Y));
                ListCurveCurrentSegment.Add(new CPointF(ListPointsLine[1].X, ListPointsLine[1].Y));
                FlagLinecurveIsLoad = true;
                ParallelGuieAbsoluteLast = 0;
                CalculeCurveGuieReferenceTrajectory();
                ChangeSegment(ListCurveCurrentSegment[0], ListCurveCurrentSegment[1]);
                ReLoadCurveGuieAB_CurvyToRebuild();
            }
            catch { }
        }

        #endregion


        #region Tratamiento de la Curva
        /// <summary>
        /// Extends a recorded curve along its end directions: the first point is replaced using the
        /// second, and the last using the one before it, so each extension follows the local end
        /// segment rather than the overall chord. Curves of two or fewer points are left as they
        /// are.
        /// </summary>
        private static void ReextendABC()
        {
            CPointF TemPtA = new CPointF();
            CPointF TemPtB = new CPointF();
            if (ListCurveReference.Count > 2)
            {
                try
                {
                    TemPtA = _GarnoRa.GeometryGua.GetNewPointToExtend(ListCurveReference[1], ListCurveReference[0], ExtendGuieP1);
                    TemPtB = _GarnoRa.GeometryGua.GetNewPointToExtend(ListCurveReference[ListCurveReference.Count - 2], ListCurveReference[ListCurveReference.Count - 1], ExtendGuieP1);
                    ListCurveReference[0] = TemPtA;
                    ListCurveReference[ListCurveReference.Count - 1] = TemPtB;
                }
                catch { }
            }
        }
        
        #endregion

        #endregion
    }
    #endregion

    #region Clase CShapeGuiaAB perteneciente a CurvaClass

    /// <summary>
    /// One record of the .cjsgs file, written as four Int32 values in field order; IndexA and
    /// IndexB select points of the reference curve for SelectRectGuiaAB.
    /// </summary>
    public class CShapeGuiaAB
    {
        public int IndexA;
        public int IndexB;
        public int IndexC;
        public TypeCuves Type;

    }
    /// <summary>
    /// Result of a nearest-vertex search: a consecutive pair with IndexB equal to IndexA plus one
    /// and the distance to the nearest vertex, or all zeros when the searched list has fewer than
    /// two points.
    /// </summary>
    public class CSearchSeg
    {
        public int IndexA;
        public int IndexB;
        public float DistanceMin;
    }
    #endregion
}
