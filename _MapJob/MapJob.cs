using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.Drawing;
using _FuncionesRS232;
using CMensajesFP;
using _GarnoRa;
using TypesPoint;
using _OpenGL;
using SectionCorrector = _CorVirPro.CorVirPro;

namespace _MapJob
{
    /// <summary>
    /// Este obejto se encarga de todo el proceso de poligonizar los archivos 
    /// de mapeo y darle todo el manejo al mismo. Cuenta con varios parámetros
    /// y metodos para intercatuar y obtener los resultados
    /// </summary>
    public static class MapJob
    {        
        #region Public Field

        /// <summary>
        /// Enumeracion gobernar el modo de adicion de puntos, solamente orientando 
        /// el rumbo de los puntos clave que se recopilan de las cuatro aristas.
        /// al hacer las pruebas se dejo orientacion al rumbo
        /// </summary>
        public enum ModeAddPoint : byte
        {
            /// <summary>
            /// Adiciona los dos puntos en cada iteración independientes del rumbo actual
            /// del vehículo. En este modo no efecta el pobronado de surcos interiores
            /// debido a que el patron de puntos entrantes es en forma de trench coath. 
            /// o coco invertido
            /// </summary>
            HeadingExtern,

            /// <summary>
            /// Según los cuatro puntos generados o discretizados para rumbo 
            /// este modo genera la información de mapeo. Este sistema (recomendado)
            /// permite el repsobronado con precision debido a que siempre guarda todos 
            /// los puntos ordenados en forma de lazo o lazo de seguridad.
            /// </summary>
            HeadingForPoints,
        }

        private static SolidBrush Brush = new SolidBrush(Color.Gray);

        private static Font Fonty = new Font("Arial", 8, FontStyle.Bold);

        public static List<TypesPoint.CPointF> ListPointsHead = new List<TypesPoint.CPointF>();

        /// <summary>
        /// Cabecera del archivo de mapeo.
        /// </summary>
        public static CMainFileHeader MainFileHeader = new CMainFileHeader();

        /// <summary>
        /// Sobreescribe el color de fondo de la pantalla. especialmente usado
        /// para darle mayor contraste a la imagen.
        /// </summary>
        private static SolidBrush BrushNoOverlap;

        /// <summary>
        /// Sobreescribe el color al hacer el mapeo que se sobrepone sobre
        /// la imagen de los potencial poligonos discretizados
        /// </summary>
        private static SolidBrush BrushProccess;

        /// <summary>
        /// Angulo usado al dibujar y rotar la posicion en pantalla.
        /// </summary>
        private static float GradosDraw;

        /// <summary>
        /// Angular float value in Grades. Convert CorVirPro.AngularAcumulate in grades
        /// </summary>
        private static float Grados = 0;

        /// <summary>
        /// Angulo anterior de la posicion actual, usado cuando se usa la antena
        /// virtual, se debe preservar el valor anterior para hacer el calculo del
        /// valor angular movido.
        /// </summary>
        private static float AnguloAnterior = 0;

        /// <summary>
        /// Punto que acota la posicion anterior. al hacer todos lso calculos de lados de
        /// sectores y regiones activas, siempre permite identificar cual fue el punto
        /// anterior para tener aristas totalmente identificadas con sus respectivos lados.
        /// </summary>
        private static TypesPoint.CPointF PointCentralUtmShapeLast = new TypesPoint.CPointF();

        /// <summary>
        /// Posicion actual en coordenadas relativas con respecto al punto de
        /// trabajo. En el bloque central, todos los procesos de mapeo siempre trabajan con 
        /// coordenadas relativas para poder cargar mayor cantidad de discretizacion.
        /// En los puntos de discriminacion siempre se hace transformacion sub-absoluta
        /// ya que este procedimiento usa lso puntos en abosoluto.
        /// </summary>
        private static TypesPoint.CPointF PointCentralUtmShapeCurrent = new TypesPoint.CPointF();

        /// <summary>
        /// Distancia minima a los puntos de un poligono para que entre en el discriminado.
        /// </summary>
        private static float DistanceForDiscr;

        /// <summary>
        /// amplitud del sistema. Determina que tan separados estan los puntos. Este valor
        /// siempre se deja en proporcion al autoancho de trabajo total. Usado para discretizar
        /// en la mayor precision posible
        /// </summary>
        private static float Amplitud;

        /// <summary>
        /// Es el lado mas corto del rectangulo definido por seis puntos P1,P2 y Pm
        /// (Pm = puntos invertivo de trayectoria) Almacena la medida del lado
        /// que identifica el menor ancho discriminado, desde que se discretiza.
        /// </summary>
        private static float WidthPolygonDiscretize;

        /// <summary>
        /// Posicion absoluta de la maquina, remaneciendo independiente del desplazamiento
        /// del mapeo este puntos mantiene la referencia del ultimo lugar de referencia.
        /// </summary>
        private static TypesPoint.CPointF PointRelative;

        /// <summary>
        /// almacena la sumatoria de cada una de areas discriminadas
        /// las areas de poligonos discrminados se suman pues muchos
        /// pueden generarse por patrones de mapeo confusos.
        /// </summary>
        public static float Hectareas;

        /// <summary>
        /// Area de los poligonos en proceso de mapeo.
        /// </summary>
        private static float AreaPoligonMapped;

        /// <summary>
        /// Mayor extension del campo mapeado en cualquiera de los dos ejes.
        /// </summary>
        public static float MaximExtensionField;

        /// <summary>
        /// Mecanismo para capturar errores generales del sistemas de mapeo
        /// cada que ocurre un error se notifica en este campo que ocurrio un
        /// error para que lo notifique la superioridad. 
        /// Veri de MapJob.
        /// </summary>
        public static string ExceptionString;

        /// <summary>
        /// Usado como absoluto para ajustar la fotografia DEM
        /// Esto se acumula con los demas valores de conversion
        /// UTM MAP al centro del punto de referencia (0,0) en
        /// en coordenadas relativas.
        /// </summary>
        public static TypesPoint.CPointF PointCentralUtmShape;

        /// <summary>
        /// punto central en posición de pantalla que determina todas las coordenadas
        /// relativas en proceso de mapeo.
        /// </summary>
        /// <remarks>
        /// Permite movel el poligono de trabajo sobre el printboard de pantalla. tratados siempre en píxeles
        /// esta posicion permite controlar la orientación y ubicaci$on de la máquina sobre la
        /// pantalla.
        /// </remarks>
        private static System.Drawing.Point PointPanel;

        /// <summary>
        /// Posicion otra, permite controlar la posicion de la máquina cuando
        /// se visualiza en el otro formato de pantalla Maximizdada.
        /// </summary>
        private static System.Drawing.Point PointPanel2;

        /// <summary>
        /// Punto rotado segun el angulo de dibujo.
        /// </summary>
        private static System.Drawing.Point PPoint;

        /// <summary>
        /// Rectangulo que ocupa la máquina en pantalla.
        /// </summary>
        private static System.Drawing.Rectangle RectMachine;

        public static ErrorsMap Errors;

        #endregion Public Field

        #region Private Field

        /// <summary>
        /// lista de antecedentes.. en c sostenido son enteros
        /// </summary>
        private static List<string> m_FifoSalidas = new List<string>();

        ///<summary>Array of six side discretization</summary>
        private static int[] SixSideDiscretization = new int[78];

        /// <summary>
        /// Largo máximo de discretización para trabajar con tres segundos para 
        /// barrer el campo de lado a lado. 60mil puntos -> un día a 18 (m/s)
        /// </summary>
        private const int MAX_POLY_TRAB = 60000;

        /// <summary>
        /// Factor de conversion de coordenadas a pixeles.
        /// </summary>
        private const float CoordinatetoPixelsMapInsideConst = 0.259512f;

        /// <summary>
        /// Absolut coordenate X for polegona discretize bound boxmay
        /// </summary>
        private static float[] TbMinX = new float[MAX_POLY_TRAB];

        /// <summary>
        /// Absolut coordenate Y for polegona discretize bound boxmay
        /// </summary>
        private static float[] TbMinY = new float[MAX_POLY_TRAB];

        /// <summary>
        /// Pointer to start centric of polygon discretize
        /// </summary>
        private static int[] PpioPol = new int[2500];

        /// <summary>
        /// Zero base. discriminate state if Polygones
        /// </summary>
        private static int[] DiscriminatePlot = new int[2500];

        /// <summary>
        /// Polygones discretized actived for the overlaping front
        /// </summary>
        private static int[] DiscriminatePlotActived = new int[2500];

        /// <summary>
        /// Number of polygones discretize, is QuantitiTotalPolygons
        /// </summary>
        private static int QuantitiTotalPolygons = 0;

        /// <summary>
        /// ListPointsDiscriminates
        /// </summary>
        private static List<TypesPoint.CPointF> PMXminimax = new List<TypesPoint.CPointF>();

        /// <summary>
        /// Coordenada X for discretize
        /// </summary>
        private static float[] ArXMinMax = new float[60000];

        /// <summary>
        /// coordenada Y for discretize
        /// </summary>
        private static float[] ArYMinMax = new float[60000];

        /// <summary>
        /// Cantidad de puntos de cada poligono discretizado
        /// </summary>
        private static int[] PolyDisc = new int[2500];

        /// <summary>
        /// lista de puntos inicial discriminada (6)
        /// </summary>
        private static TypesPoint.CPointF[] PolyParMinimin = new TypesPoint.CPointF[2500];

        /// <summary>
        /// lista de puntos inicial discriminada (6)
        /// </summary>
        private static TypesPoint.CPointF[] PolyParMaximin = new TypesPoint.CPointF[2500];

        /// <summary>
        /// lista de puntos inicial discriminada (6)
        /// </summary>
        private static TypesPoint.CPointF[] PolyParMaximax = new TypesPoint.CPointF[2500];

        /// <summary>
        /// lista de puntos inicial discriminada (6)
        /// </summary>
        private static TypesPoint.CPointF[] PolyParMinimax = new TypesPoint.CPointF[2500];

        /// <summary>
        /// lista de puntos inicial discriminada (6)
        /// </summary>
        private static TypesPoint.CPointF[] PolyParCenters = new TypesPoint.CPointF[2500];

        /// <summary>
        /// Cantidad de puntos guardados en memoria
        /// </summary>
        private static int pc = 0;

        private static TypesPoint.CPointF[] ThreePointsPolygonTriangule = new TypesPoint.CPointF[3];

        /// <summary>
        /// Cantidad de puntos, con estos puntos debe dibujae la gráfica del
        /// barrido desde el angulo de rotación actual. Para evitar la vibración
        /// en la imagen se hace un pormedio de los ultimos valores leídos
        /// </summary>
        public static int TrajectoryAverageCount = 3;

        private static float[] VBuffPoints = new float[6];

        /// <summary>
        /// Cantidad de ciclos para dar un filtro medio y no tener picos grandes del
        /// valor angular crear la antena virtual.
        /// </summary>
        public static int SpAnAverageCount = 3;

        /// <summary>
        /// Alamacen para haccer el fltro de picos en en kla antena virtual y calcular
        /// así la velocidad angular en los ángulos de springel
        /// </summary>
        private static float[] VBuffSpeedAngular = new float[6];

        /// <summary>
        /// Distancia entre el punto actual y la posicion relativa.
        /// </summary>
        private static float ddX = 0;

        /// <summary>
        /// Solo si esta false se ontinual procesando todo lo relacionado
        /// con todo el teme de MapJob. usado cuando se quiere hacer TimeOut.
        /// sin apagar el sistema de mapeo
        /// </summary>
        public static bool EnableDrawFlags = false;

        /// <summary>
        /// Velocidad angular que se la envía a CorVirPro.
        /// </summary>
        public static float SpeedAngularFromMap;

        /// <summary>
        /// ticks of calcule speed angular from antena virtual
        /// </summary>
        private static float SpAVpOld;

        /// <summary>
        /// Indica que la trayectoria cambio de rumbo mas alla del desvio angular permitido.
        /// </summary>
        private static bool m_FlagOutBoundPolygon = false;

