/*
 * Shows an on-screen keyboard: the constructor builds forty keys from four ten-character rows and
 * sends every press to KeyClick, which edits TextIn. The caller passes the starting text and reads
 * TextIn once the dialog returns through the OK button, whose DialogResult closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CMensajesFP
{
    /// <summary>
    /// Teclado de texto de la pantalla táctil: el texto escrito queda en TextIn al pulsar OK.
    /// </summary>
    public class CCargarText : Form
    {
        public TextBox TextIn;

        private Label labelTitle;

        public CCargarText(string Title, string Text)
        {
            InitializeComponent();

            // Each character becomes one key. The last row holds a space key and "<", which
            // KeyClick treats as backspace, so "<" itself can never be typed.
            string[] Rows = { "1234567890", "QWERTYUIOP", "ASDFGHJKL-", "ZXCVBNM_ <" };
            for (int r = 0; r < Rows.Length; r++)
            {
                for (int c = 0; c < Rows[r].Length; c++)
                {
                    Button btn = new Button();
                    btn.Width = 50;
                    btn.Height = 50;
                    btn.BackColor = Color.White;
                    btn.ForeColor = Color.Navy;
                    btn.Font = new Font("Arial", 16F, FontStyle.Bold);
                    btn.Text = Rows[r].Substring(c, 1);
                    btn.Name = "key" + btn.Text;
                    // Keys are 50 pixels wide on a 53-pixel pitch, placed below TextIn; row 2,
                    // column 4 lands at (215, 206).
                    btn.Location = new Point(3 + 53 * c, 100 + 53 * r);
                    btn.Click += new EventHandler(KeyClick);
                    Controls.Add(btn);
                }
            }

            this.Text = Title;
            labelTitle.Text = Title;
            TextIn.Text = Text;
        }

        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.TextIn = new TextBox();
            Button buttonOK = new Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.ForeColor = Color.White;
            this.labelTitle.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.labelTitle.Location = new Point(3, 3);
            this.labelTitle.Size = new Size(527, 40);
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.labelTitle.Name = "labelTitle";
            // 
            // TextIn
            // 
            this.TextIn.Font = new Font("Arial", 20F, FontStyle.Bold);
            this.TextIn.Location = new Point(3, 50);
            this.TextIn.Size = new Size(421, 40);
            this.TextIn.Name = "TextIn";
            // 
            // buttonOK
            // 
            buttonOK.BackColor = Color.White;
            buttonOK.ForeColor = Color.Navy;
            buttonOK.Font = new Font("Arial", 16F, FontStyle.Bold);
            buttonOK.Location = new Point(427, 46);
            buttonOK.Size = new Size(103, 50);
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Name = "buttonOK";
            // 
            // CCargarText
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Navy;
            this.ClientSize = new Size(533, 312);
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.TextIn);
            this.Controls.Add(buttonOK);
            this.AcceptButton = buttonOK;
            this.Name = "CCargarText";
            this.ResumeLayout(false);
        }

        void KeyClick(object sender, EventArgs e)
        {
            string Key = ((Button)sender).Text;
            if (Key == "<")
            {
                if (TextIn.Text.Length > 0)
                {
                    TextIn.Text = TextIn.Text.Substring(0, TextIn.Text.Length - 1);
                }
                return;
            }
            TextIn.Text = TextIn.Text + Key;
        }
    }
}
