/*
 * Keeps a static list of flag positions, saves and loads it as a binary file under a work folder,
 * and draws a flag at each position with OpenGL. CreateNewWork, LoadFromFile1 or SaveToFile1 set
 * the work name, and every file path is built from it as PathWorks + "/" + name + "/Banderas.txb".
 * SumarBandera appends points, and DrawFlag draws a mast, base, pennant and number for each one.
 * The shapes it draws are scaled copies of fixed template coordinates, rebuilt only when
 * FactorScale is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using TypesPoint;
using _OpenGL;

namespace _Banderas
{
    public static class Bandera
    {
        static int iNumFile = 1;
        /// <summary>
        /// Flag positions in the order they were added; that order is both the order written to
        /// file and the source of each flag's drawn number.
        /// </summary>
        static List<CPointF> lPoints = new List<CPointF>();
        public static Font FontText = new Font("Arial", 18, FontStyle.Bold);
        static String sPathWorks = @"/storage/self/primary/";

        /// <summary>
        /// Names the subfolder under sPathWorks that holds Banderas.txb.
        /// </summary>
        static String sNameFile;

        #region Properties

        public static String PathWorks
        {
            get { return Bandera.sPathWorks; }
            set { 
                Bandera.sPathWorks = value;
                // Assigning a path creates the folder when it is missing, so later calls only have
                // to create the work subfolder.
                if(!System.IO.Directory.Exists(Bandera.sPathWorks))
                {
                    System.IO.Directory.CreateDirectory(Bandera.sPathWorks);
                }
            }
        }
        public static String NameFile
        {
            get { return Bandera.sNameFile; }
        }

        static float factorScale = 1.0f;
        public static float FactorScale
        {
            get { return Bandera.factorScale; }
            // Each assignment rescales the drawn shapes at once; DrawFlag uses pbanderin, pmastil
            // and pbase as they stand and never scales them itself.
            set { 
                Bandera.factorScale = value;
                SacleBandrea();
            }
        }
        static float alfaBanderin = 1.0f;
        public static float AlfaBanderin
        {
            get { return Bandera.alfaBanderin; }
            set { Bandera.alfaBanderin = value; }
        }

        static Color colorBanderin = Color.Red;
        public static Color ColorBanderin
        {
            get { return Bandera.colorBanderin; }
            set { Bandera.colorBanderin = value; }
        }

        static float alfaMastil = 1.0f;
        public static float AlfaMastil
        {
            get { return Bandera.alfaMastil; }
            set { Bandera.alfaMastil = value; }
        }

        static Color colorMastil = Color.Black;
        public static Color ColorMastil
        {
            get { return Bandera.colorMastil; }
            set { Bandera.colorMastil = value; }
        }

        static float alfaBase = 1.0f;
        public static float AlfaBase
        {
            get { return Bandera.alfaBase; }
            set { Bandera.alfaBase = value; }
        }

        static Color colorBase = Color.Brown;
        public static Color ColorBase
        {
            get { return Bandera.colorBase; }
            set { Bandera.colorBase = value; }
        }
        #endregion

        #region Coordenadas del Escenario

        /// <summary>
        /// Pennant template: a triangle whose vertical edge runs at x 4.5 from y 70 to 110, with
        /// its tip at (54.5, 90), level with the mast top.
        /// </summary>
        static CPointF[] pPlastificadoteJardin = 
        {
            new CPointF(4.5F, 70.0f),
            new CPointF(54.5f, 90.0f),
            new CPointF(4.5F, 110.0F)
        };

        /// <summary>
        /// Base template: 30 units wide on the ground at y 0, narrowing to 7 units at y 10, where
        /// the mast starts.
        /// </summary>
        static CPointF[] pBase = 
        {
            new CPointF(-15.0f, 0.0f),
            new CPointF(15.0f, 0.0f),
            new CPointF(-3.5f, 10.0f),
            new CPointF(3.5f , 10.0f)
        };

        /// <summary>
        /// Mast template: 3 units wide, rising from the top of the base at y 10 to y 110, the
        /// height of the pennant's top corner.
        /// </summary>
        static CPointF[] pMastil = 
        {
            new CPointF(-1.5f, 10.0f),
            new CPointF(1.5f, 10.0f),
            new CPointF(-1.5f, 110.0f),
            new CPointF(1.5f, 110.0f)
            
        };
        
        //banderin
        static CPointF[] pbanderin = new CPointF[3];
        /// <summary>
        /// Scaled copies used by DrawFlag; their lengths must match the templates because
        /// SacleBandrea indexes both arrays with the same i.
        /// </summary>
        static CPointF[] pmastil = new CPointF[4];
        static CPointF[] pbase = new CPointF[4];

        #endregion

        #region funciones de Archivos - Banderas
        /// <summary>
        /// Create new work banderas
        /// </summary>
        public static void CreateNewWork(String NameFile)
        {
            // Clears only the points held in memory. CreateDirectory leaves an existing folder as
            // it is, so reusing a name keeps that work's old Banderas.txb on disk.
            Bandera.sNameFile = NameFile;
            Bandera.lPoints.Clear();
            System.IO.Directory.CreateDirectory(sPathWorks + "/" + sNameFile);
        }

        public static void ClearListBanderas()
        {
            lPoints.Clear();
        }

        public static void DeleteFileBanderas()
        {
            Bandera.lPoints.Clear();
            // Deletes only the file of the current work name; the work folder itself stays.
            if (System.IO.File.Exists(sPathWorks + "/" + sNameFile + "/Banderas.txb"))
            {
                File.Delete(sPathWorks + "/" + sNameFile + "/Banderas.txb");
            }
        }

        /// <summary>
        /// Escenalando con factorScale
        /// </summary>
        private static void SacleBandrea()
        {
            //escalando banderin  pbanderin
            for (int i = 0; i < pbanderin.Length; i++)
            {
                // Vertices are scaled about the origin, which is the flag's foot. For example,
                // FactorScale 2 moves the pennant tip (54.5, 90) to (109, 180).
                pbanderin[i].X = pPlastificadoteJardin[i].X * factorScale;
                pbanderin[i].Y = pPlastificadoteJardin[i].Y * factorScale;
            }

            //escalando mastil pmastil
            for (int i = 0; i < pmastil.Length; i++)
            {
                pmastil[i].X = pMastil[i].X * factorScale;
                pmastil[i].Y = pMastil[i].Y * factorScale;
            }

            //escalando Base a pbase
            for (int i = 0; i < pbase.Length; i++)
            {
                pbase[i].X = pBase[i].X * factorScale;
                pbase[i].Y = pBase[i].Y * factorScale;
            }
        }

        /// <summary>
        /// Load from file 
        /// </summary>
        public static void LoadFromFile1(String file)
        {
            Bandera.sNameFile = file;
            Bandera.lPoints.Clear();

            if (System.IO.File.Exists(sPathWorks + "/" + sNameFile + "/Banderas.txb"))
            {
                using (BinaryReader r = new BinaryReader(System.IO.File.OpenRead(sPathWorks + "/" + sNameFile + "/Banderas.txb")))
                {
                    Bandera.lPoints.Clear();
                    CPointF Point = new CPointF();

                    // Each point consumes two 4-byte singles. For a 16-byte file, reads start at
                    // positions 0 and 8; at 16 the test 16 < 15 fails and the loop stops with two
                    // points.
                    while (r.BaseStream.Position < r.BaseStream.Length - 1)
                    {
                        Point.X = r.ReadSingle();
                        Point.Y = r.ReadSingle();
                        Bandera.lPoints.Add(Point);
                    }
                    r.Close();
                }
            }
        }

        public static void SaveToFile1(String file)
        {
            Bandera.sNameFile = file;
            // FileMode.Create replaces any earlier file. The work folder must already exist, which
            // CreateNewWork ensures; otherwise the FileStream constructor throws.
            using (BinaryWriter w = new BinaryWriter(new FileStream(sPathWorks + "/" + sNameFile + "/Banderas.txb", FileMode.Create, FileAccess.Write)))
            {
                for (int i = 0; i < lPoints.Count; i++)
                {
                    // Writes X and then Y for each point, the same order LoadFromFile1 reads them
                    // back in.
                    w.Write(lPoints[i].X);
                    w.Write(lPoints[i].Y);
                }
                w.Close();
            }
        }

        #endregion

        #region FUNCIONES
        //Sumar banderin
        public static void SumarBandera(CPointF PCurrentUtm)
        {
            // Positions are appended as given, duplicates included, and each one gets the next
            // number when drawn.
            lPoints.Add(PCurrentUtm);
        }

        /// <summary>
        /// DrawFlag
        /// </summary>
        public static void DrawFlag(float angulo)
        {
            // For each point, draws the mast, then the base, then the pennant, then the label.
            // Each part is preceded by its own translation to the point and a rotation of -angulo
            // degrees about the z axis.
            for (int i = 0; i < lPoints.Count; i++)
            {
                OpenGLES.gl.Translatef(lPoints.ElementAt<CPointF>(i).X, lPoints.ElementAt<CPointF>(i).Y, 0.0f);
                OpenGLES.gl.Rotatef(-angulo, 0.0f, 0.0f, 1.0f);//aca cambiamos el angulor de UTM al de texto
                OpenGl.DibujarPoligono(pmastil, colorMastil, alfaMastil);

                OpenGLES.gl.Translatef(lPoints.ElementAt<CPointF>(i).X, lPoints.ElementAt<CPointF>(i).Y, 0.0f);
                OpenGLES.gl.Rotatef(-angulo, 0.0f, 0.0f, 1.0f);//aca cambiamos el angulor de UTM al de texto
                OpenGl.DibujarPoligono(pbase, colorBase, alfaBase);

                OpenGLES.gl.Translatef(lPoints.ElementAt<CPointF>(i).X, lPoints.ElementAt<CPointF>(i).Y, 0.0f);
                OpenGLES.gl.Rotatef(-angulo, 0.0f, 0.0f, 1.0f);//aca cambiamos el angulor de UTM al de texto
                OpenGl.DibujarPoligono(pbanderin, colorBanderin, alfaBanderin);

                OpenGLES.gl.Translatef(lPoints.ElementAt<CPointF>(i).X, lPoints.ElementAt<CPointF>(i).Y, 0.0f);
                OpenGLES.gl.Rotatef(-angulo, 0.0f, 0.0f, 1.0f);//aca cambiamos el angulor de UTM al de texto
                // Labels are 1-based, so the first point in lPoints shows "1".
                OpenGl.DibujarTexto((i + 1).ToString(), FontText);
                
            }
        }
        #endregion

    }
}
