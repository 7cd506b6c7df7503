/*
 * Holds the application's drawing and dose settings in static fields and stores them as string
 * values under one subkey of Registry.Users. GetInfoFromRegistry loads every setting and checks
 * three numeric ones against lower bounds. If that load fails, it restores factory values with
 * ValoresFabrica, writes them back through SaveToRegistry and notifies the user.
 * GetInfoFromRegistryNoMsn reloads only the two dose settings and recovers the same way, without
 * the notice.
 */
using System;
using CMensajesFP;
using Microsoft.Win32;

namespace _BackInfoShpApp
{
    public static class BackInfoShpApp
    {
        public static bool ModeMapWithOpenGl = false;
        public static int ColumnaDosis = 1;
        public static float DosisNoColor = 0;
        /// <summary>
        /// This initial value differs from both the 500 fallback in the loader and the factory
        /// value of 100.
        /// </summary>
        public static float MaxDistanceToDrawWork = 250;
        public static float MaxDistanceToDrawStop = 5000;
        public static int ThresholdPolygonsChangeMethod = 240;
        public static bool SectionOffWithFlowEnable = false;
        public static string FileNameWork = string.Empty;
        public static float ZoomGrf = 1;
       

        public static void GetInfoFromRegistry()
        {
            try
            {
                RegistryKey rkFK;                
                rkFK = Registry.Users;                
                // OpenSubKey returns null when the subkey is absent, so the GetValue call below
                // then throws and the outer catch resets everything to factory values.
                rkFK = rkFK.OpenSubKey("Software\\quataTro\\BackInfoShpApp");
                // A missing value casts to a null string, which Convert turns into 0 rather than
                // throwing; a non-numeric string throws instead and sends control to the outer
                // catch.
                DosisNoColor = Convert.ToSingle((string)(rkFK.GetValue("DosisNoColor")));
                ColumnaDosis = Convert.ToInt32((string)rkFK.GetValue("ColumnaDosis"));
                try
                {
                    MaxDistanceToDrawWork = Convert.ToSingle((string)rkFK.GetValue("MaxDistanceToDrawWork"));
                    // Values under 100, including the 0 produced by a missing entry, fall back to
                    // 500; for example, a stored "50" becomes 500 while "100" is kept.
                    if (MaxDistanceToDrawWork < 100)
                        MaxDistanceToDrawWork = 500;
                }
                catch
                {
                    MaxDistanceToDrawWork = 500;
                }

                try
                {
                    MaxDistanceToDrawStop = Convert.ToSingle((string)rkFK.GetValue("MaxDistanceToDrawStop"));
                    // Same rule with a floor of 2000: a stored "1500" or a missing entry becomes
                    // 5000.
                    if (MaxDistanceToDrawStop < 2000)
                        MaxDistanceToDrawStop = 5000;
                }
                catch
                {
                    MaxDistanceToDrawStop = 5000;
                }
                try
                {
                    ThresholdPolygonsChangeMethod = Convert.ToInt32((string)rkFK.GetValue("ThresholdPolygonsChangeMethod"));
                    // Same rule with a floor of 100: a stored "80" becomes 240.
                    if (ThresholdPolygonsChangeMethod < 100)
                        ThresholdPolygonsChangeMethod = 240;
                }
                catch
                {
                    ThresholdPolygonsChangeMethod = 240;
                }

                try
                {
                    // A missing entry converts to false; only text that is not a boolean reaches
                    // the catch, which picks true.
                    SectionOffWithFlowEnable = Convert.ToBoolean((string)rkFK.GetValue("SectionOffWithFlowEnable"));
                }
                catch
                {
                    SectionOffWithFlowEnable = true;
                }

                try
                {
                    FileNameWork = (string)rkFK.GetValue("FileNameWork");
                }
                catch
                {
                    FileNameWork = "";
                } 
                
                try
                {
                    // This value is read as an object without a string cast; a missing entry
                    // converts to 0, not to the catch's 1.
                    ZoomGrf = Convert.ToSingle((rkFK.GetValue("ZoomGrf")));
                }
                catch
                {
                    ZoomGrf = 1;
                }

                try
                {
                    ModeMapWithOpenGl = Convert.ToBoolean((rkFK.GetValue("ModeMapWithOpenGl")));
                }
                catch
                {
                    ModeMapWithOpenGl = false;
                }




                rkFK.Close();


            }
            catch
            {
                        
                // Only failures outside the inner try blocks reach this point, and the whole set
                // is then reset. The message appears after the defaults are saved, so a failed
                // save shows its own dialog first.
                CMensajeOK Mensage = new CMensajeOK("Parametros Iniciales", "Los parametros iniciales seran parametrizados según valores de fábrica");
                ValoresFabrica();
                SaveToRegistry();
                Mensage.ShowDialog();
                Mensage.Dispose();

                
            }
        }

