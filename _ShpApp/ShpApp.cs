/*
 * Loads a polygon shapefile (.shp geometry and .shx index) and a tab-separated dose table from the
 * working folder into static lists, then computes polygon areas and paints each polygon with a
 * colour derived from its dose. LoadListsFromFile must run first. It reads the header, fills
 * ListDosis, measures the map extent, sets the fit zoom, and stores every vertex in one flat list
 * addressed by per-polygon start and count lists. HectareasProcess and both DrawPolygonsGrfLight
 * overloads walk those lists alongside ListDosis, and drawing also needs Grf assigned.
 * DosisToColordll maps a dose onto a red-to-green ramp, and GetDosisFromColorV2 maps a pixel
 * colour back to a dose. Failures are reported through InfoMap.ErrorsShp instead of exceptions.
 */
using System;
using System.IO;
using System.Drawing;
using TypesPoint;
using System.Collections.Generic;
using _ShpSupport;
using _GarnoRa;  


namespace _ShpApp
{
    /// <summary>
    /// Status stored in InfoMap.ErrorsShp; the loaders set OK, ProblemTablaDosis, NoMatchTypeShape,
    /// FalloCargaPoligonos and ProblemTableDosisVsTablePolygone.
    /// </summary>
    public enum ErrorsShpApp
    {
        OK,
        NoEsFileTrabajo,
        NoEsFilePrescripcion,
        NoOpenFile,
        ErrorProcessDato,
        ProblemTableDosisVsTablePolygone,
        ProblemTablaDosis,
        NoMatchTypeShape,
        FalloCargaPoligonos,
        NotEnoughPoints,
        PointNotInCuadrante
    }

    public static partial class ShpApp
    {

        //Estructura de todo lo que se cargo de un file
        public struct InfoMap
        {
            /// <summary>
            /// All InfoMap fields are static, so InfoMap is one shared record of the last loaded
            /// map, overwritten by each LoadListsFromFile call.
            /// </summary>
            public static int CountShapes;
            public static CPointD PointCentralGrade;
            public static CPointD PointCentralUtmAboluto;
            public static ErrorsShpApp ErrorsShp; 
            /// <summary>
            /// Absolute extent of the header bounding box after both corners are converted;
            /// ZoomFindStandart reads these.
            /// </summary>
            public static float WidthUtmMaxX;
            public static float WidthUtmMaxY;

            public static int CountDosisMap;
            /// <summary>
            /// Set by LoadListDosisFromFile and used as the two ends of the colour ramp by both
            /// colour conversions.
            /// </summary>
            public static float DoseMax;
            public static float DoseMin;
            public static float DoseFactorColor;

        };  
        public static _MapJob.CMainFileHeader MainFileHeader1 = new _MapJob.CMainFileHeader();
        
        /// <summary>
        /// Data files are read from path + "files/" + name + extension.
        /// </summary>
        static string path = @"c:/PaPru/";

        /// <summary>
        /// 0xFFFFFF, the largest 24-bit RGB value; it is divided by the dose range to give
        /// DoseFactorColor.
        /// </summary>
        private const float V2_COL_DOSIS_TEMATIC = 16777215f;

        static bool InfoToShow = false; //No muestra la info
        /// <summary>
        /// Overwritten by LoadListsFromFile only in GPS mode.
        /// </summary>
        static CPointD RefPoint = new CPointD(0, 0); //Punto de Referencia que lo usaremos cornetodo las tranformaciones
        static bool ReferencePointToGps = false;
        static bool ReferencePointToCentro = false;
        static Point PosMachine=new Point();
        static float AlfaValue = 0.6F;
        /// <summary>
        /// Index of the dose column in each tab-split table row; replaced by the header's ColDosis
        /// on every load.
        /// </summary>
        static int FieldDosisCol = 1;
        public static List<float> ListDosis = new List<float>();
        static float ZoomInicial = 1.0f;
        static Size SizeImageReference = new Size(200,200);
        public static Color ColorBackToClear = Color.LightGray;
        static float ZoomGrfValue=1.0f;
        public static bool MaquinaShow = false;
        /// <summary>
        /// Value GetDosisFromColorV2 returns for a pixel matching the background colour.
        /// </summary>
        public static float DosisNoColor=0;
        /// <summary>
        /// Culling radius for the rotating draw overload, compared against each polygon's first
        /// vertex in stored vertex units.
        /// </summary>
        public static float  MaxDistanceToDraw=200;
        

