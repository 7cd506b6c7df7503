using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using _GetStringIdioma;

namespace _SelectFile
{
    /// <summary>
    /// Selección de un archivo de la carpeta por su extensión. Lista los nombres sin extensión;
    /// OK con uno marcado deja ResuSelectFileStates en Open y el nombre en ResuItemSelected,
    /// X cierra dejándolo Inerte.
    /// </summary>
    public class SelectFile : Form
    {
        public SelectFileStates ResuSelectFileStates = SelectFileStates.Inerte;
        public string ResuItemSelected = string.Empty;

        private ListView listViewFiles;
        private ImageList imageListFiles;
        private Button buttonOK;
        private Button buttonNo;

        /// <param name="Folder">Carpeta de los archivos</param>
        /// <param name="Extension">Extensión de los archivos a listar</param>
        /// <param name="ImageFile">Imagen de cada archivo</param>
        /// <param name="Idioma">Idioma</param>
        /// <param name="NumText">Número del texto del título</param>
        public SelectFile(string Folder, string Extension, Image ImageFile, int Idioma, int NumText)
        {
            InitializeComponent();
            Text = GetStringIdioma.GetString(Idioma, NumText);
            imageListFiles.Images.Add(ImageFile);
            foreach (string Sec in Directory.GetFiles(Folder, "*" + Extension))
            {
                listViewFiles.Items.Add(Path.GetFileNameWithoutExtension(Sec), 0);
            }
        }

        private void InitializeComponent()
        {
            this.listViewFiles = new ListView();
            this.imageListFiles = new ImageList();
            this.buttonOK = new Button();
            this.buttonNo = new Button();
            this.SuspendLayout();
            // 
            // imageListFiles
            // 
            this.imageListFiles.ImageSize = new Size(50, 50);
            // 
            // listViewFiles
            // 
            this.listViewFiles.BackColor = Color.White;
            this.listViewFiles.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular);
            this.listViewFiles.LargeImageList = this.imageListFiles;
            this.listViewFiles.MultiSelect = false;
            this.listViewFiles.Location = new Point(3, 3);
            this.listViewFiles.Size = new Size(470, 300);
            this.listViewFiles.Name = "listViewFiles";
            // 
            // buttonOK, buttonNo
            // 
            this.buttonOK.Text = "OK";
            this.buttonOK.Name = "buttonOK";
            this.buttonNo.Text = "X";
            this.buttonNo.Name = "buttonNo";
            foreach (Button btn in new Button[] { this.buttonOK, this.buttonNo })
            {
                btn.BackColor = Color.White;
                btn.ForeColor = Color.Navy;
                btn.Font = new Font("Arial", 18F, FontStyle.Bold);
                btn.Size = new Size(100, 60);
                btn.Click += new EventHandler(KeyClick);
            }
            this.buttonOK.Location = new Point(267, 306);
            this.buttonNo.Location = new Point(373, 306);
            // 
            // SelectFile
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Navy;
            this.ClientSize = new Size(476, 369);
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(this.listViewFiles);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonNo);
            this.Name = "SelectFile";
            this.ResumeLayout(false);
        }

        void KeyClick(object sender, EventArgs e)
        {
            if (sender == buttonOK)
            {
                if (listViewFiles.SelectedIndices.Count != 1)
                {
                    return;
                }
                ResuItemSelected = listViewFiles.SelectedItems[0].Text;
                ResuSelectFileStates = SelectFileStates.Open;
            }
            Close();
        }
    }
}
