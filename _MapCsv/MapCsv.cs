/*
 * Keeps one shared current CSV file in a working folder: setting PathWorks creates the folder,
 * CreateNewWork or OpenFile selects the file, and AddLine appends lines to it.
 */
using System.IO;

namespace _MapCsv
{
    public static class MapCsv
    {
        static string file;
        /// <summary>
        /// This stays empty until CreateNewWork or OpenFile runs, so AddLine returns false before
        /// then.
        /// </summary>
        static string path = "";
        static string pathworks = "";
        public static string PathWorks
        {
            set { 
                pathworks = value;
                if (!Directory.Exists(pathworks))
                    Directory.CreateDirectory(pathworks);
            }
            get { return pathworks; }
        }

        /// <summary>
        /// Create new worktable
        /// </summary>
        public static void CreateNewWork(string file)
        {
            MapCsv.file = file;
            path = pathworks + @"\" + MapCsv.file + ".csv";
            // Passing false overwrites, so an existing file is truncated to empty.
            StreamWriter sw = new StreamWriter(path, false);
            sw.Close();
        }
        /// <summary>
        /// Open worktable
        /// </summary>
        public static void OpenFile(string file)
        {
            MapCsv.file = file;
            path = pathworks + @"\" + MapCsv.file + ".csv";
        }
        /// <summary>
        /// Add line
        /// </summary>
        public static bool AddLine(string Line)
        {
            try
            {
                // The file is reopened on each call, so no handle is held between lines, and any
                // error returns false.
                using (StreamWriter sw = new StreamWriter(path, true))
                {
                    sw.WriteLine(Line);
                    return true;
                }
            }
            catch { return false; }
        }
  
    }
}
