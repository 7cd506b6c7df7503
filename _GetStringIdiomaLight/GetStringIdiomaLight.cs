using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace _GetStringIdiomaLight
{
    /// <summary>
    /// Forma en memoria de GetStringIdioma: UpdateList lee una vez la columna del idioma de
    /// Recursos\Textos.dat (línea = número de texto) y GetString la entrega sin leer el archivo.
    /// </summary>
    public static class GetStringIdiomaLight
    {
        private static List<string> Textos = new List<string>();

        public static void UpdateList(int Idioma)
        {
            List<string> Lista = new List<string>();
            string StrDir = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

            try
            {
                foreach (string line in File.ReadAllLines(StrDir + @"\Recursos\Textos.dat"))
                {
                    string[] sdata = line.Split(new char[] { '\t' });
                    Lista.Add(Idioma + 1 < sdata.Length ? sdata[Idioma + 1] : "Not Found");
                }
            }
            catch (Exception)
            {
            }
            Textos = Lista;
        }

        public static string GetString(int NumText)
        {
            if (NumText < 0 || NumText >= Textos.Count)
            {
                return string.Empty;
            }
            return Textos[NumText];
        }
    }
}