        public static bool EnableCorrectionSalapado = true;

        public static float FactorAjustmentSpeedAngular = 0.74f;

        /// <summary>
        /// Usado para sumar las áreas parciales de poliogonos mapeados.
        /// </summary>
        private static float HectareasSum = 0;

        public static bool NewDataWasAdded = false;

        public static bool EnableTextsInfo = true;

        public static bool EnableSaveToFile = true;

        private static bool CentralizeScndActivateDeactivate = false;

        private static bool m_FlagActiveMapping = false;

        private static TypesPoint.CPointD m_PMinRef = new TypesPoint.CPointD(0, 0);

        private static bool m_CreateOk = false;

        private static string FileNameFullPath = string.Empty;

        private static string PathProyect = string.Empty;

        private static bool FlagMapNoDraw = true;

        private static bool FlagSetPackColor = true;

        public static float DesDistanceRectToPoint = 0.4f;

        public static float DistanceMinimumTwoPoint = 1f;

        public static float DistanceMaximumTwoPoint = 1f;

        public static float DesAngular = 5f;

        private static float _ZoomAllScreenActivation = 1f;

        public static bool LimitCapacityReached = false;

        public static int ExceptionCounter = 0;

        private static System.Drawing.Size PointPicture = new System.Drawing.Size(200, 200);

        private static int QuantityDiscrActive = 0;

        public static float factorAjusteDiscriminacion = 1f;

        private static int ZolapamientoType = 0;

        private static float _AlfaDraw = 0.6f;

        private static bool specialsOverlapping = false;

        private static bool _EnableAllScreen = false;

        private static bool _ToReferenceToGps = false;

        private static float _FactorOverlap = 1.2f;

        private static float WidthOfWork = 20f;

        private static Color m_ColorFondo = Color.FromArgb(0, 64, 0);

        private static Color m_ColorNoOverlap = Color.FromArgb(7857585);

        private static Color m_ColorPolygonInProcess = Color.FromArgb(7857585);

        private static float _ZoomGeneral = 1f;

        private static bool FlagModelView3D = false;

        private static float _ZoomAllScreenStd = 1f;

        public static bool MapJobEnableMarkAnticipo = false;

        private static string m_FileName;

        #endregion Private Field

        #region Public Property
        public static bool SectionsAnyActive
        {
            get
            {
                return SectionCorrector.SectionsAnyActive;
            }
        }
        #endregion Public Property

        private static bool HaveDriftOutFromPoligon(TypesPoint.CPointF tp)
        {
            List<TypesPoint.CPointF> InvP = new List<TypesPoint.CPointF>();
            List<TypesPoint.CPointF> OutP = new List<TypesPoint.CPointF>();

            InvP = new List<TypesPoint.CPointF>();
            OutP = new List<TypesPoint.CPointF>();

            #region Ininciar proceso de Drift
            if (MapJob.ListPointsHead.Count > 4)           
            {
                if (!GeometryGua.IsPointInPolygonV1(tp, ListPointsHead.ToArray()))
                {
                    return true;
                }
            }
            #endregion Ininciar proceso de Drift

            #region Recorrido en todos los ponigonos rasterizados para tomar decision
            for (int i = 0; i < QuantityDiscrActive; i++)
            {
                int ID = DiscriminatePlotActived[i];
                int xIndex = PpioPol[ID];
                int NumPoints = PolyDisc[ID];

                if ((tp.X >= PolyParMinimin[ID].X)
                    && (tp.X <= PolyParMaximax[ID].X))
                {
                    if ((tp.Y >= PolyParMinimin[ID].Y)
                        && (tp.Y <= PolyParMaximax[ID].Y))
                    {
                        #region Convertir lo en array de puntos.. migrar a un grafico de CPointF
                        OutP.Clear();
                        InvP.Clear();
                        for (int J = 0; J < NumPoints; J = J + 2)
                        {
                            OutP.Add(new TypesPoint.CPointF(ArXMinMax[xIndex + NumPoints - 2 - J], ArYMinMax[xIndex + NumPoints - 2 - J]));
                            InvP.Add(new TypesPoint.CPointF(ArXMinMax[xIndex + J + 1], ArYMinMax[xIndex + J + 1]));
                        }

                        InvP.AddRange(OutP);
                        #endregion Convertir lo en array de puntos.. migrar a un grafico de CPointF

                        //Si existe punto dentro - salir 
                        if (GeometryGua.IsPointInPolygonV1(tp, InvP.ToArray()))
                        {
                            return true;
                        }
                    }
                }
            }
            #endregion Recorrido en todos los ponigonos rasterizados para tomar decision


            #region Recorrido en todos los ponigonos activos para determinar si ya se esta confundiendo el mapeo.. inconcluso y supercomplicado
            //Analizar si recoge los puntos inferiores
            for (int i = 0; i < MapJob.ProcessSects.TrackUse.Count; i++)
            {                
                if (MapJob.ProcessSects.TrackUse[i].Points.Count > 8)
                {
                    #region Recogiendo los puntos de la trayectoria
                    InvP.Clear();
                    OutP.Clear();
                    int J = MapJob.ProcessSects.TrackUse[i].Points.Count - 2;
                    for (int N = 0; N < J; N = N + 2)
                    {
                        OutP.Add(MapJob.ProcessSects.TrackUse[i].Points[J - 2 - N]);
                        InvP.Add(MapJob.ProcessSects.TrackUse[i].Points[N + 1]);
                    }
                    #endregion Recogiendo los puntos de la trayectoria

                    InvP.AddRange(OutP);

                    //forma simple de descartar puntos internos dentro de un poligono inferior que se ha repetido y se le ha traslapado encima.
                    if (GeometryGua.IsPointInPolygonV1(tp, InvP.ToArray()))
                    {
                        return true;
                    }
                }
            }
            #endregion Recorrido en todos los ponigonos activos para determinar si ya se esta confundiendo el mapeo.. inconcluso y supercomplicado

            return false;
        }

        /// <summary>
        /// Actualiza en cada sección si sus puntos de encendido y apagado quedan
        /// dentro de un poligono ya mapeado.
        /// </summary>
        private static void RefreshSectors()
        {
            for (int i = 0; i < SectionCorrector.Sections.Count; i++)
            {
                for (int j = 0; j < SectionCorrector.Sections[i].PointEspecials.Count; j++)
                {
                    SectionCorrector.Sections[i].PointEspecials[j].InPoligonePon = HaveDriftOutFromPoligon(SectionCorrector.Sections[i].PointEspecials[j].Pon);
                    SectionCorrector.Sections[i].PointEspecials[j].InPoligonePoff = HaveDriftOutFromPoligon(SectionCorrector.Sections[i].PointEspecials[j].Poff);
                }
            }
        }

        public static bool[] GetSectionsActiveV0()
        {
            SectionCorrector.UpdateSectionsActive();
            return SectionCorrector.SectionActive;
        }

        public static bool[] GetSectionsActiveAllZero()
        {
            for (int i = 0; i < SectionCorrector.SectionActive.Length; i++)
            {
                SectionCorrector.SectionActive[i] = false;
            }
            return SectionCorrector.SectionActive;
        }

        public static ushort GetSectionsBitsActive()
        {
            return (ushort)SectionCorrector.SectionBits;            
        }

        /// <summary>
        /// Use this fucntion with Boundings bars off and ON when becomes FALSE
        /// if set false... must clear Points
        /// </summary>
        private static void Python()
        {
            if (HaveCurrentPoint())
            {
                PointCentralUtmShapeLast = PointCentralUtmShapeCurrent;
                PointCentralUtmShapeCurrent = PointRelative;

                float rd = Grados + 1.5707964f;

                TypesPoint.CPointF TpMarg1 = GeometryGua.GetNewPointOrgRadLong(PointRelative, Grados - 1.5707964f, WidthOfWork / 2);//Point left
                MapJob.ProcessSects.PointSect[0] = TpMarg1;

                //for sections
                for (int SectSt = 1; SectSt < MapJob.ProcessSects.PointSect.Count; SectSt++)
                {
                    MapJob.ProcessSects.PointSect[SectSt] = GeometryGua.GetNewPointOrgRadLong(TpMarg1, rd, MapJob.ProcessSects.PtLengthLeftToRight[SectSt]);
                }

                SectionCorrector.UpdatePoints(PointRelative, Grados);

                //update the sections
                RefreshSectors();
            }
        }

        /// <summary>
        /// The virtual antena to google earth. par determinar el ángulo
        /// de mapeo.
        /// </summary>
        /// <param name="speedLineal">the Lineal Speed</param>
        /// <param name="speedAngular">The Virtual Speed Angular of GGE</param>
        /// <param name="Angle">The Speed Angular in grades 0 to 360</param>
        public static void UpdateSpeeds(float speedLineal, float speedAngular, float Angle)
        {            
            SectionCorrector.SpeedLineal = speedLineal;
            if (Setup.ToUseVirtualAntenna)
            {                
                SectionCorrector.SpeedAngular = speedAngular;
                Grados = Angle;
            }
            else
            {
                
                Grados = GeometryGua.ConvertGradesToRadFull(Angle);

                float VRD = GeometryGua.GetDeltaRadFromTwoAngle(Grados, AnguloAnterior);

                AnguloAnterior = Grados;

                float TYMp = (Environment.TickCount - SpAVpOld) / 1000.0f;

                SpAVpOld = Environment.TickCount;

                SpeedAngularFromMap = VRD / TYMp;

                SpeedAngularFromMap = GeometryGua.AverageStdFloat(VBuffSpeedAngular, SpAnAverageCount, SpeedAngularFromMap);

                SpeedAngularFromMap = SpeedAngularFromMap * FactorAjustmentSpeedAngular;//ajsute adicional para antena Gl550 la diferencia del mapeo al desplaxamiento del
                                                                                        //carro es menor y no se ajuste a la curva trigonómetrica
                SectionCorrector.SpeedAngular = SpeedAngularFromMap;

            }
        }

        /// <summary>
        /// DEsplaza en forma cíclica los objetos gráficos 
        /// Migrar a un grafico de CPointF como propuesta
        /// alternativa para repintar las poligones mapeados
        /// Cicla en Absoluto.
        /// </summary>
        private static void DrawAllPolygonesGl()
        {
            try
            {
                List<TypesPoint.CPointF> Sa = new List<TypesPoint.CPointF>();

                for (int i = 0; i < QuantityDiscrActive; i++)
                {
                    Sa.Clear();
                    int ID = DiscriminatePlotActived[i];
                    int xIndex = PpioPol[ID];
                    int NumPoints = PolyDisc[ID];

                    for (int j = 0; j < NumPoints; j++)
                    {
                        Sa.Add(new CPointF(ArXMinMax[xIndex + j], ArYMinMax[xIndex + j]));
                    }

                    OpenGl.DibujarPoligono(Sa.ToArray(), m_ColorNoOverlap, Alfa);
                }
            }
            catch
            {
                m_CreateOk = false;
            }
        }

        /// <summary>
        /// DEsplaza en forma cíclica los objetos gráficos 
        /// Migrar a un grafico de CPointF como propuesta
        /// alternativa para repintar las poligones mapeados
        /// Cicla en Absoluto.
        /// </summary>
        private static void DrawAllPolygonesGl1()
        {
            for (int i = 0; i < MapJob.ProcessSects.TrackUse.Count; i++)
            {
                if (MapJob.ProcessSects.TrackUse[i].Points.Count > 2)
                {
                    // < 2 no funciona puede llegar a dar error
                    OpenGl.DibujarPoligono(MapJob.ProcessSects.TrackUse[i].Points.ToArray(), m_ColorNoOverlap, Alfa);
                }
            }
        }

