/*
 * Holds three float totals (area, fertilizer, average dose) in the static Info and copies them to
 * and from a binary .pos file in the files folder under ShpApp's path. SaveToFile marshals Info
 * into an unmanaged block, copies those bytes out and writes them over a newly created file.
 * GetFromFile reverses the steps and replaces Info, and does nothing when the file is absent.
 * Reset zeroes the fields in place.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using _ShpApp;

namespace _ShpApp
{
    public static partial class ShpApp
    {
        public static class InfoMapSave
        {
            /// <summary>
            /// Three floats in declared order make a 12-byte file image, so reordering or adding
            /// fields changes the format of files already written.
            /// </summary>
            public struct TInfo
            {
                public float AreaTotal;
                public float FertilizanteTotal;
                public float DosisPromedio;
            };

            public static TInfo Info = new TInfo();
            public static void SaveToFile(string nameFile)
            {
                byte[] buffer = new byte[Marshal.SizeOf(Info)];
                IntPtr temppoin = Marshal.AllocHGlobal(Marshal.SizeOf(Info));
                try
                {
                    // fDeleteOld is false because the block was just allocated and holds no
                    // earlier structure to release.
                    Marshal.StructureToPtr(Info, temppoin, false);
                    Marshal.Copy(temppoin, buffer, 0, Marshal.SizeOf(Info));

                    using (FileStream FilCon = new FileStream(path + @"files/" + nameFile + @".pos", FileMode.Create, FileAccess.Write)) //creates a file for writing only
                    {
                        FilCon.Seek(0, SeekOrigin.Begin);
                        FilCon.Write(buffer, 0, buffer.Length);
                    }
                }
                finally
                {
                    // Freeing in finally keeps a failed write from leaking the unmanaged block.
                    Marshal.FreeHGlobal(temppoin);
                }
            }


            public static void GetFromFile(string nameFile)
            {

                if (File.Exists(path + @"files/" + nameFile + @".pos"))
                {

                    byte[] buffer = new byte[Marshal.SizeOf(Info)];
                    IntPtr temppoin = Marshal.AllocHGlobal(buffer.Length);
                    try
                    {
                        using (FileStream FilCon = new FileStream(path + @"files/" + nameFile + @".pos", FileMode.Open, FileAccess.Read))
                        {
                            FilCon.Seek(0, SeekOrigin.Begin);
                            // A file shorter than 12 bytes leaves the rest of buffer at zero, so
                            // the missing trailing fields read back as 0.
                            FilCon.Read(buffer, 0, buffer.Length);
                        }

                        Marshal.Copy(buffer, 0, temppoin, buffer.Length);
                        Info = (TInfo)Marshal.PtrToStructure(temppoin, typeof(TInfo));
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(temppoin);
                    }
                }
            }

            public static void Reset()
            {
                Info.AreaTotal = 0;
                Info.FertilizanteTotal = 0;
                Info.DosisPromedio = 0;
            }
        }
    }
}
