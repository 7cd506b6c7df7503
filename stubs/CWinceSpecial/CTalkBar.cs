// Stand-in for the Windows CE device's task bar, cursor and camera window (CWinceSpecial.CTalkBar),
// which this machine does not have. It shows and hides the mouse cursor for real; the task bar and
// the camera window are kept as state only: the camera "opens" the program given, shows, hides,
// moves and closes without any window. Members the program calls only.
namespace CWinceSpecial
{
    public class CTalkBar
    {
        private bool barVisible = true;
        private string camaraProgram;
        private bool camaraVisible;
        private System.Drawing.Rectangle camaraBounds;

        public void ShowCursorEx(bool show)
        {
            if (show)
                System.Windows.Forms.Cursor.Show();
            else
                System.Windows.Forms.Cursor.Hide();
        }

        public void Show() { barVisible = true; }

        public void Hide() { barVisible = false; }

        public void CamaraOpen(string program)
        {
            camaraProgram = program;
            camaraVisible = true;
        }

        public void CamaraClose()
        {
            camaraProgram = null;
            camaraVisible = false;
        }

        public void CamaraShow() { camaraVisible = camaraProgram != null; }

        public void CamaraHide() { camaraVisible = false; }

        public bool IsCamaraVisible() { return camaraVisible; }

        public void CamaraMoveWindow(int x, int y, int width, int height)
        {
            camaraBounds = new System.Drawing.Rectangle(x, y, width, height);
        }
    }
}