        /// <summary>
        /// Dibua uno o los sies cuadrados de todas las anotaciones de anticipos en todos los cuadrantes.
        /// </summary>
        private static void DrawSixSquarePolygonStart()
        {
            for (int i = 0; i < SectionCorrector.Sections.Count; i++)
            {
                for (int j = 0; j < SectionCorrector.Sections[i].PointEspecials.Count; j++)
                {
                    TypesPoint.CPointF[] Mm = ThreePointsPolygonTriangule;
                    Mm[0] = new TypesPoint.CPointF(SectionCorrector.Sections[i].PointEspecials[j].Pon.X, SectionCorrector.Sections[i].PointEspecials[j].Pon.Y);
                    Mm[1] = new TypesPoint.CPointF(Mm[0].X, Mm[0].Y + 0.5f);
                    Mm[2] = new TypesPoint.CPointF(Mm[0].X + 0.5f, Mm[0].Y);

                    OpenGl.DibujarPoligono(Mm, System.Drawing.Color.Red, 1);

                    Mm[0] = new TypesPoint.CPointF(SectionCorrector.Sections[i].PointEspecials[j].Poff.X, SectionCorrector.Sections[i].PointEspecials[j].Poff.Y);
                    Mm[1] = new TypesPoint.CPointF(Mm[0].X, Mm[0].Y + 0.5f);
                    Mm[2] = new TypesPoint.CPointF(Mm[0].X + 0.5f, Mm[0].Y);
                    OpenGl.DibujarPoligono(Mm, System.Drawing.Color.Yellow, 1);
                }
            }
        }

        /// <summary>
        /// Draw All the sources of hardabjustment
        /// </summary>
        /// <param name="G"></param>
        public static void DrawAllPolygonesGrf(Graphics G)
        {
            try
            {
                int i, j;
                List<System.Drawing.Point> Sa = new List<System.Drawing.Point>();
                System.Drawing.Point[] Mm = new System.Drawing.Point[3];
                float floatX, floatY;

                G.Clear(System.Drawing.Color.White);
                for (i = 0; i < QuantityDiscrActive; i++)
                {
                    Sa.Clear();
                    int ID = DiscriminatePlotActived[i];
                    int xIndex = PpioPol[ID];
                    int NumPoints = PolyDisc[ID];

                    for (j = 0; j < NumPoints; j++)
                    {
                        floatX = (ArXMinMax[xIndex + j] - PointCentralUtmShape.X) * CoordinatetoPixelsMapInsideConst * _ZoomAllScreenStd + PointPanel2.X;//convert the float values to Location of the display
                        floatY = (PointCentralUtmShape.Y - ArYMinMax[xIndex + j]) * CoordinatetoPixelsMapInsideConst * _ZoomAllScreenStd + PointPanel2.Y;

                        Sa.Add(new System.Drawing.Point((int)floatX, (int)floatY));//The locarion of all points is equals between the Two Graphics
                    }

                    for (j = 0; j < Sa.Count - 2; j++)
                    {
                        Sa.CopyTo(j, Mm, 0, 3);

                        G.FillPolygon(BrushNoOverlap, Mm);
                    }
                }
            }
            catch
            {
                m_CreateOk = false;
            }
        }

        /// <summary>
        /// Corrige el cruce de los dos ultimos pares de puntos de la trayectoria.
        /// </summary>
        private static void FixedAllTracks(int idx)
        {
            //Patrón en CUP
            int Cnt = MapJob.ProcessSects.TrackUse[idx].Points.Count;
            if (Cnt > 3)
            {
                if (GeometryGua.GeetsForGeeks.doIntersect(MapJob.ProcessSects.TrackUse[idx].Points[Cnt - 4],
                                                    MapJob.ProcessSects.TrackUse[idx].Points[Cnt - 3],
                                                    MapJob.ProcessSects.TrackUse[idx].Points[Cnt - 2],
                                                    MapJob.ProcessSects.TrackUse[idx].Points[Cnt - 1]))
                {
                    float From43 = GeometryGua.GetDistanceTwoAbsPointF(MapJob.ProcessSects.TrackUse[idx].Points[Cnt - 4],
                                                                       MapJob.ProcessSects.TrackUse[idx].Points[Cnt - 2]);

                    float From21 = GeometryGua.GetDistanceTwoAbsPointF(MapJob.ProcessSects.TrackUse[idx].Points[Cnt - 3],
                                                                       MapJob.ProcessSects.TrackUse[idx].Points[Cnt - 1]);

                    if (From43 < From21)
                    {
                        MapJob.ProcessSects.TrackUse[idx].Points[Cnt - 2] = MapJob.ProcessSects.TrackUse[idx].Points[Cnt - 4];
                    }
                    else
                    {
                        MapJob.ProcessSects.TrackUse[idx].Points[Cnt - 1] = MapJob.ProcessSects.TrackUse[idx].Points[Cnt - 3];
                    }
                }
            }
        }

        #region Draw
        private static void Dibujanto(bool ForPoints, bool PM)
        {
            int i, j;
            TypesPoint.CPointF PointReFree = new TypesPoint.CPointF(0, 0);

            if (!LimitCapacityReached)
            {
                if (PM)
                {
                    PointReFree = PointCentralUtmShapeCurrent;
                }
                else
                {
                    PointReFree = PointRelative;
                }

                TypesPoint.CPointF TpMarg1 = new TypesPoint.CPointF();

                float Maxiangle = Grados;
                float rd = Maxiangle + 1.5707964f;
                TpMarg1 = GeometryGua.GetNewPointOrgRadLong(PointReFree, Maxiangle - 1.5707964f, WidthOfWork / 2);//Punto Izquierdo

                if (MapJob.Setup.SectionsToUse)
                {
                    if (MapJob.ProcessSects.ModeAuto)
                    {
                        SectionCorrector.UpdatePoints(PointReFree, Grados);
                        RefreshSectors();
                    }
                    //----------------Order to point in absolute coordinate, and optimized by the sections length
                    MapJob.ProcessSects.PointSect[0] = TpMarg1;

                    for (i = 1; i < MapJob.ProcessSects.PointSect.Count; i++)
                    {
                        MapJob.ProcessSects.PointSect[i] = GeometryGua.GetNewPointOrgRadLong(TpMarg1, rd, MapJob.ProcessSects.PtLengthLeftToRight[i]);
                    }                    
                }
                else
                {
                    //-------------------for simple to without sections estructure.. do the follow 2 points
                    MapJob.ProcessSects.PointSect[0] = TpMarg1;
                    MapJob.ProcessSects.PointSect[1] = GeometryGua.GetNewPointOrgRadLong(TpMarg1, rd, WidthOfWork);
                }

                if (ForPoints)
                {
                    #region First Mode// Por grados y separación de longitud
                    NewDataWasAdded = true;

                    PMXminimax.Add(PointReFree);

                    if (MapJob.Setup.SectionsToUse)
                    {
                        for (j = 0; j < MapJob.ProcessSects.TrackUse.Count; j++)
                        {
                            MapJob.ProcessSects.TrackUse[j].Points.Add(MapJob.ProcessSects.PointSect[MapJob.ProcessSects.TrackUse[j].InPoUp]);
                            MapJob.ProcessSects.TrackUse[j].Points.Add(MapJob.ProcessSects.PointSect[MapJob.ProcessSects.TrackUse[j].InPoDown]);
                        }
                    }
                    else
                    {
                        //Los dos puntos guardados
                        MapJob.ProcessSects.TrackUse[0].Points.Add(MapJob.ProcessSects.PointSect[0]);
                        MapJob.ProcessSects.TrackUse[0].Points.Add(MapJob.ProcessSects.PointSect[1]);
                    }

                    if (MapJob.Setup.SectionsToUse)
                    {
                        for (i = 0; i < MapJob.ProcessSects.TrackUse.Count; i++)
                        {
                            FixedAllTracks(i);
                        }
                    }
                    else
                    {
                        FixedAllTracks(0);
                    }

                    if (GeometryGua.GetChangeGradeformArrayV1(PMXminimax.ToArray(), DesAngular))
                    {
                        m_FlagOutBoundPolygon = true;
                    }
                    #endregion First Mode
                }
                #region Second mode//Por los puntos medios
                else//Proceso común para todos los puntos exceptuando el del espacio
                {
                    //Los dos puntos guardados
                    if (MapJob.Setup.SectionsToUse)
                    {
                        for (i = 0; i < MapJob.ProcessSects.TrackUse.Count; i++)
                        {
                            //sustituir los dos puntos modificados
                            if (MapJob.ProcessSects.TrackUse[i].Points.Count>1)//para las secciones corregido
                            {
                                MapJob.ProcessSects.TrackUse[i].Points[MapJob.ProcessSects.TrackUse[i].Points.Count - 2] = MapJob.ProcessSects.PointSect[MapJob.ProcessSects.TrackUse[i].InPoUp];
                                MapJob.ProcessSects.TrackUse[i].Points[MapJob.ProcessSects.TrackUse[i].Points.Count - 1] = MapJob.ProcessSects.PointSect[MapJob.ProcessSects.TrackUse[i].InPoDown];
                            }
                        }
                    }
                    else
                    {
                        MapJob.ProcessSects.TrackUse[0].Points[MapJob.ProcessSects.TrackUse[0].Points.Count - 2] = MapJob.ProcessSects.PointSect[0];//Left point poscition
                        MapJob.ProcessSects.TrackUse[0].Points[MapJob.ProcessSects.TrackUse[0].Points.Count - 1] = MapJob.ProcessSects.PointSect[1];//left Point Right
                    }

                    if (m_FlagOutBoundPolygon)
                    {
                        float DisXXYY = GeometryGua.GetDistanceTwoAbsPointF(PMXminimax[PMXminimax.Count - 1], PointRelative);

                        //Permite desplazarse sin pintar hacia adelante
                        if (DisXXYY > 10)
                        {
                            m_FlagOutBoundPolygon = false;
                            for (i = 0; i < MapJob.ProcessSects.TrackUse.Count; i++)
                            {
                                MapJob.ProcessSects.pendingTrackAdd = true;
                            }
                        }
                    }
                    #endregion Second mode
                }
            }
        }
        #endregion Draw

        #region Property

        public static TypesPoint.CPointF PointCurrentRelative
        {
            get
            {
                return PointRelative;
            }
            set
            {
                PointRelative = value;
                if (MapJob.ProcessSects.ThereIsSomeActive)
                {
                    AddCasePolygone();
                }
                else
                {
                    if (MapJob.Setup.SectionsToUse)
                    {
                        Python();
                    }
                }          
            }
        }

        /// <summary>
        /// Evalúa lo p´reguntado para auto adicionar tramos en el mapa. Si el discrimando
        /// es muy grade, autoagrega un poligono nuevo a tablas, y requiere chequear que los 
        /// delta desplazamienros de XY sean oks
        /// </summary>
        private static void AddCasePolygone()
        {
            if (!MapJob.ProcessSects.Have1Point)//Inician todas las variables a cero
            {
                PointCentralUtmShapeLast = PointCurrentRelative;
                PointCentralUtmShapeCurrent = PointCurrentRelative;
                MapJob.ProcessSects.Have1Point = true;
            }
            else
            {
                if (!HaveCurrentPoint()) return;//Seis punto identicos en si y mismos

                if (MapJob.ProcessSects.Have2Points)
                {
                    #region Posibles Casos
                    //                    '  o------o x 
                    //'  |             |   
                    //'  |1            |- sigue  
                    //'  o-------o3----o upload o1=x  o3 = last position
                    //'tres casos posibles 
                    //'
                    //'          o--x 
                    //'          |   
                    //'  o-------o
                    //'
                    // '        o--x 
                    // '        |  
                    // '  o-----o   largo de pais
                    //'S3 > S1 se sale de los lados
                    #endregion Posibles Casos

                    bool B1 = HayDifDistLado();
                    bool B2 = HayDistMinimasDePuntos();
                    bool B3 = HayDistMaximasDePuntos();

                    if (((B2) && (B1 != false)) || B3)
                    {
                        Dibujanto(true, false);//Grabar punto de trayectoria
                        PointCentralUtmShapeLast = PointCentralUtmShapeCurrent;
                        PointCentralUtmShapeCurrent = PointCurrentRelative;//Los tres puntos van adelantadados 
                    }
                    else
                    {
                        Dibujanto(false, false);//Mover rectangulo libremente
                    }
                }
                else
                {
                    Dibujanto(true, true);//Adicionar dos puntos nuevos en lugar de uno
                    Dibujanto(true, false);
                    MapJob.ProcessSects.Have2Points = true;

                    PointCentralUtmShapeLast = PointCentralUtmShapeCurrent;
                    PointCentralUtmShapeCurrent = PointCurrentRelative;//Los tres puntos van adelantadados 
                }
            }
        }
        #endregion Property

