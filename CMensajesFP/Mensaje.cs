using System;
using System.Windows.Forms;
using _GetStringIdioma;

namespace CMensajesFP
{
    /// <summary>
    /// Cuadros de mensaje de la pantalla táctil: aviso con OK y pregunta Sí/No.
    /// Los textos por número se leen de la tabla de idiomas (Recursos\Textos.dat).
    /// </summary>
    public class Mensaje
    {
        public void MostrarOK(int Idioma, int Title, int Text)
        {
            MostrarOK(GetStringIdioma.GetString(Idioma, Title), GetStringIdioma.GetString(Idioma, Text));
        }

        public void MostrarOK(string Title, string Text)
        {
            using (CMensajeOK Msg = new CMensajeOK(Title, Text))
            {
                Msg.ShowDialog();
            }
        }

        public bool MostrarSiNo(int Idioma, int Title, int Text)
        {
            return MostrarSiNo(GetStringIdioma.GetString(Idioma, Title), GetStringIdioma.GetString(Idioma, Text));
        }

        public bool MostrarSiNo(string Title, string Text)
        {
            using (CMensajeOK Msg = new CMensajeOK(Title, Text, true))
            {
                return Msg.ShowDialog() == DialogResult.Yes;
            }
        }
    }
}
