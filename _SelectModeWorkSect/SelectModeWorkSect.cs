/*
 * Lets the user pick one of four work modes from a fixed-size dialog of stacked buttons and hands
 * the choice back through a public field. The constructor builds the controls, replaces their
 * captions with text looked up for the given language, colours the button for the incoming mode
 * green and centres the form on an 800 by 480 area. Each button's click handler stores its mode
 * and closes the form, so the caller reads ResuModeWorkSystem after the dialog ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _GetStringIdioma;

namespace _SelectModeWorkSect
{
    public class SelectModeWorkSect : Form
    {
        private IContainer components;

        private Button flowButton;

        private Button sectionsButton;

        private Button mapButton;

        private Button fullButton;

        /// <summary>
        /// Holds the mode passed in until a button replaces it, so if the form closes any other way
        /// the caller gets the original value back.
        /// </summary>
        public ModeWorkSystem ResuModeWorkSystem;

        private int language;

        public SelectModeWorkSect(ModeWorkSystem Work, int Idioma)
        {
            InitializeComponent();
            ResuModeWorkSystem = Work;
            this.language = Idioma;
            // These captions override the design-time Text values, so they must be set after
            // InitializeComponent.
            mapButton.Text = GetStringIdioma.GetString(Idioma, 385);
            fullButton.Text = GetStringIdioma.GetString(Idioma, 387);
            sectionsButton.Text = GetStringIdioma.GetString(Idioma, 386);
            flowButton.Text = GetStringIdioma.GetString(Idioma, 388);
            ColorearBtnActivo();
            // Centres against a fixed 800 by 480 area rather than the actual screen; with a width
            // of 483, x is (800 - 483) / 2 = 158.
            base.Location = new Point((800 - base.Width) / 2, (480 - base.Height) / 2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flowButton = new System.Windows.Forms.Button();
            this.sectionsButton = new System.Windows.Forms.Button();
            this.mapButton = new System.Windows.Forms.Button();
            this.fullButton = new System.Windows.Forms.Button();
            base.SuspendLayout();
            this.flowButton.BackColor = System.Drawing.Color.White;
            this.flowButton.Font = new System.Drawing.Font(":FONDO:Lisa =Wp", 28f, System.Drawing.FontStyle.Bold);
            this.flowButton.ForeColor = System.Drawing.Color.Navy;
            this.flowButton.Location = new System.Drawing.Point(3, 128);
            this.flowButton.Name = "__field__btnWork";
            this.flowButton.Size = new System.Drawing.Size(477, 55);
            this.flowButton.TabIndex = 0;
            this.flowButton.Text = "Trabajar Mapa";
            this.flowButton.Click += new System.EventHandler(btnWork_Click);
            this.sectionsButton.BackColor = System.Drawing.Color.White;
            this.sectionsButton.Font = new System.Drawing.Font(":FONDO:Lisa =Wp", 28f, System.Drawing.FontStyle.Bold);
            this.sectionsButton.ForeColor = System.Drawing.Color.Navy;
            this.sectionsButton.Location = new System.Drawing.Point(3, 67);
            this.sectionsButton.Name = "__field__btnWorkMap";
            this.sectionsButton.Size = new System.Drawing.Size(477, 55);
            this.sectionsButton.TabIndex = 1;
            this.sectionsButton.Text = "Trabajar por Secciones";
            this.sectionsButton.Click += new System.EventHandler(btnWorkMap_Click);
            this.mapButton.BackColor = System.Drawing.Color.White;
            this.mapButton.Font = new System.Drawing.Font(":FONDO:Lisa =Wp", 28f, System.Drawing.FontStyle.Bold);
            this.mapButton.ForeColor = System.Drawing.Color.Navy;
            this.mapButton.Location = new System.Drawing.Point(3, 6);
            this.mapButton.Name = "__field__btnWorkAll";
            this.mapButton.Size = new System.Drawing.Size(477, 55);
            this.mapButton.TabIndex = 2;
            this.mapButton.Text = "Mostrar Todos";
            this.mapButton.Click += new System.EventHandler(btnWorkAll_Click);
            this.fullButton.BackColor = System.Drawing.Color.White;
            this.fullButton.Font = new System.Drawing.Font(":FONDO:Lisa =Wp", 28f, System.Drawing.FontStyle.Bold);
            this.fullButton.ForeColor = System.Drawing.Color.Navy;
            this.fullButton.Location = new System.Drawing.Point(3, 189);
            this.fullButton.Name = "__field__btnWorkMapFlow";
            this.fullButton.Size = new System.Drawing.Size(477, 55);
            this.fullButton.TabIndex = 3;
            this.fullButton.Text = "Trabajo de Campo";
            this.fullButton.Click += new System.EventHandler(btnWorkFull_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            base.ClientSize = new System.Drawing.Size(483, 247);
            base.ControlBox = false;
            base.Controls.Add(this.fullButton);
            base.Controls.Add(this.mapButton);
            base.Controls.Add(this.sectionsButton);
            base.Controls.Add(this.flowButton);
            base.Name = "SelectModeWorkSect";
            this.Text = "RMA-e Ventas";
            base.ResumeLayout(false);
        }

        private void ColorearBtnActivo()
        {
            // All four are reset first so only one button is ever green; a mode outside the four
            // cases leaves them all navy.
            this.mapButton.ForeColor = Color.Navy;
            this.sectionsButton.ForeColor = Color.Navy;
            this.flowButton.ForeColor = Color.Navy;
            this.fullButton.ForeColor = Color.Navy;
            switch (ResuModeWorkSystem)
            {
                case ModeWorkSystem.Map:
                    this.mapButton.ForeColor = Color.Green;
                    break;
                case ModeWorkSystem.MapSections:
                    this.sectionsButton.ForeColor = Color.Green;
                    break;
                case ModeWorkSystem.MapFlow:
                    this.flowButton.ForeColor = Color.Green;
                    break;
                case ModeWorkSystem.MapFull:
                    this.fullButton.ForeColor = Color.Green;
                    break;
            }
        }

        private void btnWorkAll_Click(object sender, EventArgs e)
        {
            ResuModeWorkSystem = ModeWorkSystem.Map;
            Close();
        }

        private void btnWorkMap_Click(object sender, EventArgs e)
        {
            ResuModeWorkSystem = ModeWorkSystem.MapSections;
            Close();
        }

        private void btnWork_Click(object sender, EventArgs e)
        {
            ResuModeWorkSystem = ModeWorkSystem.MapFlow;
            Close();
        }

        private void btnWorkFull_Click(object sender, EventArgs e)
        {
            ResuModeWorkSystem = ModeWorkSystem.MapFull;
            Close();
        }

        /// <summary>
        /// Stored as a byte, with values Map 0, MapFull 1, MapSections 2 and MapFlow 3.
        /// </summary>
        public enum ModeWorkSystem : byte
        {
            Map,
            MapFull,
            MapSections,
            MapFlow
        }
    }
}
