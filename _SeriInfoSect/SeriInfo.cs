/*
 * Holds a set of float counters and settings, including applied amount, hectares, time and top
 * speed, in one nested struct. It stores that struct as raw marshaled bytes in a file under a
 * works folder and reads it back. The works folder is created whenever PathWorks is set. Save and
 * GetFromFile move the whole TMainInfo, while GetArrayRenlarelModule gives only its
 * TRenlarelModule part as bytes. The reset and copy methods clear or move fields between the
 * TLoteMap and TRenlarelModule parts before a save.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Runtime.CompilerServices;
using TypesPoint;

namespace _SeriInfoSect
{
    public class SeriInfo
    {
        public struct TVarios
        {
            public CPointF CorrectionAcum;
            public CPointF PointSpeedEdgeDelta;
        }

        /// <summary>
        /// Three floats, which marshal to 12 bytes in field order.
        /// </summary>
        public struct TRenlarelModule
        {
            public float Apply;
            public float Hectareas;
            public float Tiempo;
        }

        /// <summary>
        /// Five floats. ResetInfoMap zeroes every field except DosisManual.
        /// </summary>
        public struct TLoteMap
        {
            public float Fertilizante;
            public float Hectareas;
            public float SpeedMaxima;
            public float Tiempo;
            public float DosisManual;
        }

        /// <summary>
        /// Save and GetFromFile marshal this whole struct, so its field order and field types fix
        /// the file's byte layout. Reordering or changing the fields changes how files already
        /// saved decode.
        /// </summary>
        public struct TMainInfo
        {
            public TRenlarelModule RenlarelModule;
            public TVarios Varios;
            public TLoteMap LoteMap;
        }

        /// <summary>
        /// The field starts from a StringTable.cv value, but the constructor replaces it through
        /// PathWorks.
        /// </summary>
        private String pathWorks = StringTable.cv(1953587872);
        public TMainInfo MainInfoRenlarel = new TMainInfo();

        public SeriInfo(String pathWorks)
        {
            PathWorks = pathWorks;
        }

        public String PathWorks
        {
            get
            {
                return pathWorks;
            }
            // The setter creates the folder when it is missing, so Save can open its file there.
            set
            {
                pathWorks = value;
                if ((!Directory.Exists(pathWorks)))
                {
                    Directory.CreateDirectory(pathWorks);
                }
            }
        }

        /// <summary>
        /// Marshals RenlarelModule into unmanaged memory and copies it out as 12 bytes, holding
        /// Apply, Hectareas and Tiempo in that order in the machine's byte order. The memory is
        /// freed even if marshaling throws.
        /// </summary>
        public byte[] GetArrayRenlarelModule()
        {
            byte[] buffer = new byte[System.Runtime.InteropServices.Marshal.SizeOf(MainInfoRenlarel.RenlarelModule)];
            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(MainInfoRenlarel.RenlarelModule));
            try
            {
                System.Runtime.InteropServices.Marshal.StructureToPtr(MainInfoRenlarel.RenlarelModule, ptr, false);
                System.Runtime.InteropServices.Marshal.Copy(ptr, buffer, 0, System.Runtime.InteropServices.Marshal.SizeOf(MainInfoRenlarel.RenlarelModule));
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
            }

            return buffer;
        }

        /// <summary>
        /// Writes the marshaled TMainInfo to a path built from pathWorks, a StringTable.cv piece,
        /// nameFile and a second StringTable.cv piece. FileMode.Create replaces any existing file.
        /// </summary>
        public void Save(String nameFile)
        {
            byte[] buffer = new byte[System.Runtime.InteropServices.Marshal.SizeOf(MainInfoRenlarel)];
            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(MainInfoRenlarel));
            try
            {
                System.Runtime.InteropServices.Marshal.StructureToPtr(MainInfoRenlarel, ptr, false);
                System.Runtime.InteropServices.Marshal.Copy(ptr, buffer, 0, System.Runtime.InteropServices.Marshal.SizeOf(MainInfoRenlarel));
                using (FileStream stream = new FileStream(pathWorks + StringTable.cv(1953587897).ToString() + nameFile + StringTable.cv(1953587841).ToString(), FileMode.Create, FileAccess.Write))
                {
                    stream.Seek(0L, SeekOrigin.Begin);
                    stream.Write(buffer, 0, buffer.Length);
                }
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// Reads the same path back into MainInfoRenlarel, and with no file there MainInfoRenlarel
        /// is left as it was. Bytes that a short file doesn't supply stay zero in the buffer, so
        /// the matching fields decode as 0.
        /// </summary>
        public void GetFromFile(String nameFile)
        {
            if (File.Exists(pathWorks + StringTable.cv(1953587897).ToString() + nameFile + StringTable.cv(1953587841).ToString()))
            {
                byte[] buffer = new byte[System.Runtime.InteropServices.Marshal.SizeOf(MainInfoRenlarel)];
                IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(buffer.Length);
                try
                {
                    using (FileStream stream = new FileStream(pathWorks + StringTable.cv(1953587897).ToString() + nameFile + StringTable.cv(1953587841).ToString(), FileMode.Open, FileAccess.Read))
                    {
                        stream.Seek(0L, SeekOrigin.Begin);
                        stream.Read(buffer, 0, buffer.Length);
                    }
                    System.Runtime.InteropServices.Marshal.Copy(buffer, 0, ptr, buffer.Length);
                    MainInfoRenlarel = (TMainInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(ptr, typeof(TMainInfo));
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
                }
            }
        }

        public void ResetInfoMap()
        {
            MainInfoRenlarel.LoteMap.Fertilizante = 0;
            MainInfoRenlarel.LoteMap.Hectareas = 0;
            MainInfoRenlarel.LoteMap.Tiempo = 0;
            MainInfoRenlarel.LoteMap.SpeedMaxima = 0;
        }

        public void ResetInfoRenlarel()
        {
            MainInfoRenlarel.RenlarelModule.Apply = 0;
            MainInfoRenlarel.RenlarelModule.Hectareas = 0;
            MainInfoRenlarel.RenlarelModule.Tiempo = 0;
        }

        /// <summary>
        /// Apply takes the value of Fertilizante, and the LoteMap fields themselves are left
        /// unchanged.
        /// </summary>
        public void CopyLoteMapToInfoRenlarel()
        {
            MainInfoRenlarel.RenlarelModule.Apply = MainInfoRenlarel.LoteMap.Fertilizante;
            MainInfoRenlarel.RenlarelModule.Hectareas = MainInfoRenlarel.LoteMap.Hectareas;
            MainInfoRenlarel.RenlarelModule.Tiempo = MainInfoRenlarel.LoteMap.Tiempo;
        }

        public String GetNameRange()
        {
            return String.Empty;
        }

        public void SetNameRange(String S)
        {
        }
    }
}
