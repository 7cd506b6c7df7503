/*
 * Edits five numeric map settings and two switches, all held as static members of BackInfoShpApp.
 * The constructor copies the numbers into Values and builds one button per entry of Names, each
 * labelled with its current value. A click opens CEnterValue for that index and, when the entry is
 * accepted, replaces the copy. Nothing reaches BackInfoShpApp until OK, which writes every value
 * and both check states back and then saves them to the registry; X only closes the form, so any
 * edits held in Values are dropped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using _BackInfoShpApp;
using CMensajesFP;

namespace _ConfShpApp
{
    /// <summary>
    /// Configuración de la aplicación (mapa de consumo): los valores de BackInfoShpApp. Cada tecla
    /// abre el teclado numérico; OK los deja en BackInfoShpApp y los graba en el registro, X sale sin
    /// cambiarlos.
    /// </summary>
    public class ConfShpApp : Form
    {
        /// <summary>
        /// Positions in Names, Values and the assignments in OkClick must stay aligned: index 0 is
        /// written back as ColumnaDosis and index 4 as ThresholdPolygonsChangeMethod.
        /// </summary>
        private string[] Names = { "Columna de dosis", "Dosis sin color", "Distancia máxima de dibujo en labor", "Distancia máxima de dibujo parado", "Umbral de polígonos" };
        private float[] Values;
        private Button[] Keys;
        private CheckBox checkSectionOffWithFlow;
        private CheckBox checkOpenGl;

        public ConfShpApp()
        {
            Values = new float[] { BackInfoShpApp.ColumnaDosis, BackInfoShpApp.DosisNoColor, BackInfoShpApp.MaxDistanceToDrawWork, BackInfoShpApp.MaxDistanceToDrawStop, BackInfoShpApp.ThresholdPolygonsChangeMethod };
            Keys = new Button[Names.Length];
            for (int i = 0; i < Names.Length; i++)
            {
                // Buttons stack 53 pixels apart from y = 3, so the fifth sits at 215 and ends at
                // 265, just above the first check box at 268.
                Keys[i] = NewKey("keyValue" + i, Names[i] + ": " + Values[i], new Point(3, 3 + 53 * i), 470);
                // The index stored in Tag lets one ValueClick handler serve every button.
                Keys[i].Tag = i;
                Keys[i].Click += new EventHandler(ValueClick);
            }
            checkSectionOffWithFlow = NewCheck("checkSectionOffWithFlow", "Cortar secciones con el caudalímetro", 268, BackInfoShpApp.SectionOffWithFlowEnable);
            checkOpenGl = NewCheck("checkOpenGl", "Mapa con OpenGL", 306, BackInfoShpApp.ModeMapWithOpenGl);
            NewKey("buttonOK", "OK", new Point(267, 344), 100).Click += new EventHandler(OkClick);
            NewKey("buttonNo", "X", new Point(373, 344), 100).Click += new EventHandler(NoClick);

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Navy;
            ClientSize = new Size(476, 407);
            ControlBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Configuración de la aplicación";
        }

        private Button NewKey(string Name, string Text, Point Location, int Width)
        {
            Button btn = new Button();
            btn.Name = Name;
            btn.Text = Text;
            btn.BackColor = Color.White;
            btn.ForeColor = Color.Navy;
            btn.Font = new Font("Arial", 14F, FontStyle.Bold);
            btn.Location = Location;
            btn.Size = new Size(Width, 50);
            Controls.Add(btn);
            return btn;
        }

        private CheckBox NewCheck(string Name, string Text, int Top, bool Checked)
        {
            CheckBox chk = new CheckBox();
            chk.Name = Name;
            chk.Text = Text;
            chk.Checked = Checked;
            chk.ForeColor = Color.White;
            chk.Font = new Font("Arial", 14F, FontStyle.Bold);
            chk.Location = new Point(3, Top);
            chk.Size = new Size(470, 35);
            Controls.Add(chk);
            return chk;
        }

        void ValueClick(object sender, EventArgs e)
        {
            int i = (int)((Button)sender).Tag;
            CEnterValue EnterValue = new CEnterValue(Names[i], Values[i].ToString());
            EnterValue.ShowDialog();
            if (EnterValue.Resu)
            {
                try
                {
                    // Convert.ToSingle parses with the current culture; text it rejects is ignored
                    // and the old number is kept, yet the label is refreshed below either way.
                    Values[i] = Convert.ToSingle(EnterValue.ResuValue);
                }
                catch
                {
                }
            }
            EnterValue.Close();
            EnterValue.Dispose();
            Keys[i].Text = Names[i] + ": " + Values[i];
        }

        void OkClick(object sender, EventArgs e)
        {
            // Two of the settings are integers, so the float is truncated: 2.9 becomes 2 and -2.9
            // becomes -2.
            BackInfoShpApp.ColumnaDosis = (int)Values[0];
            BackInfoShpApp.DosisNoColor = Values[1];
            BackInfoShpApp.MaxDistanceToDrawWork = Values[2];
            BackInfoShpApp.MaxDistanceToDrawStop = Values[3];
            BackInfoShpApp.ThresholdPolygonsChangeMethod = (int)Values[4];
            BackInfoShpApp.SectionOffWithFlowEnable = checkSectionOffWithFlow.Checked;
            BackInfoShpApp.ModeMapWithOpenGl = checkOpenGl.Checked;
            // Saving happens only after every field has been assigned, so the registry receives
            // the complete new set.
            BackInfoShpApp.SaveToRegistry();
            Close();
        }

        void NoClick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