        public static void GetInfoFromRegistryNoMsn()
        {
            try
            {
                RegistryKey rkFK;
                rkFK = Registry.Users;
                // Only the two dose settings are read here; every other field keeps whatever it
                // already held.
                rkFK = rkFK.OpenSubKey("Software\\quataTro\\BackInfoShpApp");
                DosisNoColor = Convert.ToSingle((string)(rkFK.GetValue("DosisNoColor")));
                ColumnaDosis = Convert.ToInt32((string)rkFK.GetValue("ColumnaDosis"));
                rkFK.Close();
            }
            catch
            {
                // On failure every field, not just the two read, is reset and written back, with
                // no notice unless the save itself fails.
                ValoresFabrica();
                SaveToRegistry();
            }
        }

        public static void SaveToRegistry()
        {
            try
            {
                RegistryKey rkFK;
                rkFK = Registry.Users;             
                // CreateSubKey opens the key or creates it, so a first save builds the location
                // that both loaders read.
                rkFK = rkFK.CreateSubKey("Software\\quataTro\\BackInfoShpApp");
                // Values are written as strings formatted with the current culture, which matches
                // the culture-dependent parsing in the loaders.
                rkFK.SetValue("DosisNoColor", Convert.ToString(DosisNoColor));
                rkFK.SetValue("ColumnaDosis", Convert.ToString(ColumnaDosis));
                rkFK.SetValue("MaxDistanceToDrawWork", Convert.ToString(MaxDistanceToDrawWork));
                rkFK.SetValue("MaxDistanceToDrawStop", Convert.ToString(MaxDistanceToDrawStop));
                rkFK.SetValue("ThresholdPolygonsChangeMethod", Convert.ToString(ThresholdPolygonsChangeMethod));
                rkFK.SetValue("SectionOffWithFlowEnable", Convert.ToString(SectionOffWithFlowEnable));
                rkFK.SetValue("FileNameWork", Convert.ToString(FileNameWork));
                rkFK.SetValue("ZoomGrf", Convert.ToString(ZoomGrf));
                rkFK.SetValue("ModeMapWithOpenGl", Convert.ToString(ModeMapWithOpenGl));
                 
                rkFK.Close();
            }
            catch
            {
                CMensajeOK Mensage = new CMensajeOK("Parametros Iniciales", "Los parametros iniciales no pudieron ser creados, verifique los permisos del sistema operativo");
                Mensage.ShowDialog();
                Mensage.Dispose();
            }
        }

        /// <summary>
        /// The factory MaxDistanceToDrawWork of 100 sits exactly at the loader's floor and survives
        /// a reload, while the stop distance of 20000 replaces the field's initial 5000.
        /// </summary>
        public static void ValoresFabrica()
        {
            ColumnaDosis = 1;
            DosisNoColor = 0;
            MaxDistanceToDrawWork = 100;
            MaxDistanceToDrawStop = 20000;
            ThresholdPolygonsChangeMethod = 240;
            SectionOffWithFlowEnable = true;
            FileNameWork = "";
            ZoomGrf = 1;
            ModeMapWithOpenGl = false;
        }






    }



}
