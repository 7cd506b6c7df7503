/*
 * Shows a numeric keypad of sixteen keys, four per row, all sent to KeyClick, which rebuilds the
 * text of labelValue on each press. The Replace flag is set in the constructor and cleared on the
 * first key, so that key discards the value shown at start. OK and X close the form from KeyClick,
 * after which the caller reads Resu and ResuValue.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace CMensajesFP
{
    /// <summary>
    /// Teclado numérico de la pantalla táctil. Muestra el valor actual; la primera tecla lo
    /// reemplaza. OK deja Resu en true y el texto escrito en ResuValue; X deja Resu en false.
    /// </summary>
    public class CEnterValue : Form
    {
        public bool Resu;
        public string ResuValue;

        private Label labelTitle;
        private Label labelValue;
        private bool Replace;

        public CEnterValue(string Title, string Value)
        {
            InitializeComponent();

            // The decimal key uses the current culture's separator, for example "," under Spanish
            // settings, so the typed text matches that culture's number format.
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string[] Keys = { "7", "8", "9", "<", "4", "5", "6", "C", "1", "2", "3", "-", "0", sep, "OK", "X" };
            for (int i = 0; i < Keys.Length; i++)
            {
                Button btn = new Button();
                btn.Width = 70;
                btn.Height = 60;
                btn.BackColor = Color.White;
                btn.ForeColor = Color.Navy;
                btn.Font = new Font("Arial", 18F, FontStyle.Bold);
                btn.Text = Keys[i];
                btn.Name = "key" + Keys[i];
                // Index 14 ("OK") gives column 14 % 4 = 2 and row 14 / 4 = 3, so it is placed at
                // (149, 289).
                btn.Location = new Point(3 + 73 * (i % 4), 100 + 63 * (i / 4));
                btn.Click += new EventHandler(KeyClick);
                Controls.Add(btn);
            }

            Text = Title;
            labelTitle.Text = Title;
            // Preset here because X leaves ResuValue untouched, so cancelling returns the original
            // value.
            ResuValue = Value;
            labelValue.Text = Value;
            Replace = true;
        }

        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.labelValue = new Label();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.ForeColor = Color.White;
            this.labelTitle.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.labelTitle.Location = new Point(3, 3);
            this.labelTitle.Size = new Size(289, 40);
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.labelTitle.Name = "labelTitle";
            // 
            // labelValue
            // 
            this.labelValue.BackColor = Color.White;
            this.labelValue.ForeColor = Color.Navy;
            this.labelValue.Font = new Font("Arial", 20F, FontStyle.Bold);
            this.labelValue.Location = new Point(3, 46);
            this.labelValue.Size = new Size(289, 50);
            this.labelValue.TextAlign = ContentAlignment.MiddleRight;
            this.labelValue.Name = "labelValue";
            // 
            // CEnterValue
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Navy;
            this.ClientSize = new Size(295, 355);
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelValue);
            this.Name = "CEnterValue";
            this.ResumeLayout(false);
        }

        void KeyClick(object sender, EventArgs e)
        {
            string Key = ((Button)sender).Text;
            // "<" and "-" ignore this empty start and edit labelValue.Text, so on the first key
            // they change the shown value instead of replacing it.
            string Value = Replace ? string.Empty : labelValue.Text;
            Replace = false;

            switch (Key)
            {
                case "OK":
                    Resu = true;
                    ResuValue = labelValue.Text;
                    Close();
                    return;
                case "X":
                    Resu = false;
                    Close();
                    return;
                case "C":
                    Value = string.Empty;
                    break;
                case "<":
                    Value = labelValue.Text.Length > 0 ? labelValue.Text.Substring(0, labelValue.Text.Length - 1) : string.Empty;
                    break;
                case "-":
                    // Toggles the sign: "12" becomes "-12" and back again.
                    Value = labelValue.Text.StartsWith("-") ? labelValue.Text.Substring(1) : "-" + labelValue.Text;
                    break;
                default:
                    Value = Value + Key;
                    break;
            }
            labelValue.Text = Value;
        }
    }
}
