/*
 * Sends a byte array to the section module over its own port and closes: the dialog shows the
 * text while the frame goes out. The frame is the module's own form,
 * "$PC_ARD,<type>,<data in hex>,<CR>" with the XOR checksum of CFuncionesRS232 and "<LF>", as ControlCorteSections writes its
 * messages. Ok tells whether the frame went out.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace _SyncArrayToModule
{
    public class SyncArrayToModule : Form
    {
        public bool Ok;

        private string portName;
        private int portSpeed;
        private string msnType;
        private byte[] data;

        public SyncArrayToModule(string portName, int portSpeed, int idioma, string msnType, string text, byte[] data)
        {
            this.portName = portName;
            this.portSpeed = portSpeed;
            this.msnType = msnType;
            this.data = data;
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label.Text = text;
            this.Controls.Add(label);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(300, 80);
            this.Shown += new EventHandler(this.SyncArrayToModule_Shown);
        }

        internal static string Frame(string msnType, byte[] data)
        {
            StringBuilder hex = new StringBuilder();
            foreach (byte b in data)
            {
                hex.Append(b.ToString("X2"));
            }
            string msn = "$PC_ARD," + msnType + "," + hex.ToString() + ",<CR>";
            return msn + _FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(msn) + "<LF>";
        }

        private void SyncArrayToModule_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            try
            {
                using (System.IO.Ports.SerialPort port = new System.IO.Ports.SerialPort())
                {
                    port.PortName = this.portName;
                    port.BaudRate = this.portSpeed;
                    port.Open();
                    port.Write(Frame(this.msnType, this.data));
                    port.Close();
                    this.Ok = true;
                }
            }
            catch
            {
                this.Ok = false;
            }
            this.Close();
        }
    }
}