        static SolidBrush my_SolidBrush = new SolidBrush(Color.Black);
        static Font fnt = new Font(@"Arial", 18.0F, FontStyle.Bold);
        static Font fnt2 = new Font(@"Arial", 18.0F, FontStyle.Bold);


        /// <summary>
        /// Last dose decoded by GetDosisFromColorV2; printed by the rotating draw overload and 0
        /// until a decode runs.
        /// </summary>
        static float out_dose;
        /// <summary>
        /// Flat vertex storage: polygon i occupies my_ListAbs_Allpoints[my_ListStartPos[i] ..
        /// my_ListStartPos[i] + my_ListTotal[i]). For example, totals 4 and 5 give starts 0 and 4.
        /// </summary>
        static List<int> my_ListStartPos = new List<int>();
        static List<int> my_ListTotal = new List<int>();

        public static List<float> ListPolygonHa = new List<float>();

        static List<TypesPoint.CPointF> my_ListAbs_Allpoints = new List<TypesPoint.CPointF>();
        /// <summary>
        /// Must be assigned by the caller before either draw method runs.
        /// </summary>
        public static Graphics Grf;

        static SolidBrush my_SolidBrushColored = new SolidBrush(Color.Blue);

        public static void LoadListsFromFile(string file, bool ReferenceToGps, CPointD ReferenceGrade)
        {
            //Carga los poligonos
            try
            {
                // Reset first so that only this load's failures remain; LoadListDosisFromFile may
                // then overwrite it with ProblemTablaDosis.
                InfoMap.ErrorsShp = ErrorsShpApp.OK;

                //Lectura de la Tabla Principal
                MainFileHeader1.GetMainFileHeader(path + @"files/" + file + @".shp");

                // Has to come before LoadListDosisFromFile, which picks its column from
                // FieldDosisCol.
                FieldDosisCol = MainFileHeader1.ColDosis;

                LoadListDosisFromFile(file);


                //setear los maximos y minimos del mapa
                CPointD PointReferenceMaxMap1 = new CPointD(MainFileHeader1.BoundingBoxXmax, MainFileHeader1.BoundingBoxYmax);
                CPointD PointReferenceMinMap1 = new CPointD(MainFileHeader1.BoundingBoxXmin, MainFileHeader1.BoundingBoxYmin);

                CPointD PointReferenceMaxMap1Utm = ShpSupport.ConvertGradeToUTMAbsolute(PointReferenceMaxMap1);
                CPointD PointReferenceMinMap1Utm = ShpSupport.ConvertGradeToUTMAbsolute(PointReferenceMinMap1);

                InfoMap.WidthUtmMaxX = (float) Math.Abs(PointReferenceMaxMap1Utm.X - PointReferenceMinMap1Utm.X);
                InfoMap.WidthUtmMaxY = (float) Math.Abs(PointReferenceMaxMap1Utm.Y - PointReferenceMinMap1Utm.Y);

                // Depends on the widths computed just above and on the current SizeImageReference,
                // so SizeImage should be set before loading.
                ZoomFindStandart();

                using (FileStream my_FileStream_Header = File.OpenRead(path + @"files/" + file + @".shp"))
                using (FileStream my_FileStream_Polygon = File.OpenRead(path + @"files/" + file + @".shx"))
                {
                    byte[] my_all_data = new byte[my_FileStream_Header.Length];
                    byte[] my_all_polygons = new byte[my_FileStream_Polygon.Length];
                    my_FileStream_Header.Read(my_all_data, 0, (int)my_FileStream_Header.Length);
                    my_FileStream_Polygon.Read(my_all_polygons, 0, (int)my_FileStream_Polygon.Length);

                    // The index has a 100-byte header and then one 8-byte entry per shape; for
                    // example, a 180-byte .shx gives (180 - 100) / 8 = 10 shapes.
                    InfoMap.CountShapes = (my_all_polygons.Length - 100) / 8; //Total de poligonos

                    InfoMap.PointCentralGrade = MainFileHeader1.PointCentral;

                    InfoMap.PointCentralUtmAboluto = ShpSupport.ConvertGradeToUTMAbsolute(InfoMap.PointCentralGrade);
                    
                    
                    CPointD PointReferenceUtm = new CPointD(0, 0); //punto de referencia a devolver  

                    // In GPS mode, vertices are measured from the caller's point and RefPoint is
                    // updated. Otherwise the header's centre point is used and RefPoint keeps its
                    // earlier value.
                    if (ReferenceToGps)
                    {
                        PointReferenceUtm = ReferenceGrade;
                        RefPoint = PointReferenceUtm;
                        ReferencePointToGps = true; //afuerza ha ponerse
                    }
                    else
                    {
                        ReferencePointToGps = false;
                        PointReferenceUtm = InfoMap.PointCentralGrade;
                    }

                    TypesPoint.CPointF PointAbsF_Utm;

                    // Shapefile type 5 is a polygon. Any other type clears the lists and reports
                    // NoMatchTypeShape.
                    if (MainFileHeader1.iShapeType == 5)
                    {


                        my_ListTotal.Clear();
                        my_ListStartPos.Clear();
                        my_ListAbs_Allpoints.Clear();

                        int StartPos, j;
                        int posPointx, posPointy;
                        int start = 0;

                        int PntrPolygons;

                        for (int i = 0; i < InfoMap.CountShapes; i++)
                        {
                            // Index entries hold each record's offset in 16-bit words; this entry
                            // is read with the flag true, while record fields use false. Doubling
                            // gives bytes, and adding 8 skips the record number and length, so an
                            // offset of 50 becomes 108.
                            StartPos = ByteConverter.ReadInt32(my_all_polygons, (int)(100 + (i * 8)), true);
                            StartPos *= 2; //regla de los file de gis
                            StartPos += 8;

                            //1=POINT lat, lon  (doble)
                            //3=POLYLINE xmin, ymin, xmax, ymax, nrparts, nrpoints, data uit integer, data (alleen lezen data)
                            //5=POLYGON xmin, ymin, xmax, ymax, nrparts, nrpoints, data uit integer, data (alleen lezen data)
                            //8=MULTIPOINT xmin, ymin, xmax, ymax, nrpoints (max 2048), data

                            int handle = ByteConverter.ReadInt32(my_all_data, StartPos, false);
                            // In polygon record content, byte 36 holds the part count and byte 40
                            // the point count, after the shape type and bounding box. Parts are
                            // not kept apart, so all points of a shape form one run.
                            PntrPolygons = ByteConverter.ReadInt32(my_all_data, StartPos + 36, false);
                            int mytotalpuntos = ByteConverter.ReadInt32(my_all_data, StartPos + 40, false);

                            my_ListTotal.Add(mytotalpuntos);
                            // The running start places each shape's points right after the
                            // previous shape's points.
                            my_ListStartPos.Add(start);
                            start += mytotalpuntos;
                            for (j = 0; j < mytotalpuntos; j++)
                            {
                                // Points follow 44 fixed bytes and one 4-byte part index per part,
                                // and each point is two 8-byte doubles. With StartPos 108, one
                                // part and j = 2, X is at 188 and Y at 196.
                                posPointx = StartPos + 44 + PntrPolygons * 4 + j * 16;
                                posPointy = posPointx + 8;

                                TypesPoint.CPointD PointRead = new CPointD();
                                PointRead.X =  ByteConverter.ReadDouble(my_all_data, posPointx, false);
                                PointRead.Y =  ByteConverter.ReadDouble(my_all_data, posPointy, false);

                                // Each point is stored relative to the chosen reference, so
                                // drawing only needs to scale and offset it.
                                PointAbsF_Utm = ShpSupport.ConvertGradeToUtmV0(PointReferenceUtm, PointRead);

                                my_ListAbs_Allpoints.Add(PointAbsF_Utm);
                            }
                        }
                    }
                    else
                    {
                        InfoMap.ErrorsShp = ErrorsShpApp.NoMatchTypeShape;
                        my_ListTotal.Clear();
                        my_ListStartPos.Clear();
                        my_ListAbs_Allpoints.Clear();
                        InfoMap.CountShapes = 0;
                    }
                }

            }
            catch
            {
                // Any exception while reading or parsing ends up here, and the lists may stay
                // partly filled.
                InfoMap.ErrorsShp = ErrorsShpApp.FalloCargaPoligonos;
            }
            

            // Drawing reads ListDosis[i] for every shape, so a table whose row count differs from
            // the shape count is flagged. Earlier errors other than ProblemTablaDosis are kept.
            if ((InfoMap.ErrorsShp == ErrorsShpApp.OK || InfoMap.ErrorsShp == ErrorsShpApp.ProblemTablaDosis) && ListDosis.Count != InfoMap.CountShapes)
            {
                InfoMap.ErrorsShp=ErrorsShpApp.ProblemTableDosisVsTablePolygone;
            }
        }

