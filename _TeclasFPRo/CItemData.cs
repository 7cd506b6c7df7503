/*
 * Holds one entry as three strings: a title, a value and a unit. The control keeps these in a list
 * and copies them into its displayed texts. Marked serializable for .NET serialization.
 */
using System;

namespace _TeclasFPRo
{
    [Serializable()]
    public class CItemData
    {
        private string titulo;               
        private string dato;
        private string unidad;
                
        public CItemData(string Titulo, string Dato, string Unidad)
        {
            this.Titulo=Titulo;
            this.Dato=Dato;
            this.Unidad=Unidad;
        }

        public string Titulo
        {
            get { return titulo; }
            set { titulo = value; }
        }
        
        public string Dato
        {
            get { return dato; }
            set { dato = value; }
        }
        
        public string Unidad
        {
            get { return unidad;}
            set { unidad = value; }
        }
    }
}
