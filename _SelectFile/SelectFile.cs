/*
 * Shows one touch key per file in a folder that passes a filter, lets the user mark one key, and
 * reports the choice through the Resu fields. The two public constructors differ only in the
 * filter they build, and both pass it to the private constructor, which lists, sorts and lays out
 * the keys. BotClick records the marked file. buttonOK_Click closes with Open only if a file is
 * marked, and the close key leaves the state at Inerte.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace _SelectFile
{
    /// <summary>
    /// Selector de archivo de la pantalla tactil: una tecla por cada archivo de la carpeta con la
    /// extension dada, o cuyo nombre (sin extension) cumple la expresion regular; la tecla OK acepta
    /// el marcado (ResuSelectFileStates Open, su nombre y su extension).
    /// </summary>
    public class SelectFile : Form
    {
        private System.ComponentModel.IContainer components = null;

        List<Button> Buttons;
        Button buttonOK;
        _TeclaFPSimple.TeclaFPSimple closeButton;
        public SelectFileStates ResuSelectFileStates;
        public string ResuItemSelected;
        public string ResuItemSelectedExtension;

        /// <summary>
        /// The test is a case-insensitive EndsWith on the full path, so Extension "csv" matches
        /// both "data.CSV" and "datacsv".
        /// </summary>
        public SelectFile(string Folder, string Extension, Image ImageItem, int Idioma, int Title)
            : this(Folder, file => file.EndsWith(Extension, StringComparison.OrdinalIgnoreCase), ImageItem, Idioma, Title, "OK")
        {
        }

        /// <summary>
        /// IsMatch is unanchored unless Mask anchors it, so Mask "ab" matches a file named
        /// "xaby.txt".
        /// </summary>
        public SelectFile(string Folder, string Mask, Image ImageItem, int Idioma, int Title, string TextOK)
            : this(Folder, file => Regex.IsMatch(Path.GetFileNameWithoutExtension(file), Mask), ImageItem, Idioma, Title, TextOK)
        {
        }

        private SelectFile(string Folder, Predicate<string> Match, Image ImageItem, int Idioma, int Title, string TextOK)
        {
            Buttons = new List<Button>();
            ResuSelectFileStates = SelectFileStates.Inerte;
            ResuItemSelected = string.Empty;
            ResuItemSelectedExtension = string.Empty;
            InitializeComponent();

            // A missing folder gives an empty list and a window holding only the OK and close
            // keys.
            string[] files = Directory.Exists(Folder) ? Directory.GetFiles(Folder) : new string[0];
            // The files are sorted with the default string comparison, so the keys appear in that
            // order.
            Array.Sort(files);
            foreach (string file in files)
            {
                if (!Match(file))
                {
                    continue;
                }
                Button btn = new Button();
                btn.Width = 600;
                btn.Height = 60;
                btn.BackColor = Color.White;
                btn.ForeColor = Color.Navy;
                btn.Font = new Font("Arial", 16F, FontStyle.Bold);
                btn.Image = ImageItem;
                btn.ImageAlign = ContentAlignment.MiddleLeft;
                btn.Text = Path.GetFileName(file);
                btn.Tag = file;
                // Each matching file goes 63 pixels below the previous one, so the third key sits
                // at y = 129. AutoScroll lets the list run past the 455-pixel client height.
                btn.Location = new Point(3, 3 + 63 * Buttons.Count);
                btn.Click += new EventHandler(BotClick);
                Buttons.Add(btn);
                Controls.Add(btn);
            }

            buttonOK.Text = TextOK;
            Text = _GetStringIdioma.GetStringIdioma.GetString(Idioma, Title);
            Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2, (Screen.PrimaryScreen.Bounds.Height - Height) / 2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.closeButton = new _TeclaFPSimple.TeclaFPSimple();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.White;
            this.buttonOK.ForeColor = System.Drawing.Color.Navy;
            this.buttonOK.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            this.buttonOK.Location = new System.Drawing.Point(612, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(180, 70);
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.closeButton.Location = new System.Drawing.Point(722, 382);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(70, 70);
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // SelectFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(798, 455);
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.closeButton);
            this.Name = "SelectFile";
            this.ResumeLayout(false);
        }

        void BotClick(object sender, EventArgs e)
        {
            string file = (string)((Button)sender).Tag;
            // A file such as "a.b.txt" gives the name "a.b" and the extension ".txt". A file named
            // only ".txt" gives an empty name, which OK then refuses.
            ResuItemSelected = Path.GetFileNameWithoutExtension(file);
            ResuItemSelectedExtension = Path.GetExtension(file);
            for (int i = 0; i < Buttons.Count; i++)
            {
                Buttons[i].ForeColor = (Buttons[i] == sender) ? Color.Green : Color.Navy;
            }
        }

        void buttonOK_Click(object sender, EventArgs e)
        {
            // With nothing marked, OK does nothing and the window stays open.
            if (ResuItemSelected != string.Empty)
            {
                ResuSelectFileStates = SelectFileStates.Open;
                Close();
            }
        }

        void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