        /// <summary>
        /// The setter creates the folder if it does not exist.
        /// </summary>
        public static string PathWorks
        {
            get { return path; }
            set 
            { 
                path = value;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);  
                }
            }
        }

        public static bool ShowText
        {
            set { InfoToShow = value; }
        }

        public static CPointD PointReference
        {
            get { return RefPoint; }
            set { RefPoint = value; }
        }

        /// <summary>
        /// Setting this to true clears centre mode; setting it to false leaves centre mode
        /// unchanged.
        /// </summary>
        public static bool ToReferenceToGps
        {
            get { return ReferencePointToGps; }
            set 
            {
                ReferencePointToGps = value;
                if (ReferencePointToGps)
                    ReferencePointToCentro = false;
            }
        }

        /// <summary>
        /// Any assignment clears GPS mode, including an assignment of false.
        /// </summary>
        public static bool ToReferenceToCentro
        {
            get { return ReferencePointToCentro; }
            set 
            { 
                ReferencePointToCentro = value;
                ReferencePointToGps = false;
            }
        }

        public static Point PositionMachine
        {
            get { return PosMachine; }
            set { PosMachine = value; }
        }

        public static float Alfa
        {
            get { return AlfaValue; }
            set { AlfaValue = value; }
        }

        public static int DosisCol
        {
            get { return FieldDosisCol; }
            set { FieldDosisCol = value; }
        }

        public static float ZoomAllScreenStd
        {
            get { return ZoomInicial; }
        }

        /// <summary>
        /// In centre mode, the machine moves to the image centre; for example, 200x300 gives
        /// (100,150). ZoomInicial is not recomputed here.
        /// </summary>
        public static Size SizeImage
        {
            get { return SizeImageReference; }
            set 
            { 
                SizeImageReference = value;
                if (ReferencePointToCentro)
                    PosMachine = new Point(SizeImageReference.Width / 2, SizeImageReference.Height / 2);
            }

        }

        public static float ZoomGrf
        {
            get { return ZoomGrfValue; }
            set { ZoomGrfValue = value; }
        }

        /// <summary>
        /// Computes the fit zoom for each axis. For a 200x200 image and an extent of 1000 by 500,
        /// zx = 200 / 259.512 ≈ 0.771 and zy ≈ 1.541.
        /// </summary>
        private static void ZoomFindStandart()
        {
            float zx, zy;

            zx = SizeImageReference.Width / (0.259512f * InfoMap.WidthUtmMaxX);
            zy = SizeImageReference.Height / (0.259512f * InfoMap.WidthUtmMaxY);

            // The smaller value is taken so that the whole extent fits in both directions, giving
            // 0.771 in the example.
            if (zx < zy) ZoomInicial = zx;
            else ZoomInicial = zy;
        }


        /// <summary>  
        /// Abre file de Tablas 
        /// </summary>  
        private static void LoadListDosisFromFile(string file)
        {
            // Fills ListDosis with one float per table row and tracks the dose range for the
            // colour ramp.
            try
            {
                ListDosis.Clear();
                using (StreamReader sr = new StreamReader(path + @"files/" + file + @".dbf"))
                {
                    float Dosis;
                    string strDDT;

                    string[] strsht;

                    // The first line is skipped as the column header row.
                    sr.ReadLine();

                    bool FirstDose = true;

                    while ((strDDT = sr.ReadLine()) != null)
                    {

                        strsht = strDDT.Split('\t'); //'\t' tab 9   '\n' linefeed 10   '\r' return 13


                        // Rows with too few columns are skipped without adding anything, so
                        // ListDosis can end up shorter than the shape count.
                        if (strsht.Length > FieldDosisCol)
                        {
                            string sTempDosis;

                            sTempDosis = strsht[FieldDosisCol];
                            //para compatibilidad entre system decimalseparator
                            strsht = sTempDosis.Split(',');
                            // A comma decimal is rewritten with a dot, so "12,5" becomes "12.5"
                            // and parses the same under InvariantCulture. Only the first two
                            // comma-separated pieces are kept.
                            if (strsht.Length > 1)
                                sTempDosis = strsht[0] + '.' + strsht[1];
                            else sTempDosis = strsht[0];

                            Dosis = Convert.ToSingle(sTempDosis, System.Globalization.CultureInfo.InvariantCulture);

                            // The first parsed dose seeds both limits. If there are no rows,
                            // DoseMax and DoseMin keep their values from an earlier load.
                            if (FirstDose)
                            {
                                FirstDose = false;
                                InfoMap.DoseMax = Dosis;
                                InfoMap.DoseMin = Dosis;
                            }
                            else
                            {
                                if (InfoMap.DoseMax < Dosis) InfoMap.DoseMax = Dosis;
                                if (InfoMap.DoseMin > Dosis) InfoMap.DoseMin = Dosis;
                            }

                            ListDosis.Add(Dosis);
                        }
                    }
                }

                float DoseDif = InfoMap.DoseMax - InfoMap.DoseMin;
                InfoMap.DoseFactorColor=V2_COL_DOSIS_TEMATIC / DoseDif;

            }
            catch
            {
                // A failure keeps any doses parsed before the exception in ListDosis.
                InfoMap.ErrorsShp=ErrorsShpApp.ProblemTablaDosis;
            }
        }
        /// <summary>  
        /// Metodo para covertir color en float
        /// </summary>  
        public static float GetDosisFromColorV2(int C)
        {
            // Inverts DosisToColordll using the same DoseMin, DoseMax and half range.
            float res = 0;
            float ColorDif, ColorMediad;
            byte red, gre;

            float DoseDif = InfoMap.DoseMax - InfoMap.DoseMin;
            ColorMediad = DoseDif / 2;

            red = 0; gre = 0;
            // The byte casts keep only the red and green channel bytes of C.
            red = (byte)(C >> 16);
            gre = (byte)(C >> 8);

            // Only the low 24 RGB bits are compared, so alpha is ignored. A background-coloured
            // pixel yields DosisNoColor.
            if ((C & 16777215) != (ColorBackToClear.ToArgb() & 16777215))
            {
                // Full red means the lower half of the range, and green gives the fraction. With
                // min 100, max 200 and green 127, the result is 127 / 255 * 50 ≈ 24.9, giving
                // 124.9.
                if (red == 255)
                {
                    ColorDif = (((float)gre) / 255) * ColorMediad;
                    res = ColorDif;
                }
                else
                {
                    // Otherwise the dose is in the upper half. With red 127, the result is (1 -
                    // 127 / 255) * 50 + 50 ≈ 75.1, giving 175.1.
                    ColorDif = (1 - (((float)red) / 255)) * ColorMediad;
                    res = ColorDif;
                    res += ColorMediad;
                }
                out_dose = InfoMap.DoseMin+res;
            }
            else
                out_dose = DosisNoColor;
            return out_dose;
        }
        /// <summary>  
        /// metodo para calcular hectareas en poligonos
        /// </summary> 
        public static float HectareasProcess()
        {
            // Needs the lists from LoadListsFromFile. It refills ListPolygonHa per shape and
            // returns their sum.
            float tothas=0, thisha=0;

            ListPolygonHa.Clear();

            for (int i = 0; i < InfoMap.CountShapes; i++)
            {
                int start = my_ListStartPos[i];
                int mytotal = my_ListTotal[i];
                TypesPoint.CPointF[] my_array_points_temp_polygon = new CPointF[mytotal];
                
                // Copies this polygon's run out of the flat list so PolygonArea gets one polygon's
                // vertices.
                my_ListAbs_Allpoints.CopyTo(my_ListStartPos[i],my_array_points_temp_polygon, 0,mytotal);

                
                // Dividing by 10000 turns square metres into hectares when the coordinates are
                // metres; for example, 25000 becomes 2.5.
                thisha = GeometryGua.PolygonArea(my_array_points_temp_polygon) / 10000.0F;
                ListPolygonHa.Add(thisha);
                tothas += thisha;
            }
            return tothas;
        }


        /// <summary>  
        /// funcion que pinta poligono estable
        /// </summary>  
        public static void DrawPolygonsGrfLight()
        {
            // Whole-map view at the fit zoom, unrotated, with the reference point placed at
            // PosMachine.
            int i, j;
            System.Collections.Generic.List<System.Drawing.Point> MyPoints = new List<System.Drawing.Point>();

            Grf.Clear(ColorBackToClear);

            for (i = 0; i < InfoMap.CountShapes; i++)
            {

                MyPoints.Clear();
                int myStart = my_ListStartPos[i];
                int myTotal = my_ListTotal[i];
                float xTemp, yTemp;

                for (j = 0; j < myTotal; j++)
                {
                    // Y is negated because screen Y grows downward while map Y grows upward.
                    xTemp = my_ListAbs_Allpoints[myStart + j].X * 0.259512f * ZoomInicial + PosMachine.X;
                    yTemp = -my_ListAbs_Allpoints[myStart + j].Y * 0.259512f * ZoomInicial + PosMachine.Y;

                    MyPoints.Add(new System.Drawing.Point((int)xTemp, (int)yTemp));
                }
                // Shape i takes dose row i, so ListDosis must hold at least CountShapes entries.
                uint myColor = (uint)DosisToColordll(ListDosis[i]);
                my_SolidBrushColored.Color = Color.FromArgb((int)myColor);
                Grf.FillPolygon(my_SolidBrushColored, MyPoints.ToArray());
            }
        }

        /// <summary>  
        /// funcion que pinta poligono estable
        /// </summary>  
        public static void DrawPolygonsGrfLight(TypesPoint.CPointF Pc, float G)
        {
            // Machine-centred view: the map is shifted so Pc sits at PosMachine, rotated by G, and
            // scaled by ZoomGrfValue rather than ZoomInicial.
            int i, j;
            string txt;
            Pen myPen;

            System.Collections.Generic.List<System.Drawing.Point> MyPoints = new List<System.Drawing.Point>();
            Point temPo1 = new Point();
            
            Grf.Clear(ColorBackToClear);

            for (i = 0; i < InfoMap.CountShapes; i++)
            {
                int myStart = my_ListStartPos[i];
                int myTotal = my_ListTotal[i];

                // Culling tests only the first vertex, so a large polygon whose first vertex is
                // far away is skipped even if other parts are close.
                if (GeometryGua.GetDistanceTwoAbsPointF(Pc, my_ListAbs_Allpoints[myStart]) < MaxDistanceToDraw)
                {
                    MyPoints.Clear();

                    float xTemp2;
                    float yTemp2;

                    for (j = 0; j < myTotal; j++)
                    {
                        xTemp2 = (my_ListAbs_Allpoints[myStart + j].X - Pc.X) * 0.259512f * ZoomGrfValue;
                        // Y is flipped by subtracting from Pc.Y, for the same reason as in the
                        // unrotated overload.
                        yTemp2 = (Pc.Y - my_ListAbs_Allpoints[myStart + j].Y) * 0.259512f * ZoomGrfValue;

                        // Rotation happens before the shift to PosMachine, so the view turns
                        // around the machine position.
                        temPo1 = GeometryGua.RotatePoint(xTemp2, yTemp2, G);
                        temPo1.X = temPo1.X + PosMachine.X;
                        temPo1.Y = temPo1.Y + PosMachine.Y;
                        
                        MyPoints.Add(temPo1);
                    }

                    uint myColor=(uint)DosisToColordll(ListDosis[i]);
                    my_SolidBrushColored.Color = Color.FromArgb((int)myColor);
                    Grf.FillPolygon(my_SolidBrushColored, MyPoints.ToArray());
                }
            }

            // The machine marker is a black circle of radius 10 around a yellow circle of radius
            // 6.
            if(MaquinaShow)
            {
                myPen=new Pen(Color.Black,3);
                

                Grf.DrawEllipse(myPen, PosMachine.X - 10, PosMachine.Y - 10, 20, 20);
                myPen.Color = Color.Yellow;
                Grf.DrawEllipse(myPen, PosMachine.X - 6, PosMachine.Y - 6, 12, 12);
                myPen.Dispose();
                
            }

            #region TEXTO GRAFIC REG

            // The measured text width and height place the zoom label at the bottom-right corner.
            txt = "Zoom: " + ZoomGrfValue.ToString("##.##") + "";

            SizeF my_SizeF = Grf.MeasureString(txt, fnt); //dx
            Grf.DrawString(txt, fnt, my_SolidBrush, SizeImageReference.Width - my_SizeF.Width, SizeImageReference.Height - my_SizeF.Height);
            #endregion

            #region texto lower
            // Shows the last decoded dose at the bottom-left corner.
            txt = "Dosis : " + out_dose.ToString("##.##");
            my_SizeF = Grf.MeasureString(txt, fnt2); //dx
            Grf.DrawString(txt, fnt2, my_SolidBrush, 0, SizeImageReference.Height - my_SizeF.Height);
            #endregion
        }

        #region Converisones Desiciones de Color

        /// <summary>
        /// Maps a dose onto a ramp from red through yellow to green, with alpha FF and blue 0.
        /// </summary>
        private static uint DosisToColordll(float Dosis1)
        {
            uint res = 0xFF000000;
            //gree  blue
            uint red = 0, green = 0;

            float ColorDif, ColorMediad;
            float DoseDifs = InfoMap.DoseMax - InfoMap.DoseMin;
            ColorMediad = DoseDifs / 2;

            ColorDif = Dosis1 - InfoMap.DoseMin;

            // With min 100 and max 200 (half 50), a dose of 125 gives red 255 and green 127, which
            // is 0xFFFF7F00. A dose of 175 gives red 127 and green 255.
            if (ColorDif <= ColorMediad)
            {
                red = 255;
                // When DoseMax equals DoseMin the half range is 0, and this guard yields pure red
                // instead of dividing by zero.
                green = ColorMediad > 0 ? (uint)((ColorDif / ColorMediad) * 255) : 0;
            }
            else
            {
                ColorDif -= ColorMediad;

                red = (uint)((1 - (ColorDif / ColorMediad)) * 255);
                green = 255;
            }
            res |= (red << 16) | (green << 8);
            return res;
        }
        #endregion

    }
}
