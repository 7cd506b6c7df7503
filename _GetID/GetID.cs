/*
 * The device's licence places: one item for each disk that can keep the licence file, the
 * program's own disk first and the SD card next when it is there. Key is the device's ID, the one
 * a licence is made for. CheckIDValided reads a licence file and leaves it to the program's key
 * check (007 CheckKeyOld) to accept the key it holds or not.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace _GetID
{
    public class ItemLic
    {
        public string Key;
        public string Dsk;
        public string PathFile;
    }

    public static class GetID
    {
        private const string LicenseFile = "Licencia.lic";

        public static List<ItemLic> ListItemLic = new List<ItemLic>();

        static GetID()
        {
            Add(AppDomain.CurrentDomain.BaseDirectory);
            string sd = _BackInfoSect.BackInfoSect.DriveSD;
            if (!string.IsNullOrEmpty(sd) && Directory.Exists(sd))
            {
                Add(sd);
            }
        }

        private static void Add(string disk)
        {
            ItemLic item = new ItemLic();
            item.Key = Environment.MachineName;
            item.Dsk = disk;
            item.PathFile = Path.Combine(disk, LicenseFile);
            ListItemLic.Add(item);
        }

        public static bool CheckIDValided(string pathFile)
        {
            if (string.IsNullOrEmpty(pathFile) || !File.Exists(pathFile))
            {
                return false;
            }
            return new CheckKeyOld_V00.CheckKeyOld().CheckKey(File.ReadAllText(pathFile).Trim());
        }
    }
}