        /// <summary>
        /// Actualiza las listas de las secciones y sus longitudes de cada una de ellas.
        /// Se usa después de la configuración de las listas de CVP
        /// </summary>
        public static void UpdateSectionsLists(int Count, float[] SectionsLength)
        {
            SectionCorrector.UpdateLists(Count, SectionsLength);

            MapJob.ProcessSects.Sections.Clear();
            MapJob.ProcessSects.PointSect.Clear();

            for (int i = 0; i < Count; i++)
            {
                MapJob.ProcessSects.Sections.Add(new Sects(SectionsLength[i]));                                
            }

            MapJob.ProcessSects.PtLengthLeftToRight = new float[Count + 1];

            for (int i = 0; i < MapJob.ProcessSects.PtLengthLeftToRight.Length; i++)
            {
                MapJob.ProcessSects.PointSect.Add(new TypesPoint.CPointF());

                if (i == 0)
                {
                    MapJob.ProcessSects.PtLengthLeftToRight[0] = 0;
                }
                else
                {
                    MapJob.ProcessSects.PtLengthLeftToRight[i] = MapJob.ProcessSects.PtLengthLeftToRight[i - 1] + MapJob.ProcessSects.Sections[i - 1].LengthSection;
                }
            }
        }

        private static bool HayDistMinimasDePuntos()
        {
            ddX = (float)Math.Sqrt(Math.Pow((PointCentralUtmShapeCurrent.Y - PointRelative.Y), 2) + Math.Pow((PointCentralUtmShapeCurrent.X - PointRelative.X), 2));
            ddX = Math.Abs(ddX);

            if (ddX > DistanceMinimumTwoPoint)
            {

                return true;
            }
            return false;
        }

        private static bool HayDistMaximasDePuntos()
        {

            float ti = (float)Math.Sqrt(Math.Pow((PointCentralUtmShapeCurrent.Y - PointRelative.Y), 2) + Math.Pow((PointCentralUtmShapeCurrent.X - PointRelative.X), 2));
            ti = (float)Math.Abs(ddX);

            if (ti > DistanceMaximumTwoPoint)
            {

                return true;
            }
            return false;
        }

        /// <summary>
        /// float value in meter cm... 
        /// </summary>
        private static float GetDiagonalAbs(TypesPoint.CPointSInt16 p0, TypesPoint.CPointSInt16 p1)
        {
            float DD = (float)Math.Sqrt(Math.Pow((p0.Y - p1.Y), 2) + Math.Pow((p0.X - p1.X), 2));
            DD = (float)Math.Abs(DD) / 10;

            return DD;
        }

