/*
 * Shows a modal message form whose buttons close it through their DialogResult. The public
 * constructor gives a single OK button; the internal one with SiNo set relabels OK as "Si", makes
 * it return Yes and reveals No.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CMensajesFP
{
    /// <summary>
    /// Ventana de mensaje: título, texto y tecla OK (o teclas Sí y No).
    /// </summary>
    public class CMensajeOK : Form
    {
        private Label labelTitle;
        private Label labelText;
        private Button buttonOK;
        private Button buttonNo;

        public CMensajeOK(string Title, string Text) : this(Title, Text, false)
        {
        }

        internal CMensajeOK(string Title, string Text, bool SiNo)
        {
            InitializeComponent();

            this.Text = Title;
            this.labelTitle.Text = Title;
            this.labelText.Text = Text;

            if (SiNo)
            {
                this.buttonOK.Text = "Si";
                this.buttonOK.DialogResult = DialogResult.Yes;
                // Moves the first button left so that it and No, at (220, 160), sit side by side.
                this.buttonOK.Location = new Point(60, 160);
                this.buttonNo.Visible = true;
            }
        }

        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.labelText = new Label();
            this.buttonOK = new Button();
            this.buttonNo = new Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = Color.White;
            this.labelTitle.ForeColor = Color.Navy;
            this.labelTitle.Font = new Font("Arial", 14F, FontStyle.Bold);
            this.labelTitle.Location = new Point(3, 3);
            this.labelTitle.Size = new Size(394, 30);
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.labelTitle.Name = "labelTitle";
            // 
            // labelText
            // 
            this.labelText.ForeColor = Color.White;
            this.labelText.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.labelText.Location = new Point(10, 40);
            this.labelText.Size = new Size(380, 110);
            this.labelText.TextAlign = ContentAlignment.MiddleCenter;
            this.labelText.Name = "labelText";
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = Color.White;
            this.buttonOK.ForeColor = Color.Navy;
            this.buttonOK.Font = new Font("Arial", 16F, FontStyle.Bold);
            this.buttonOK.Location = new Point(140, 160);
            this.buttonOK.Size = new Size(120, 60);
            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            // 
            // buttonNo
            // 
            this.buttonNo.BackColor = Color.White;
            this.buttonNo.ForeColor = Color.Navy;
            this.buttonNo.Font = new Font("Arial", 16F, FontStyle.Bold);
            this.buttonNo.Location = new Point(220, 160);
            this.buttonNo.Size = new Size(120, 60);
            this.buttonNo.Text = "No";
            this.buttonNo.DialogResult = DialogResult.No;
            this.buttonNo.Visible = false;
            this.buttonNo.Name = "buttonNo";
            // 
            // CMensajeOK
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Navy;
            this.ClientSize = new Size(400, 230);
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonNo);
            this.AcceptButton = this.buttonOK;
            this.Name = "CMensajeOK";
            this.ResumeLayout(false);
        }
    }
}
