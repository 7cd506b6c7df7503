/*
 * Reads single registry strings and copies the string values of keys under HKEY_USERS to and from
 * tab-separated text files, one "name<TAB>value" line per value. The export methods write the
 * format that the import methods read back, either for one key and file or for parallel arrays,
 * where entry j of the key array goes with entry j of the extension array. Export skips values
 * that are not strings, and import writes every value as a string. Import only adds or overwrites
 * values, so values missing from a file stay in the key.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace _RegistryHelper
{
    public static class RegistryHelper
    {
        /// <summary>
        /// Opens KeyReg read-only under the given root and scans its value names for an exact match
        /// with Value. The match is ordinal and case-sensitive, so a name that differs only in case
        /// is not found. Returns an empty string when the subkey is missing, when the name is
        /// absent, or when the value is not a string, since a DWORD, for example, fails the
        /// as-cast.
        /// </summary>
        public static string GetInfoOfKey(RegistryKey registry, string KeyReg, string Value)
        {
            string ValueReg = string.Empty;
            RegistryKey Reg = registry;
            Reg = Reg.OpenSubKey(KeyReg);
            if (Reg == null)
                return ValueReg;
            string[] ReadValues = Reg.GetValueNames();

            for (int i = 0; i < ReadValues.Length; i++)
            {
                if (ReadValues[i] == Value)
                {
                    ValueReg = Reg.GetValue(ReadValues[i]) as string ?? string.Empty;
                    break;
                }
            }
            // Close is reached only when the subkey opened, because the early return above has
            // nothing to close.
            Reg.Close();
            return ValueReg;
        }

        /// <summary>
        /// Exports every string value of KeyReg under HKEY_USERS to FileNameFull, replacing any
        /// file already there, and creates the file's folder first if it doesn't exist.
        /// </summary>
        public static void SaveRegistryToFile(string FileNameFull, string KeyReg)
        {
            int i = 0;

            RegistryKey Reg = Registry.Users;
            Reg = Reg.OpenSubKey(KeyReg);

            string[] ReadValues = Reg.GetValueNames();

            string Dtmp = Path.GetDirectoryName(FileNameFull);
            if (!Directory.Exists(Dtmp))
            {
                Directory.CreateDirectory(Dtmp);
            }

            // This using has no braces, so the for loop is its whole body, and the writer is
            // flushed and closed before the key is.
            using (var fileWrite = new StreamWriter(FileNameFull))

                for (i = 0; i < ReadValues.Length; i++)
                {
                    // Multi-string, binary and numeric values don't cast to string, so they give
                    // null and are left out.
                    string ValueReg1 = Reg.GetValue(ReadValues[i]) as string;
                    if (ValueReg1 == null)
                        continue;

                    fileWrite.WriteLine(ReadValues[i] + "\t" + ValueReg1);
                }

            Reg.Close();
        }

        /// <summary>
        /// Opens KeyReg for writing, creating it if absent, and writes each line as a string value.
        /// For example, "Speed\t12\tx" sets Speed to "12" and ignores the third field, and a line
        /// with no tab is skipped.
        /// </summary>
        public static void SaveFileToRegistry(string FileNameFull, string KeyReg)
        {
            RegistryKey Reg = Registry.Users;
            Reg = Reg.CreateSubKey(KeyReg);

            string[] ReadValues = Reg.GetValueNames();
            string[] Lines;

            using (var fileRead = new StreamReader(FileNameFull))
            {
                string line;
                while ((line = fileRead.ReadLine()) != null)
                {
                    string ffr = line;
                    Lines = ffr.Split(new char[] { '\t' });
                    if (Lines.Length < 2)
                        continue;

                    Reg.SetValue(Lines[0], Lines[1]);
                }
            }
            Reg.Close();
        }

        /// <summary>
        /// For each j, imports the file FileName + ExtensionFile[j] into KeyRegistry[j].
        /// ExtensionFile needs at least as many entries as KeyRegistry, and a pair whose file
        /// doesn't exist is passed over without touching its key.
        /// </summary>
        public static void SaveFileToRegistry(string[] KeyRegistry, string[] ExtensionFile, string FileName)
        {
            for (int j = 0; j < KeyRegistry.Length; j++)
            {
                if (File.Exists(FileName + ExtensionFile[j]))
                {
                    RegistryKey Reg = Registry.Users;
                    Reg = Reg.CreateSubKey(KeyRegistry[j]);

                    string[] ReadValues = Reg.GetValueNames();
                    string[] Lines;

                    using (var fileRead = new StreamReader(FileName + ExtensionFile[j]))
                    {
                        string line;
                        while ((line = fileRead.ReadLine()) != null)
                        {
                            string ffr = line;
                            Lines = ffr.Split(new char[] { '\t' });
                            if (Lines.Length < 2)
                                continue;

                            Reg.SetValue(Lines[0], Lines[1]);
                        }
                    }
                    Reg.Close();
                }
            }
        }

        /// <summary>
        /// Exports each KeyRegistry[j] to PathFullName\FileName + ExtensionFile[j] and overwrites
        /// that file. For example, with FileName "M" and extension ".a", the file is M.a in that
        /// folder.
        /// </summary>
        public static void SaveRegistryToFile(string[] KeyRegistry, string[] ExtensionFile, string PathFullName, string FileName)
        {
            int i = 0;

            if (Directory.Exists(PathFullName) == false)
                Directory.CreateDirectory(PathFullName);

            for (int j = 0; j < KeyRegistry.Length; j++)
            {
                RegistryKey Reg = Registry.Users;
                Reg = Reg.OpenSubKey(KeyRegistry[j]);

                string[] ReadValues = Reg.GetValueNames();

                using (var fileWrite = new StreamWriter(PathFullName + @"\" + FileName + ExtensionFile[j], false))

                    for (i = 0; i < ReadValues.Length; i++)
                    {
                        string ValueReg1 = Reg.GetValue(ReadValues[i]) as string;
                        if (ValueReg1 == null)
                            continue;

                        fileWrite.WriteLine(ReadValues[i] + "\t" + ValueReg1);
                    }
                Reg.Close();
            }
        }
    }
}