        /// <summary>
        /// Discriminate like Rectangle and points out
        /// Chequear para hacer bien el proceso con toda la lógica.
        /// </summary>
        private static bool HayDifDistLado()
        {
            double DistanceRect = (PointCentralUtmShapeCurrent.X - PointCentralUtmShapeLast.X) * (PointCentralUtmShapeLast.Y - PointRelative.Y) -
                (PointCentralUtmShapeLast.X - PointRelative.X) * (PointCentralUtmShapeCurrent.Y - PointCentralUtmShapeLast.Y);

            double dbr = Math.Sqrt(Math.Pow((PointCentralUtmShapeCurrent.X - PointCentralUtmShapeLast.X), 2) + Math.Pow((PointCentralUtmShapeCurrent.Y - PointCentralUtmShapeLast.Y), 2));

            DistanceRect = DistanceRect / dbr;
            DistanceRect = Math.Abs(DistanceRect);

            if (DistanceRect > DesDistanceRectToPoint)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Discrimina según ángulos entre puntos.. para armar el poligono
        /// desreferenciado..
        /// </summary>
        private static bool HayDifDistAngular(TypesPoint.CPointF p0, TypesPoint.CPointF p1, TypesPoint.CPointF p2)
        {
            double TO = Math.Atan((p1.Y - p0.Y) / (p1.X - p0.X));
            double TO1 = Math.Atan((p2.Y - p1.Y) / (p2.X - p1.X));

            double DifAnguloAbs = Math.Abs((TO1 - TO) * 57.2957);

            if (DifAnguloAbs > DesAngular)
            {
                return true;
            }
            return false;
        }

        private static bool HaveCurrentPoint()
        {
            if (PointRelative.X != PointCentralUtmShapeCurrent.X || PointRelative.Y != PointCentralUtmShapeCurrent.Y)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Obtiene los cuatro puntos en cms... para hacer el cálculo de los valores
        /// de curvatura de área mapeada.
        /// </summary>
        private static void GetImage4Points(out TypesPoint.CPointF pm, int RecorredorPointer)
        {
            int i = 0;
            float valMinimoX = 0, valMinimoY = 0, valMaximoX = 0, valMaximoY = 0;

            if (MapJob.ProcessSects.TrackUse[RecorredorPointer].Points.Count > 0)
            {
                valMaximoX = MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[0].X;
                valMaximoY = MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[0].Y;
                valMinimoX = MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[0].X;
                valMinimoY = MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[0].Y;

                for (i = 0; i < MapJob.ProcessSects.TrackUse[RecorredorPointer].Points.Count; i++)
                {
                    if (MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].X < valMinimoX)
                    {
                        valMinimoX = MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].X;                        
                    }
                    if (MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].Y < valMinimoY)
                    {
                        valMinimoY = MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].Y;
                    }
                    if (MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].X > valMaximoX)
                    {
                        valMaximoX = MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].X;
                    }
                    if (MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].Y > valMaximoY)
                    {
                        valMaximoY = MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].Y;
                    }
                }                
            }

            pm.X = (valMinimoX + valMaximoX) / 2;
            pm.Y = (valMinimoY + valMaximoY) / 2;
        }

        /// <summary>
        /// Obtiene los cuatro puntos en cms... para hacer el cálculo de los valores
        /// de curvatura de área mapeada.
        /// </summary>
        private static void GetImage4PointsBound(int RecorredorPointer)
        {
            int i = 0;
            TypesPoint.CPointD MinBbox = new CPointD(MainFileHeader.BoundingBoxXmin, MainFileHeader.BoundingBoxYmin);
            TypesPoint.CPointD MaxBbox = new CPointD(MainFileHeader.BoundingBoxXmax, MainFileHeader.BoundingBoxYmax);

            if (MapJob.ProcessSects.TrackUse[RecorredorPointer].Points.Count > 0)
            {
                for (i = 0; i < MapJob.ProcessSects.TrackUse[RecorredorPointer].Points.Count; i++)
                {
                    //The parameters comunicated to private wark in meters
                    if (MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].X < MinBbox.X) MinBbox.X = MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].X;
                    if (MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].Y < MinBbox.Y) MinBbox.Y = MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].Y;

                    if (MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].X > MaxBbox.X) MaxBbox.X = MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].X;
                    if (MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].Y > MaxBbox.Y) MaxBbox.Y = MapJob.ProcessSects.TrackUse[RecorredorPointer].Points[i].Y;
                }

                MainFileHeader.BoundingBoxXmax = MaxBbox.X;
                MainFileHeader.BoundingBoxYmax = MaxBbox.Y;
                MainFileHeader.BoundingBoxXmin = MinBbox.X;
                MainFileHeader.BoundingBoxYmin = MinBbox.Y;

                //--------Punto Central.
                PointCentralUtmShape.X = (float)((MainFileHeader.BoundingBoxXmin + MainFileHeader.BoundingBoxXmax) / 2);
                PointCentralUtmShape.Y = (float)((MainFileHeader.BoundingBoxYmin + MainFileHeader.BoundingBoxYmax) / 2);
            }
        }

        /// <summary>
        /// Actualiza todas las ediciones e estructuras de datos de discriminación una vez hace el 
        /// procesamiento o adición de una nueva discretización
        /// </summary>
        public static void UpdateDiscriminate()
        {
            RefreshXMinMax();

            ProccessDiscrinate();
        }

        public static void ProccessDiscrinate()
        {
            int index1 = 0;
            float DA = 0, DB = 0, DC = 0, DD = 0, DE = 0;

            for (int Indx = 0; Indx < QuantitiTotalPolygons; Indx++)
            {
                if (index1 < 10)
                {
                    DiscriminatePlot[index1] = QuantitiTotalPolygons - 1 - Indx;
                    index1 = index1 + 1;
                }
                else//Procesamiento caso a caso
                {
                    DA = GeometryGua.GetDistanceTwoAbsPointF(PointRelative, PolyParMinimin[QuantitiTotalPolygons - 1 - Indx]);//DIs
                    DB = GeometryGua.GetDistanceTwoAbsPointF(PointRelative, PolyParMaximin[QuantitiTotalPolygons - 1 - Indx]);//DIs
                    DC = GeometryGua.GetDistanceTwoAbsPointF(PointRelative, PolyParMaximax[QuantitiTotalPolygons - 1 - Indx]);//DIs
                    DD = GeometryGua.GetDistanceTwoAbsPointF(PointRelative, PolyParMinimax[QuantitiTotalPolygons - 1 - Indx]);//DIs
                    DE = GeometryGua.GetDistanceTwoAbsPointF(PointRelative, PolyParCenters[QuantitiTotalPolygons - 1 - Indx]);//DIs

                    bool fG = false;
                    if ((DA < DistanceForDiscr) || (DB < DistanceForDiscr) || (DC < DistanceForDiscr)
                        || (DD < DistanceForDiscr) || (DE < DistanceForDiscr))
                    {
                        fG = true;
                    }

                    if (((true == fG) || (true == specialsOverlapping)))
                    {
                        DiscriminatePlot[index1] = QuantitiTotalPolygons - 1 - Indx;
                        index1 = index1 + 1;
                    }
                }
            }

            QuantityDiscrActive = index1;

            for (int I = 0; I < QuantityDiscrActive; I++)
            {
                DiscriminatePlotActived[I] = DiscriminatePlot[I];
            }
        }

        public static void DrawAllPolygones(float Grades)
        {
            GradosDraw = Grades;
                        
            DrawAllPolygonesGl();

            DrawAllPolygonesGl1();

            #region on temp mode
            if (MapJobEnableMarkAnticipo)
            {
                DrawSixSquarePolygonStart();//pintadir de anticipo
            }
            #endregion on temp mode
        }

        /// <summary>
        /// Rota el poligono de mapeo en cada iteración.
        /// </summary>
        private static void Rotated()
        {
            float ca = (float)(GradosDraw * Math.PI / 180);

            PPoint = new System.Drawing.Point()
            {
                X = (int)(PPoint.X * Math.Cos(ca) + PPoint.Y * Math.Sin(ca)),
                Y = (int)(-PPoint.X * Math.Sin(ca) + PPoint.Y * Math.Cos(ca))
            };
        }

        /// <summary>
        /// Este método borra todos los archivos de la última obra que se estaba trabajando de manera
        /// definitiva. Si ejecuta resetea todo el espacio de trabajo y se prepara
        /// para oro mapeo.
        /// </summary>
        public static void DeleteFiles()
        {
            ClearAllLists();
            if (m_CreateOk)
            {
                #region Proceso de eliminado y salvado de archivos
                if (File.Exists(FileNameFullPath + ".mbr"))
                {
                    File.Delete(FileNameFullPath + ".mbr");
                }
                if (File.Exists(FileNameFullPath + ".mbr2"))
                {
                    File.Delete(FileNameFullPath + ".mbr2");
                }
                if (File.Exists(FileNameFullPath + ".dbf"))
                {
                    File.Delete(FileNameFullPath + ".dbf");
                }
                CreateNewWork(m_FileName, PointReference);           
                #endregion Proceso de Resetiado finalizado
            }
        }

        /// <summary>
        /// Actualiza todas la listas a cero para liberar memoria.
        /// Debe ser llamado y resetado cuando se abre el archvio.
        /// </summary>
        public static void ClearAllLists()
        {
            m_FifoSalidas.Clear();

            PMXminimax.Clear();

            for (int i = 0; i < 60000; i++)
            {
                ArXMinMax[i] = 0;
                ArYMinMax[i] = 0;
            }

            for (int i = 0; i < 2500; i++)
            {
                PolyDisc[i] = 0;
                PpioPol[i] = 0;

                PolyParMinimin[i].X = 0;
                PolyParMinimin[i].Y = 0;

                PolyParMaximin[i].X = 0;
                PolyParMaximin[i].Y = 0;

                PolyParMaximax[i].X = 0;
                PolyParMaximax[i].Y = 0;

                PolyParMinimax[i].X = 0;
                PolyParMinimax[i].Y = 0;
            }

            MapJob.ProcessSects.TrackUse.Clear();
            pc = 0;
            QuantitiTotalPolygons = 0;
            LimitCapacityReached = false;
            MapJob.ProcessSects.Have2Points = false;
            MapJob.ProcessSects.Have1Point = false;
            ClearHectares();
        }

        /// <summary>
        /// Inicia la base... en donde se coloca toda para ser mapeada
        /// el archivo que contiene toda la configuración de control es el .ini
        /// </summary>
        /// <remarks>
        /// Cualquier caso de error no se crean la estructura de archivos 
        /// en caso de no existir y se usarán temporales
        /// </remarks>
        public static bool CreateNewWork(string file, TypesPoint.CPointD PRef)
        {
            m_CreateOk = false;

            m_PMinRef = PRef;

            if (File.Exists(PathProyect + "\\Obras\\" + file + ".mbr"))
            {
                CMensajeOK CM1 = new CMensajeOK("Información", "Ha tratado de crear un archivo repetido, por favor " +
                    "introduzca otro nombre o utilice uno antiguo y realice la accion de abrir");
                CM1.ShowDialog();
                CM1.Close();
            }
            else
            {
                try
                {
                    m_FileName = file;
                    FileNameFullPath = PathProyect + "\\Obras\\" + m_FileName;
                    Directory.CreateDirectory(PathProyect + "\\Obras");

                    if (File.Exists(FileNameFullPath + ".mbr2"))
                    {
                        File.Delete(FileNameFullPath + ".mbr2");
                    }
                    if (File.Exists(FileNameFullPath + ".dbf"))
                    {
                        File.Delete(FileNameFullPath + ".dbf");
                    }

                    ClearAllLists();

                    m_CreateOk = true;
                }
                catch
                {
                    m_CreateOk = false;
                    Errors = ErrorsMap.ErrorAlCrearArchivos;
                }
            }
            return m_CreateOk;
        }

        /// <summary>
        /// Determina el tamaño de la imagen y su escalado para poder
        /// desplegar la información en pantalla.
        /// </summary>
        static void GetGeometryUploading()
        {
            for (int k = 0; k < MapJob.ProcessSects.TrackUse.Count; k++)
            {
                GetImage4PointsBound(k);
            }

            float XMax = (float)Math.Abs(MainFileHeader.BoundingBoxXmin - MainFileHeader.BoundingBoxXmax);
            float YMax = (float)Math.Abs(MainFileHeader.BoundingBoxYmin - MainFileHeader.BoundingBoxYmax);
            MaximExtensionField = XMax;
            
            if (YMax > MaximExtensionField)
            {
                MaximExtensionField = YMax;
            }

            float HeightMap1M = (float)(SizeImage.Width / (CoordinatetoPixelsMapInsideConst * XMax));
            float HeightMap2M = (float)(SizeImage.Height / (CoordinatetoPixelsMapInsideConst * YMax));


            if (HeightMap1M < HeightMap2M)
            {
                _ZoomAllScreenStd = HeightMap1M;
            }
            else
            {
                _ZoomAllScreenStd = HeightMap2M;
            }
        }

        /// <summary>
        /// Graba todos los elementos de la informacion de los poligonos mapeados en los archievos configurados 
        /// por MapJob. Usado en cada iteracion para refrescar los dato memorizados.
        /// </summary>
        public static void SaveListsToFileV1(bool FileHeader)
        {            
            try
            {
                if (FileHeader)
                {
                    MinMaxFromPointsInMemory();
                }

                using (BinaryWriter bw = new BinaryWriter(new FileStream(FileNameFullPath + ".mbr", FileMode.Create, FileAccess.Write)))
                {
                    bw.Write(MainFileHeader.iFileCode);
                    bw.Write(MainFileHeader.TypeGuie);
                    bw.Write(MainFileHeader.OffsetSimulator);

                    bw.Write(MainFileHeader.iNoUsado2);
                    bw.Write(MainFileHeader.iNoUsado3);

                    bw.Write(MainFileHeader.TypeFile);
                    bw.Write(MainFileHeader.iFileLength);

                    bw.Write(MainFileHeader.iVerssion);
                    bw.Write(MainFileHeader.iShapeType);
                    bw.Write(MainFileHeader.BoundingBoxXmin);
                    bw.Write(MainFileHeader.BoundingBoxYmin);
                    bw.Write(MainFileHeader.BoundingBoxXmax);
                    bw.Write(MainFileHeader.BoundingBoxYmax);
                    bw.Write(MainFileHeader.BoundingBoxZMin);
                    bw.Write(MainFileHeader.BoundingBoxZMax);
                    bw.Write(MainFileHeader.BoundingBoxMMin);
                    bw.Write(MainFileHeader.BoundingBoxMMax);

                    for (int i = 0; i < QuantitiTotalPolygons; i++)
                    {
                        #region Grabar... recorrido por cada punto.... en cada poligono
                        for (int j = 0; j < PolyDisc[i]; j++)
                        {
                            int XYZ = PpioPol[i] + j;
                            bw.Write((double)ArXMinMax[XYZ]);
                            bw.Write((double)ArYMinMax[XYZ]);
                        }
                        #endregion
                    }
                    bw.Close();
                }
            }
            catch
            {
                Errors = ErrorsMap.ErrorAlCrearArchivos;
            }

            try
            {
                using (BinaryWriter bw = new BinaryWriter(new FileStream(FileNameFullPath + ".mbr2", FileMode.Create, FileAccess.Write)))
                {
                    for (int i = 0; i < QuantitiTotalPolygons; i++)
                    {
                        bw.Write(PolyDisc[i]);
                    }
                    bw.Close();
                }
            }
            catch
            {
                Errors = ErrorsMap.ErrorAlCrearArchivos;
            }
        }

        /// <summary>
        /// Carga todos los objetos de mapJob desde el fichero .mbr
        /// </summary>
        /// <returns>Si se pudo cargar la información o no</returns>
        public static bool LoadListsFromFileV1(string file)
        {
            m_CreateOk = false;
            m_FileName = file;

            FileNameFullPath = PathProyect + "\\Obras\\" + m_FileName;

            #region Carga de Archivos Estructura de Datos
            if (File.Exists(FileNameFullPath + ".mbr") && File.Exists(FileNameFullPath + ".mbr2"))
            {
                try
                {
                    #region Header...estructura general
                    using (System.IO.BinaryReader br = new System.IO.BinaryReader(File.OpenRead(FileNameFullPath + ".mbr")))
                    {
                        if (br.BaseStream.Length >= 100)
                        {
                            MainFileHeader.iFileCode = br.ReadInt32();
                            MainFileHeader.TypeGuie = br.ReadInt32();
                            MainFileHeader.OffsetSimulator = br.ReadInt32();
                            MainFileHeader.iNoUsado2 = br.ReadInt32();
                            MainFileHeader.iNoUsado3 = br.ReadInt32();
                            MainFileHeader.TypeFile = br.ReadInt32();
                            MainFileHeader.iFileLength = br.ReadInt32();
                            MainFileHeader.iVerssion = br.ReadInt32();
                            MainFileHeader.iShapeType = br.ReadInt32();
                            MainFileHeader.BoundingBoxXmin = br.ReadDouble();
                            MainFileHeader.BoundingBoxYmin = br.ReadDouble();
                            MainFileHeader.BoundingBoxXmax = br.ReadDouble();
                            MainFileHeader.BoundingBoxYmax = br.ReadDouble();
                            MainFileHeader.BoundingBoxZMin = br.ReadDouble();
                            MainFileHeader.BoundingBoxZMax = br.ReadDouble();
                            MainFileHeader.BoundingBoxMMin = br.ReadDouble();
                            m_PMinRef.X = MainFileHeader.BoundingBoxMMin;
                            MainFileHeader.BoundingBoxMMax = br.ReadDouble();
                            m_PMinRef.Y = MainFileHeader.BoundingBoxMMax;

                            PointCentralUtmShape.X = (float)((MainFileHeader.BoundingBoxXmin + MainFileHeader.BoundingBoxXmax) / 2);
                            PointCentralUtmShape.Y = (float)((MainFileHeader.BoundingBoxYmin + MainFileHeader.BoundingBoxYmax) / 2);
                        }
                        #endregion Header...estructura general

                        ClearAllLists();//reset All object for re initiations

                        #region recorrido por todos los puntos en XY

                        pc = 0;

                        while (br.BaseStream.Position < br.BaseStream.Length && pc < ArXMinMax.Length && pc < ArYMinMax.Length)
                        {
                            ArXMinMax[pc] = (float)br.ReadDouble();
                            ArYMinMax[pc] = (float)br.ReadDouble();
                            pc = pc + 1;
                        }
                        br.Close();
                        #endregion recorrido por todos los puntos en XY
                    }
                }
                catch (EndOfStreamException)
                {
                    ;
                }
                catch
                {
                    return false;
                }

                try//Number points for Poligono
                {
                    using (System.IO.BinaryReader br = new System.IO.BinaryReader(File.OpenRead(FileNameFullPath + ".mbr2")))
                    {
                        int Ib = 0;
                        PpioPol[0] = 0;

                        while (br.BaseStream.Position < br.BaseStream.Length && Ib < PolyDisc.Length && Ib + 1 < PpioPol.Length)
                        {
                            int CountPoints = br.ReadInt32();
                            if (CountPoints < 0 || CountPoints > pc - PpioPol[Ib])
                            {
                                break;
                            }
                            PolyDisc[Ib] = CountPoints;
                            PpioPol[Ib + 1] = PpioPol[Ib] + PolyDisc[Ib];//Pointer to the first element
                            Ib = Ib + 1;
                        }

                        QuantitiTotalPolygons = Ib;
                        br.Close();
                    }

                    m_CreateOk = true;
                }
                catch
                {
                    ;
                }


                #region Preparacion para los procesos de discriminado
                GetImage4Points();
                GetGeometryUploading();

                if (QuantitiTotalPolygons >= (2500 - 3))
                {
                    LimitCapacityReached = true;
                }

                if (pc > MAX_POLY_TRAB - 144)
                {
                    LimitCapacityReached = true;
                }
                #endregion Preparacion para los procesos de discriminado
            }
            #endregion Cargue de archivos estructura de datos

            return m_CreateOk;
        }

        /// <summary>
        /// Obtiene los cuatro puntos en cms... para hacer el cálculo de los valores
        /// de curvatura de área mapeada.
        /// </summary>
        static void GetImage4Points()
        {       

            float valMinimoX = 0, valMinimoY = 0, valMaximoX = 0, valMaximoY = 0;

            for (int k = 0; k < QuantitiTotalPolygons; k++)
            {
                valMinimoX = ArXMinMax[PpioPol[k]];
                valMinimoY = ArYMinMax[PpioPol[k]];

                valMaximoX = ArXMinMax[PpioPol[k]];
                valMaximoY = ArYMinMax[PpioPol[k]];

                for (int i = 0; i < PolyDisc[k]; i++)
                {
                    int Indx = PpioPol[k] + i;

                    if (ArXMinMax[Indx] < valMinimoX)
                    {
                        valMinimoX = ArXMinMax[Indx];
                    }
                    if (ArYMinMax[Indx] < valMinimoY)
                    {
                        valMinimoY = ArYMinMax[Indx];
                    }
                    if (ArXMinMax[Indx] > valMaximoX)
                    {
                        valMaximoX = ArXMinMax[Indx];
                    }
                    if (ArYMinMax[Indx] > valMaximoY)
                    {
                        valMaximoY = ArYMinMax[Indx];
                    }
                }

                PolyParCenters[k].X = (valMinimoX + valMaximoX) / 2;
                PolyParCenters[k].Y = (valMinimoY + valMaximoY) / 2;

                PolyParMinimax[k].X = valMinimoX;
                PolyParMinimax[k].Y = valMaximoY;

                PolyParMinimin[k].X = valMinimoX;
                PolyParMinimin[k].Y = valMinimoY;

                PolyParMaximax[k].X = valMaximoX;
                PolyParMaximax[k].Y = valMaximoY;

                PolyParMaximin[k].X = valMaximoX;
                PolyParMaximin[k].Y = valMinimoY;
            }
        }

        /// <summary>
        /// Determina el tamaño absoluto de la imagen
        /// </summary>
        static void GetImage4Points1()
        {
            int i = 0;
            float valMinimoX = 0, valMinimoY = 0, valMaximoX = 0, valMaximoY = 0;

            for (int k = 0; k < QuantitiTotalPolygons; k++)
            {
                valMinimoX = ArXMinMax[PpioPol[k]];
                valMinimoY = ArYMinMax[PpioPol[k]];

                valMaximoX = ArXMinMax[PpioPol[k]];
                valMaximoY = ArYMinMax[PpioPol[k]];


                for (i = 0; i < PolyDisc[k]; i++)
                {
                    if (ArXMinMax[PpioPol[k] + i] < valMinimoX)
                    {
                        valMinimoX = ArXMinMax[PpioPol[k] + i];
                    }
                    if (ArYMinMax[PpioPol[k] + i] < valMinimoY)
                    {
                        valMinimoY = ArYMinMax[PpioPol[k] + i];
                    }
                    if (ArXMinMax[PpioPol[k] + i] > valMaximoX)
                    {
                        valMaximoX = ArXMinMax[PpioPol[k] + i];
                    }
                    if (ArYMinMax[PpioPol[k] + i] > valMaximoY)
                    {
                        valMaximoY = ArYMinMax[PpioPol[k] + i];
                    }
                }
            }
        }

        /// <summary>
        /// Determina el tamaño absoluto de la imagen y condiciones del archivo mapeado
        /// en la cabecera.
        /// </summary>
        private static void GetLength4PointsInFile(out int NumberRecord, out int lengthEOF)
        {
            NumberRecord = -1;

            System.IO.Stream Fs = System.IO.File.OpenRead(FileNameFullPath + ".mbr2");
            Int64 Len = Fs.Length;
            NumberRecord = (int)(Len - 100) / 8;

            if (NumberRecord < 0)
                NumberRecord = 0;

            if (NumberRecord == 0)
            {
                lengthEOF = 50;
            }
            else
            {
                Fs.Seek(-8, SeekOrigin.End);

                byte[] By = new byte[4];

                Fs.Read(By, 0, 4);
                lengthEOF = ByteConverter.ReadInt32(By, 0, true);
            }
            Fs.Close();
        }

        /// <summary>
        /// Esta función está desactualizada comparada con la DataGetShape(). Solo hay pruebas de algo..
        /// </summary>
        public static void SaveListsToFileV0()
        {
            if ((MapJob.m_CreateOk) && (MapJob.EnableSaveToFile))
            {
                int I = 0;

                GetLength4PointsInFile(out I, out int LengthEOF);

                if (QuantitiTotalPolygons > I)
                {
                    FileStream Fs = new FileStream(FileNameFullPath + ".mbr", FileMode.Append, FileAccess.Write);
                    BinaryWriter bw = new BinaryWriter(Fs);

                    FileStream Fs2 = new FileStream(FileNameFullPath + ".mbr2", FileMode.Append, FileAccess.Write);
                    BinaryWriter bw2 = new BinaryWriter(Fs2);
                    try
                    {
                    bw.Seek(0, SeekOrigin.End);
                    bw2.Seek(0, SeekOrigin.End);

                    //Critery Of Access to the file
                    for (; I < QuantitiTotalPolygons; I++)
                    {
                        //-----------guardar el encabezado del shape record en el shape
                        bw.Write(ByteConverter.ReadInt32(System.BitConverter.GetBytes(I + 1), 0, true));//'Numero del Shape de 1 a nr
                        int TotalBytesWords = (48 + PolyDisc[I] * 8) / 2;

                        bw.Write(ByteConverter.ReadInt32(System.BitConverter.GetBytes(TotalBytesWords), 0, true));
                        //guardar se debe hacer por bigendian
                        bw.Write(5);//'Tipo 5 (4 en este formato)
                        bw.Write(5d);//'GRG1 - left
                        bw.Write(5d);//'hh2
                        bw.Write(5d);
                        bw.Write(5d);
                        bw.Write(1);//'
                        bw.Write(PolyDisc[I]);//'Total Points in Polygone 
                        bw.Write(0);//'Inicio de los puntos

                        for (int J = 0; J < PolyDisc[I]; J++)
                        {
                            bw.Write((double)ArXMinMax[PpioPol[I] + J]);//'grabar punto x, punto y del poligono en el mbr 
                            bw.Write((double)ArYMinMax[PpioPol[I] + J]);
                        }
                        int TamañoActual = 50;

                        if (I > 0)
                        {
                            TamañoActual = LengthEOF + ((56 + (PolyDisc[I - 1] * 16)) / 2);//reference todo el segmento para que sevaya corriendo todo el apuntador
                        }

                        bw2.Write(ByteConverter.ReadInt32(System.BitConverter.GetBytes(TamañoActual), 0, true));//'Actualizar el tamaño de lectura del siguiente poligono 
                        bw2.Write(ByteConverter.ReadInt32(System.BitConverter.GetBytes(TotalBytesWords), 0, true));//'grabar la longitud del segmento en ese segmento 
                    }

                    }
                    finally
                    {
                    bw.Close();
                    bw2.Close();
                    }
                    DataGetShape();
                }
            }
        }

        private static void DataGetShape()
        {
            GetLength4PointsInFile(out int NumberRecords, out int LengthEof);//Len get In the Head

            //Overflow for an int in c sharp
            MainFileHeader.iFileLength = (100 + (NumberRecords * 28)) / 2;
            MainFileHeader.iFileCode = 9994;
            MainFileHeader.TypeFile = 12;
            MainFileHeader.iShapeType = 5;
            MainFileHeader.iVerssion = 1000;
            TypesPoint.CPointD US,
                IS;

            IS = new TypesPoint.CPointD();
            US = new TypesPoint.CPointD();

            if (pc > 0)
            {
                IS.X = ArXMinMax[0];
                IS.Y = ArYMinMax[0];

                US = IS;

                for (int I = 0; I < pc; I++)
                {
                    TypesPoint.CPointF ST = new TypesPoint.CPointF();
                    ST.X = ArXMinMax[I];
                    ST.Y = ArYMinMax[I];

                    if (ST.X < IS.X)
                    {
                        IS.X = ST.X;
                    }
                    if (ST.Y < IS.Y)
                    {
                        IS.Y = ST.Y;
                    }
                    if (ST.X > US.X)
                    {
                        US.X = ST.X;
                    }
                    if (ST.Y > US.Y)
                    {
                        US.Y = ST.Y;
                    }
                }
            }
            MainFileHeader.BoundingBoxXmax = US.X;
            MainFileHeader.BoundingBoxYmax = US.Y;
            MainFileHeader.BoundingBoxXmin = IS.X;
            MainFileHeader.BoundingBoxYmin = IS.Y;
            PointCentralUtmShape.X = (float)((MainFileHeader.BoundingBoxXmin + MainFileHeader.BoundingBoxXmax) / 2);
            PointCentralUtmShape.Y = (float)((MainFileHeader.BoundingBoxYmin + MainFileHeader.BoundingBoxYmax) / 2);
            MainFileHeader.BoundingBoxMMin = m_PMinRef.X;
            MainFileHeader.BoundingBoxMMax = m_PMinRef.Y;

            FileStream Fs = new FileStream(FileNameFullPath + ".mbr", FileMode.OpenOrCreate, FileAccess.Write);
            BinaryWriter bw = new BinaryWriter(Fs);
            try
            {
            Fs.Seek(0, SeekOrigin.Begin);
            bw.Write(ByteConverter.ReadInt32(System.BitConverter.GetBytes(MainFileHeader.iFileCode), 0, true));
            bw.Write(ByteConverter.ReadInt32(System.BitConverter.GetBytes(MainFileHeader.TypeFile), 0, true));
            bw.Seek(24, SeekOrigin.Begin);
            bw.Write(ByteConverter.ReadInt32(System.BitConverter.GetBytes(MainFileHeader.iFileLength), 0, true));
            bw.Write(MainFileHeader.iVerssion);
            bw.Write(MainFileHeader.iShapeType);
            bw.Write(MainFileHeader.BoundingBoxXmin);
            bw.Write(MainFileHeader.BoundingBoxYmin);
            bw.Write(MainFileHeader.BoundingBoxXmax);
            bw.Write(MainFileHeader.BoundingBoxYmax);
            bw.Write(MainFileHeader.BoundingBoxZMin);
            bw.Write(MainFileHeader.BoundingBoxZMax);
            bw.Write(MainFileHeader.BoundingBoxMMin);
            bw.Write(MainFileHeader.BoundingBoxMMax);
            }
            finally
            {
            bw.Close();
            }

            FileStream Fs1 = new FileStream(FileNameFullPath + ".mbr2", FileMode.OpenOrCreate, FileAccess.Write);
            BinaryWriter bw1 = new BinaryWriter(Fs1);//Se abre un nuevo puntero
            try
            {
            bw1.Seek(0, SeekOrigin.Begin);
            bw1.Write(ByteConverter.ReadInt32(System.BitConverter.GetBytes(MainFileHeader.iFileCode), 0, true));
            bw1.Seek(24, SeekOrigin.Begin);
            bw1.Write(ByteConverter.ReadInt32(System.BitConverter.GetBytes(MainFileHeader.iFileLength), 0, true));
            bw1.Write(MainFileHeader.iVerssion);
            bw1.Write(MainFileHeader.iShapeType);
            bw1.Write(MainFileHeader.BoundingBoxXmin);
            bw1.Write(MainFileHeader.BoundingBoxYmin);
            bw1.Write(MainFileHeader.BoundingBoxXmax);
            bw1.Write(MainFileHeader.BoundingBoxYmax);
            bw1.Write(MainFileHeader.BoundingBoxZMin);
            bw1.Write(MainFileHeader.BoundingBoxZMax);
            bw1.Write(MainFileHeader.BoundingBoxMMin);
            bw1.Write(MainFileHeader.BoundingBoxMMax);
            }
            finally
            {
            bw1.Close();
            }
        }

        ///<summary>Obtiene el Main De todos los puntos y calcula los semidor - Xmax+Xmin/2</summary>
        static void MinMaxFromPointsInMemory()
        {
            MainFileHeader.TypeFile = 12;
            MainFileHeader.iShapeType = 5;
            TypesPoint.CPointD IS = new TypesPoint.CPointD();
            TypesPoint.CPointD US = new TypesPoint.CPointD();

            if (pc > 0)
            {
                IS.X = ArXMinMax[0];
                IS.Y = ArYMinMax[0];
                US = IS;
            }

            TypesPoint.CPointF Point;

            for (int i = 0; i < pc; i++)
            {
                Point.X = ArXMinMax[i];
                Point.Y = ArYMinMax[i];

                if (Point.X < IS.X) IS.X = Point.X;
                if (Point.Y < IS.Y) IS.Y = Point.Y;
                if (Point.X > US.X) US.X = Point.X;
                if (Point.Y > US.Y) US.Y = Point.Y;
            }

            MainFileHeader.BoundingBoxXmax = US.X;
            MainFileHeader.BoundingBoxYmax = US.Y;
            MainFileHeader.BoundingBoxXmin = IS.X;
            MainFileHeader.BoundingBoxYmin = IS.Y;
            PointCentralUtmShape.X = (float)((MainFileHeader.BoundingBoxXmin + MainFileHeader.BoundingBoxXmax) / 2);
            PointCentralUtmShape.Y = (float)((MainFileHeader.BoundingBoxYmin + MainFileHeader.BoundingBoxYmax) / 2);
            MainFileHeader.BoundingBoxMMin = m_PMinRef.X;
            MainFileHeader.BoundingBoxMMax = m_PMinRef.Y;
        }

        /// <summary>
        /// Cantidad total de puntos guardados y en proceso.
        /// </summary>
        public static int CountPointMap()
        {
            int Count = 0;
            for (int i = 0; i < MapJob.ProcessSects.TrackUse.Count; i++)
            {
                Count += MapJob.ProcessSects.TrackUse[i].Points.Count;
            }
            return pc + Count;
        }

        /// <summary>
        /// Punto central del mapa en coordenadas absolutas.
        /// </summary>
        public static TypesPoint.CPointD GetPointCentroAbsolute()
        {
            return new TypesPoint.CPointD(m_PMinRef.X + PointCentralUtmShape.X, m_PMinRef.Y + PointCentralUtmShape.Y);
        }

        /// <summary>
        /// Ubica el rectangulo de la máquina en pantalla segun su ancho.
        /// </summary>
        private static void SetRectangleMachine(float width)
        {
            RectMachine.X = PointPanel.X - (int)(width / 2);
            RectMachine.Y = PointPanel.Y;
            RectMachine.Width = (int)width;
            RectMachine.Height = PointPicture.Height - PointPanel.Y;
        }

        /// <summary>
        /// Recalcula la amplitud y la distancia usada en el discriminado.
        /// </summary>
        private static void RefreshXMinMax()
        {
            Amplitud = 412f * WidthPolygonDiscretize / _ZoomGeneral;
            float Ratio = 800f / Amplitud;
            DistanceForDiscr = WidthPolygonDiscretize * Ratio * factorAjusteDiscriminacion;
        }

        /// <summary>
        /// Función que almacena en memoria la discretización de los poligonos mapeados cada vez que 
        /// se completa un bloque de información.
        /// </summary>
        /// <remarks>
        /// Se olvida de todo el estado anterior del poligono 
        /// luego de ser cargado en memoria de forma definitiva.
        /// </remarks>
        /// <param name="ForOverFlow"></param>
        public static void LoadPolygoneInPorccessToMain(bool ForOverFlow, int IndexTrack)
        {
            try
            {
                if (MapJob.ProcessSects.TrackUse[IndexTrack].Points.Count > 1 && !LimitCapacityReached)
                {
                    GeometryGua.GetFourPointBoundAndCenterFromArray(
                        MapJob.ProcessSects.TrackUse[IndexTrack].Points.ToArray(),
                        out PolyParMinimin[QuantitiTotalPolygons],
                        out PolyParMaximin[QuantitiTotalPolygons],
                        out PolyParMaximax[QuantitiTotalPolygons],
                        out PolyParMinimax[QuantitiTotalPolygons],
                        out PolyParCenters[QuantitiTotalPolygons]);

                    HectareasSum += GeometryGua.PolygonAreaByTriangule(MapJob.ProcessSects.TrackUse[IndexTrack].Points.ToArray());

                    for (int i = 0; i < MapJob.ProcessSects.TrackUse[IndexTrack].Points.Count; i++)
                    {
                        ArXMinMax[pc] = MapJob.ProcessSects.TrackUse[IndexTrack].Points[i].X;
                        ArYMinMax[pc] = MapJob.ProcessSects.TrackUse[IndexTrack].Points[i].Y;
                        pc = pc + 1;
                    }

                    PolyDisc[QuantitiTotalPolygons] = MapJob.ProcessSects.TrackUse[IndexTrack].Points.Count;
                    PpioPol[QuantitiTotalPolygons + 1] = pc;
                    QuantitiTotalPolygons++;

                    if (QuantitiTotalPolygons >= (2500 - 3))
                    {
                        LimitCapacityReached = true;
                    }

                    if (pc > 59856)
                    {
                        LimitCapacityReached = true;
                    }
                }

                if (ForOverFlow == true)
                {
                    MapJob.ProcessSects.Have1Point = true;
                    MapJob.ProcessSects.Have2Points = false;
                    PointCentralUtmShapeCurrent = PointCurrentRelative;
                    PointCentralUtmShapeLast = PointCurrentRelative;
                    PMXminimax.Clear();
                }
                else
                {
                    MapJob.ProcessSects.Have2Points = false;
                    MapJob.ProcessSects.Have1Point = false;
                    MapJob.ProcessSects.TrackUse[IndexTrack].Points.Clear();
                }

                RefreshXMinMax();
                ProccessDiscrinate();
            }
            catch (IOException err)
            {
                ExceptionCounter = ExceptionCounter + 1;

                ExceptionString = "CONVERT ST:" + err.Message;
            }
        }

        /// <summary>
        /// Convierte en BMp
        /// </summary>
        public static void ConvertToBmp()
        {
            Image Img = new Bitmap(200, 200);
            Graphics G = Graphics.FromImage(Img);

        }

        /// <summary>
        /// Actualiza la cantidad de hectáreas dependiendo del trabajo y 
        /// mapeo actual realizado.
        /// </summary>
        public static void UpdateHectares()
        {
            AreaPoligonMapped = 0;

            for (int i = 0; i < MapJob.ProcessSects.TrackUse.Count; i++)
            {
                AreaPoligonMapped += GeometryGua.PolygonAreaByTriangule(MapJob.ProcessSects.TrackUse[i].Points.ToArray());
            }

            Hectareas = HectareasSum + AreaPoligonMapped;//despliega el caso especial
        }

        /// <summary>
        /// Limpia el contador de poligonos mapeados
        /// </summary>
        public static void ClearHectares()
        {
            Hectareas = 0;
            HectareasSum = 0;
        }

        /// <summary>
        /// Setear las hectareas a un valor especifico
        /// </summary>
        /// <param name="HectareasJ">Las hectareas calculadas manualmente</param>
        public static void SetHectares(float HectareasJ)
        {
            HectareasSum = HectareasJ;
        }

        /// <summary>
        /// Obtiene las hectareas calculadas de una forma diferente.
        /// </summary>
        /// <returns></returns>
        public static float GetHectaresCalculate()
        {
            int i = 0, J = 0;
            float AreaPoligonMappedD = 0;
            List<TypesPoint.CPointF> Listta = new List<TypesPoint.CPointF>();
            Listta.Clear();

            for (J = 0; J < QuantitiTotalPolygons; J++)
            {
                Listta.Clear();

                for (i = 0; i < PolyDisc[J]; i++)
                {
                    Listta.Add(new TypesPoint.CPointF(ArXMinMax[PpioPol[J] + i], ArYMinMax[PpioPol[J] + i]));
                }

                AreaPoligonMappedD += GeometryGua.PolygonAreaByTriangule(Listta.ToArray());
            }

            return AreaPoligonMappedD / 10000;
        }

        /// <summary>
        /// Descargar los puntos discriminados actuales en la primera variación
        /// </summary>
        public static void DriftUpdate(float Easting, float Norting)
        {
            #region realizar la actualización

            for (int k = 0; k < MapJob.ProcessSects.TrackUse.Count; k++)
            {
                LoadPolygoneInPorccessToMain(false, k);
            }

            for (int i = 0; i < pc; i++)//discrimina totalmente la memoria de puntos
            {
                ArXMinMax[i] = ArXMinMax[i] + Easting;
                ArYMinMax[i] = ArYMinMax[i] + Norting;
                
            }
            GetImage4Points();

            //update all point in memory... desplace todo 
            #endregion realizar la actualización
        }

        /// <summary>
        /// Cierra la imagen actual del mapa en proceso realizando un salvado de la 
        /// información.
        /// </summary>
        public static void CloseMap()
        {
            SaveListsToFileV1(true);
            ClearAllLists();
            m_FlagActiveMapping = false;
            m_CreateOk = false;
        }

        /// <summary>
        /// But accept chagen from false to true . The change of two rectangules in little mini amounts is
        /// process..
        /// </summary>
        public static bool PlayMapeo
        {
            get
            {
                return m_FlagActiveMapping;
            }
            set
            {
                m_FlagActiveMapping = value;
                if (m_FlagActiveMapping)
                {
                    CentralizeScndActivateDeactivate = true;//Periodo de centralizado abierto
                }
                else
                {
                    for (int i = 0; i < MapJob.ProcessSects.TrackUse.Count; i++)
                    {
                        LoadPolygoneInPorccessToMain(false,i);
                    }

                    MapJob.ProcessSects.ThereIsSomeActive = false;
                }
            }
        }

        /// <summary>
        /// Punto referencia
        /// </summary>
        public static TypesPoint.CPointD PointReference
        {
            get
            {
                return m_PMinRef;
            }
            set
            {
                m_PMinRef = value;
            }
        }

        /// <summary>
        /// Valida si el archivo fue creado satisfactoriamente. O los 
        /// archivos temporales se usaron.
        /// </summary>
        public static bool IsFileOpenOk
        {
            get
            {
                return m_CreateOk;
            }
        }

        /// <summary>
        /// Path de trabajo general.
        /// </summary>
        public static string PathWorks
        {
            get
            {
                return PathProyect;
            }
            set
            {
                PathProyect = value;

                if (!Directory.Exists(PathProyect))
                {
                    Directory.CreateDirectory(PathProyect);
                }
                
                FileNameFullPath = PathProyect + "\\Obras\\" + m_FileName;
            }
        }

        /// <summary>
        /// Habilita el refresco del mapa.
        /// </summary>
        public static bool EnabledRefresh
        {
            get
            {
                return FlagMapNoDraw;
            }
            set
            {
                FlagMapNoDraw = value;
            }
        }

        /// <summary>
        /// Cuando el sistema guarda o adiciona nuevos espacios la cabecera
        /// es recalculada, dependiendo de este valor.
        /// </summary>
        public static bool EnabledPaintBack
        {
            get
            {
                return FlagSetPackColor;
            }
            set
            {
                FlagSetPackColor = value;
            }
        }

        /// <summary>
        /// Nombre usado luego de capturar y pulir la extensión.
        /// </summary>
        public static string FileName
        {
            get
            {
                return m_FileName;
            }
        }

        /// <summary>
        /// valor del factor de escala usado para reajustar todos los valores anteriores
        /// facilita el cambio de medidas.
        /// </summary>
        public static float ZoomAllScreen
        {
            get
            {
                return _ZoomAllScreenActivation;
            }
        }

        /// <summary>
        /// Zzize of img pistons screen
        /// </summary>
        public static System.Drawing.Size SizeImage
        {
            get
            {
                return PointPicture;
            }
            set
            {
                PointPicture = value;
                PositionMachineOther = new System.Drawing.Point((int)(PointPicture.Width / 2), (int)(PointPicture.Height / 2));
            }
        }

        /// <summary>
        /// Obtiene número de segmentos activos en la resta de caso especial donde
        /// la máquina se movio kilómetros.
        /// </summary>
        public static int DiscrPolygonActives
        {
            get
            {
                return QuantityDiscrActive;
            }
        }

        /// <summary>
        /// Obtiene el número de todos los segmentos de mapeo activos
        /// para poder usarse en la estructura del caso especial.
        /// </summary>
        public static int DiscrPolygonAll
        {
            get
            {
                return QuantitiTotalPolygons;
            }
        }

        /// <summary>
        /// Crea el mapa con imagen reducida para poder tener una imnagen y saber dónde se esta e algún momento
        /// putando.
        /// </summary>
        /// <param name="Ancho"></param>
        /// <param name="ALto"></param>
        public static bool CreateMiniMapBmp(int Ancho, int ALto)
        {
            return true;
        }

        /// <summary>
        /// Permite expresar el factor de incremento para formar los moaldiscriminates
        /// que en resumen son los agrupaciones de los puntos de llegada respecto al
        /// centro.
        /// </summary>
        public static float FactorAjusteDiscriminacion
        {
            get
            {
                return factorAjusteDiscriminacion;
            }
            set
            {
                factorAjusteDiscriminacion = value;
                UpdateDiscriminate();
            }
        }

        public static int TypeOfZolapamiento
        {
            get
            {
                return ZolapamientoType;
            }
            set
            {
                ZolapamientoType = value;
            }
        }

        /// <summary>
        /// Transparencia de los poligonos. transparencia en True desde 0.1 a 1 totalmente opaco
        /// </summary>
        public static float Alfa
        {
            get
            {
                return _AlfaDraw;
            }
            set
            {
                _AlfaDraw = value;
            }
        }

        /// <summary>
        /// Puesto en modo TRUE siempre se visualizará en modo Maximizado.
        /// </summary>
        public static bool EnableAllScreen
        {
            get
            {
                return _EnableAllScreen;
            }
            set
            {
                _EnableAllScreen = value;
                specialsOverlapping = value;
            }
        }

        /// <summary>
        /// Permite controlar si se refiere a GPS como un punto de referencia.
        /// </summary>
        public static bool ToReferenceToGps
        {
            get
            {
                return _ToReferenceToGps;
            }
            set
            {
                _ToReferenceToGps = value;
            }
        }

        /// <summary>
        /// Posición de la máquina en el formato de pantalla 1
        /// </summary>
        public static System.Drawing.Point PositionMachine
        {
            get
            {
                return PointPanel;
            }
            set
            {
                PointPanel = value;
            }
        }

        /// <summary>
        /// Aesta variable esta implicito el tema de posición matemática 
        /// del mapeo respecto a las coordenadas que fijan el espacio de trabajo
        /// </summary>
        public static System.Drawing.Point PositionMachineOther
        {
            get
            {
                return PointPanel2;
            }
            set
            {
                PointPanel2 = value;
            }
        }

        public static float FactorOverlap
        {
            get
            {
                return _FactorOverlap;
            }
            set
            {
                _FactorOverlap = value;
                WidthPolygonDiscretize = WidthOfWork * _FactorOverlap;
            }
        }

        public static float WidthWork
        {
            get
            {
                return WidthOfWork;
            }
            set
            {
                WidthOfWork = value;
                WidthPolygonDiscretize = WidthOfWork * FactorOverlap;//cambiar el tamaño del rectangulo en discriminado
                UpdateDiscriminate();
            }
        }

        public static Color ColorFondo
        {
            get
            {
                return m_ColorFondo;
            }
            set
            {
                m_ColorFondo = value;
            }
        }

        //'Propiedades de apoyo..
        public static Color ColorNoOverlap
        {
            get
            {
                return m_ColorNoOverlap;
            }
            set
            {
                m_ColorNoOverlap = value;
                BrushNoOverlap = new SolidBrush(m_ColorNoOverlap);
            }
        }

        public static Color ColorPolygonInProcess
        {
            get
            {
                return m_ColorPolygonInProcess;
            }
            set
            {
                m_ColorPolygonInProcess = value;
                BrushProccess = new SolidBrush(m_ColorPolygonInProcess);
            }
        }

        public static float ZoomGeneral
        {
            get
            {
                return _ZoomGeneral;
            }
            set
            {
                _ZoomGeneral = value;
                UpdateDiscriminate();
            }
        }

        public static bool View3D
        {
            get
            {
                return FlagModelView3D;
            }
            set
            {
                FlagModelView3D = value;
            }
        }

        /// <summary>
        /// Valor estándar calculado para este formato
        /// </summary>
        public static float ZoomAllScreenStd
        {
            get
            {
                return _ZoomAllScreenStd;
            }
        }

        public static class ProcessSects
        {
            /// <summary>
            /// Contain the Points in Metters that represent the begin and the end of every section.
            /// </summary>
            public static float[] PtLengthLeftToRight;

            #region local campos

            /// <summary>
            /// Solicita reiniciar los tramos en el siguiente cambio de secciones.
            /// </summary>
            internal static bool pendingTrackAdd = false;

            #endregion

            #region PublicCampos
            public static System.Collections.Generic.List<Sects> Sections = new List<Sects>();

            public static List<TypesPoint.CPointF> PointSect = new List<TypesPoint.CPointF>();

            /// <summary>
            /// Contiene toda la secuencia de puntos que forman un arco de adicion
            /// </summary>
            public static System.Collections.Generic.List<Track> TrackUse = new List<Track>();

            public static int SectionsBitsLast = 0;//'End of revised this logic in proccess of diferencimation new Logic
            public static int SectionsBitsChange = 0;//'End of revised this logic in proccess of diferencimation new Logic
            public static bool ThereIsSomeActive = false;//At least One
            public static bool ThereIsChange = false;

            public static bool Have2Points = false;
            public static bool Have1Point = false;
            public static bool ModeAuto = false; //Actualización de las posiciones
            #endregion
            #region functions

            /// <summary>
            /// Chequea si la seccion activada continua encerrando un mismo surco
            /// y no es una sección diferente e inedita
            /// </summary>
            public static void UpdateSectionsPaint(int Sections)
            {
                if(!m_FlagActiveMapping)
                {
                    Sections = 0;
                }

                #region Chequeo de Canales

                for (int i = 0; i < ProcessSects.Sections.Count; i++)
                {
                    if (CFuncionesRS232.IsBitSet(Sections, i) && !ProcessSects.Sections[i].IsOn)
                    {
                        ProcessSects.Sections[i].EventOff = true;
                    }
                    else if (!CFuncionesRS232.IsBitSet(Sections, i) && ProcessSects.Sections[i].IsOn)
                    {
                        ProcessSects.Sections[i].EventOn = true;
                    }

                    ProcessSects.Sections[i].IsOn = CFuncionesRS232.IsBitSet(Sections, i);
                }

                SectionsBitsChange = (SectionsBitsLast ^ (int)Sections);//Suma XOR
                SectionsBitsLast = (int)Sections;

                ThereIsSomeActive = false;

                if (SectionsBitsLast != 0)
                {
                    ThereIsSomeActive = true;//Hay al menos una sección activa
                }

                #endregion Chequeo de Canales

                #region Proceso de cambio
                if ((SectionsBitsChange != 0) || (pendingTrackAdd == true))
                {
                    ThereIsChange = true;
                    if (MapJob.m_FlagActiveMapping == true)
                    {
                        for (int i = 0; i < ProcessSects.TrackUse.Count; i++)
                        {
                            LoadPolygoneInPorccessToMain(true, i);
                        }
                    }
                    ProcessSects.TrackUse.Clear();//reset the sections

                    if (SectionsBitsLast != 0)
                    {
                        for (int i = 0; i < MapJob.ProcessSects.Sections.Count; i++)
                        {
                            if (i == 0)
                            {
                                if (MapJob.ProcessSects.Sections[0].IsOn)
                                {
                                    ProcessSects.TrackUse.Add(new Track(0, 0));
                                }

                            }
                            else
                            {
                                if (MapJob.ProcessSects.Sections[i].IsOn && !MapJob.ProcessSects.Sections[i - 1].IsOn)
                                {
                                    ProcessSects.TrackUse.Add(new Track(i, 0));
                                }
                                else if (!MapJob.ProcessSects.Sections[i].IsOn && MapJob.ProcessSects.Sections[i - 1].IsOn)
                                {
                                    ProcessSects.TrackUse[ProcessSects.TrackUse.Count - 1].InPoDown = i;
                                }

                                if (i == (MapJob.ProcessSects.Sections.Count - 1) && MapJob.ProcessSects.Sections[MapJob.ProcessSects.Sections.Count - 1].IsOn)
                                {
                                    ProcessSects.TrackUse[ProcessSects.TrackUse.Count - 1].InPoDown = (i + 1);
                                }
                            }
                        }

                        if (MapJob.CentralizeScndActivateDeactivate == false)
                        {
                            if (MapJob.Setup.SectionsToUse)
                            {
                                for (int i = 0; i < ProcessSects.TrackUse.Count; i++)
                                {
                                    ProcessSects.TrackUse[i].Points.Add(MapJob.ProcessSects.PointSect[ProcessSects.TrackUse[i].InPoUp]);// '---------
                                    ProcessSects.TrackUse[i].Points.Add(MapJob.ProcessSects.PointSect[ProcessSects.TrackUse[i].InPoDown]);// '---------
                                }
                            }
                            else if (pendingTrackAdd)
                            {
                                ProcessSects.TrackUse[0].Points.Add(MapJob.ProcessSects.PointSect[0]);//---------
                                ProcessSects.TrackUse[0].Points.Add(MapJob.ProcessSects.PointSect[1]);//-----------
                            }
                        }

                        MapJob.CentralizeScndActivateDeactivate = false;
                    }

                    pendingTrackAdd = false;
                }
                #endregion Proceso de cambio
            }

            #endregion functions

        }

        /// <summary>
        /// Una seccion de largo de tramo encapsula los parmatros principales de
        /// una franja del aplicador.
        /// </summary>
        public class Sects
        {
            public bool EventOn;
            public bool EventOff;
            public bool IsOn;
            public float LengthSection;


            public Sects(float length)
            {
                LengthSection = length;
            }
        }

        /// <summary>
        /// A sections can ba activated or not.. onley in half time of anticipe,
        /// 
        /// </summary>
        public class Track
        {
            public int InPoUp;
            public int InPoDown;            
            public System.Collections.Generic.List<TypesPoint.CPointF> Points = new List<TypesPoint.CPointF>();            

            public Track(int inPoUp , int inPoDown)
            {
                InPoUp = inPoUp;
                InPoDown = inPoDown;
            }
        }

        public static class Setup
        {
            public static bool ToUseVirtualAntenna;

            #region Local
            /// <summary>
            /// nombre del archivo de configuracion
            /// </summary>
            internal static string setupFileName;
            #endregion Local

            public static bool SectionsToUse = true;
            public static MapJob.ModeAddPoint ModeAddPoint1 = MapJob.ModeAddPoint.HeadingForPoints;

            /// <summary>
            /// on time
            /// </summary>
            internal static float anticipoOnValue = 200;

            /// <summary>
            /// off time
            /// </summary>
            internal static float anticipoOffValue = 200;

            /// <summary>
            /// save therestore color to paint
            /// </summary>
            internal static bool enabledPaintBackValue = true;

            public static float DistanceBetweenNozzle
            {
                get
                {
                    return SectionCorrector.Setup.DistanceBetweenNozzle;
                }
                set
                {
                    SectionCorrector.Setup.DistanceBetweenNozzle = value;
                }
            }

            public static float FactoOverlapNozzle
            {
                get
                {
                    return SectionCorrector.Setup.FactoOverlapNozzle;
                }
                set
                {
                    SectionCorrector.Setup.FactoOverlapNozzle = value;
                }
            }

            public static float AnticipoOnTimerMs
            {
                get
                {
                    return anticipoOnValue;
                }
                set
                {
                    anticipoOnValue = value;
                    SectionCorrector.Setup.AnticipoOnTimerMs = anticipoOnValue;
                }
            }

            public static float AnticipoOffTimerMs
            {
                get
                {
                    return anticipoOffValue;
                }
                set
                {
                    anticipoOffValue = value;
                    SectionCorrector.Setup.AnticipoOffTimerMs = anticipoOffValue;
                }
            }

            public static bool EnabledPaintBack
            {
                get
                {
                    return enabledPaintBackValue;
                }
                set
                {
                    enabledPaintBackValue = value;
                }
            }

            public static string FileName
            {
                get
                {
                    return setupFileName;
                }
            }

            public static bool EnableAngularComponent
            {
                get
                {
                    return SectionCorrector.Setup.EnableAngularComponent;
                }
                set
                {
                    SectionCorrector.Setup.EnableAngularComponent = value;
                }
            }
        }
    }
}
