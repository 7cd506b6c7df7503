/*
 * Loads a licence: shows the device's ID and the disk the licence goes to, takes the licence code
 * the operator types and, when the program's key check (007 CheckKeyOld) accepts it, keeps it in
 * the licence file of that disk. A code the check refuses is not kept and the licence notice is
 * shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _LicenseLoadSpecial
{
    public class LicenseLoadSpecial : Form
    {
        private int idioma;
        private string pathFile;
        private TextBox textCode;

        public LicenseLoadSpecial(int idioma, string pathFile, string key, int mode, string dsk)
        {
            this.idioma = idioma;
            this.pathFile = pathFile;

            Label labelId = new Label();
            labelId.Location = new Point(10, 10);
            labelId.Size = new Size(380, 24);
            labelId.Text = "ID: " + key;
            Label labelDsk = new Label();
            labelDsk.Location = new Point(10, 40);
            labelDsk.Size = new Size(380, 24);
            labelDsk.Text = dsk;
            this.textCode = new TextBox();
            this.textCode.Location = new Point(10, 70);
            this.textCode.Size = new Size(380, 24);
            Button buttonOK = new Button();
            buttonOK.Location = new Point(60, 110);
            buttonOK.Size = new Size(120, 40);
            buttonOK.Text = "OK";
            buttonOK.Click += new EventHandler(this.ButtonOK_Click);
            Button buttonCancel = new Button();
            buttonCancel.Location = new Point(220, 110);
            buttonCancel.Size = new Size(120, 40);
            buttonCancel.Text = "X";
            buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            this.Controls.Add(labelId);
            this.Controls.Add(labelDsk);
            this.Controls.Add(this.textCode);
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(400, 160);
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            string code = this.textCode.Text.Trim();
            if (new CheckKeyOld_V00.CheckKeyOld().CheckKey(code))
            {
                System.IO.File.WriteAllText(this.pathFile, code);
                this.Close();
                return;
            }
            new CMensajesFP.Mensaje().MostrarOK(this.idioma, 389, 14);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
