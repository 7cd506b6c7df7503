using System;
using System.IO;
using TypesPoint;

namespace _MapJob
{
    public class CMainFileHeader
    {
        public int iFileCode;
        public int TypeGuie;
        public int OffsetSimulator;
        public int iNoUsado2;
        public int iNoUsado3;
        public int TypeFile;
        public int ColDosis;
        public int iFileLength;
        public int iVerssion;
        public int iShapeType;
        public double BoundingBoxXmin;
        public double BoundingBoxYmin;
        public double BoundingBoxXmax;
        public double BoundingBoxYmax;
        public double BoundingBoxZMin;
        public double BoundingBoxZMax;
        public double BoundingBoxMMin;
        public double BoundingBoxMMax;
        public CPointD PointCentral = new CPointD();

        // Lee el Main File Header
        public int GetMainFileHeader(string Archivo)
        {
            Stream str = null;
            var buf = new byte[100];
            try
            {
                str = File.OpenRead(Archivo);
                str.Read(buf, 0, 100);
                // Obtiene el código del archivo
                iFileCode = ByteConverter.ReadInt32(buf, 0, true);
                // Obtiene el Tipo de archivo que si usa esta variable
                TypeFile = ByteConverter.ReadInt32(buf, 4, true);
                // Obtiene la columna de dosis de la tabla (bytes sin uso del formato)
                ColDosis = ByteConverter.ReadInt32(buf, 8, true);
                // Obtiene la longitud del archivo
                iFileLength = ByteConverter.ReadInt32(buf, 24, true);
                // Obtiene el número de versión
                iVerssion = ByteConverter.ReadInt32(buf, 28, false);
                // Obtiene el tipo de forma
                iShapeType = ByteConverter.ReadInt32(buf, 32, false);
                // Obtiene el rectángulo delimitador
                BoundingBoxXmin = ByteConverter.ReadDouble(buf, 36, false);
                BoundingBoxYmin = ByteConverter.ReadDouble(buf, 44, false);
                BoundingBoxXmax = ByteConverter.ReadDouble(buf, 52, false);
                BoundingBoxYmax = ByteConverter.ReadDouble(buf, 60, false);

                PointCentral.X = (double) ((BoundingBoxXmin + BoundingBoxXmax) / 2);
                PointCentral.Y = (double) ((BoundingBoxYmin + BoundingBoxYmax) / 2);
                str.Dispose();
                return TypeFile;
            }
            catch
            {
                if (str != null) str.Dispose();
                return -1;
            }
        }

        // Graba la columna de dosis en el Main File Header
        public void SaveMainFileHeader(string Archivo)
        {
            using (var bw = new BinaryWriter(File.OpenWrite(Archivo)))
            {
                bw.Seek(8, SeekOrigin.Begin);
                bw.Write(ByteConverter.ReadInt32(BitConverter.GetBytes(ColDosis), 0, true));
            }
        }
    }
}
