using System;
using System.IO;
using System.Reflection;

namespace _GetStringIdioma
{
    public static class GetStringIdioma
    {
        #region GetString
        public static string GetString (int Idioma, int NumText)
        {
            string ReturnText = string.Empty;
            int Fila = 0;
            string StrDir;
            // Directory holding the running assembly, taken from its CodeBase URI converted to a
            // local path.
            StrDir = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

            string FileTextos = StrDir + @"\Recursos\Textos.dat";

            try
            {
                using (StreamReader m_stream = new StreamReader(FileTextos))
                {
                    string line;
                    while ((line = m_stream.ReadLine()) != null)
                    {
                        // Each line is a tab-separated row, and column 0 is skipped, so language 0
                        // reads column 1.
                        string[] sdata = line.Split(new char[] { '\t' });

                        // Rows count from zero, so NumText 2 picks the third line; a NumText past
                        // the last line returns the empty string.
                        if (Fila == NumText)
                        {
                            //Capturo el Idioma
                            try
                            {
                                // With Idioma 1 this reads sdata[2]; a row without that column
                                // gives "Not Found".
                                ReturnText = sdata[Idioma + 1];
                            }
                            catch (Exception)
                            {
                                ReturnText = "Not Found";
                            }
                            break;
                        }
                        Fila = Fila + 1;
                    }
                    m_stream.Dispose();
                    return ReturnText;
                }
            }
            catch (Exception)
            {
                // A file that cannot be opened or read yields "Error" instead of an exception.
                return "Error";
            }
        }
        #endregion
    }
}
