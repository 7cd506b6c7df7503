/*
 * Builds a grid of large buttons, each opening one configuration dialog modally. Dialogs that
 * return results have them copied into BackInfoSect and saved with SaveToRegistry. Button texts
 * come from GetStringIdioma in the language BackInfoSect holds when the form is built. Backup and
 * restore move the registry keys in BackupKeys to and from text files under DriveSD, and restore
 * then reloads BackInfoSect from the registry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using _BackInfoSect;
using _GetStringIdioma;

namespace _OtherConfigurationsSect
{
    /// <summary>
    /// Pantalla de configuracion que abre MainForm con los puertos cerrados y la configuracion
    /// guardada: una tecla por cada dialogo de configuracion. Lo que devuelve cada dialogo se
    /// guarda en BackInfoSect y en el registro, de donde MainForm lo vuelve a leer al cerrarla.
    /// </summary>
    public class ConfigurationMain : Form
    {
        private System.ComponentModel.IContainer components = null;
        private _TeclaFPSimple.TeclaFPSimple closeButton;
        private CMensajesFP.Mensaje messageBox = new CMensajesFP.Mensaje();
        /// <summary>
        /// Count of buttons placed so far by AddKey, which uses it to pick each new button's cell.
        /// </summary>
        private int keysCount;

        /// <summary>Claves del registro que se respaldan, y la extension de su archivo.</summary>
        private string[] BackupKeys = { BackInfoSect.KeyRegistry, _BackInfoSectSyncro400Fi.SyncroFiRegistry.KeyRegistry };
        /// <summary>
        /// Paired by index with BackupKeys: the first key uses the first extension, the second key
        /// the second.
        /// </summary>
        private string[] BackupExtensions = { ".BackInfoSect.txt", ".BackInfoSectSyncro.txt" };
        private const string BackupFileName = "Configuracion";

        public ConfigurationMain()
        {
            InitializeComponent();
            int idioma = BackInfoSect.Idioma;
            AddKey("btnSectConfModule", GetStringIdioma.GetString(idioma, 75), SectConfModule_Click);
            AddKey("btnLoaderFirmware", GetStringIdioma.GetString(idioma, 431), LoaderFirmware_Click);
            AddKey("btnUbloxConfGnss", GetStringIdioma.GetString(idioma, 36), UbloxConfGnss_Click);
            AddKey("btnLoadWidthSections", GetStringIdioma.GetString(idioma, 151), LoadWidthSections_Click);
            AddKey("btnSelectModeWorkSect", GetStringIdioma.GetString(idioma, 833), SelectModeWorkSect_Click);
            AddKey("btnSelectDSK", GetStringIdioma.GetString(idioma, 834), SelectDSK_Click);
            AddKey("btnIdioma", GetStringIdioma.GetString(idioma, 835), Idioma_Click);
            AddKey("btnBackup", GetStringIdioma.GetString(idioma, 836), Backup_Click);
            AddKey("btnRestore", GetStringIdioma.GetString(idioma, 837), Restore_Click);
            // Centres on the primary screen using the size set in InitializeComponent.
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
            this.closeButton = new _TeclaFPSimple.TeclaFPSimple();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.closeButton.Location = new System.Drawing.Point(725, 382);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(70, 70);
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // ConfigurationMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(798, 455);
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.Controls.Add(this.closeButton);
            this.Name = "ConfigurationMain";
            this.ResumeLayout(false);
        }

        /// <summary>Pone una tecla mas, en dos columnas.</summary>
        private void AddKey(string name, string text, EventHandler click)
        {
            Button btn = new Button();
            btn.Name = name;
            btn.Size = new Size(393, 70);
            // Even counts go in the left column at X 3 and odd counts in the right column at X
            // 402, with rows 75 apart. Example: the ninth button, keysCount 8, lands at (3, 303)
            // and ends at Y 373, above the close key at Y 382.
            btn.Location = new Point(3 + (keysCount % 2) * 399, 3 + (keysCount / 2) * 75);
            btn.BackColor = Color.White;
            btn.ForeColor = Color.Navy;
            btn.Font = new Font("Arial", 18F, FontStyle.Bold);
            btn.Text = text;
            btn.Click += click;
            Controls.Add(btn);
            keysCount++;
        }

        private void SectConfModule_Click(object sender, EventArgs e)
        {
            // This dialog and the next two only receive values; nothing is read back or saved.
            _SectConfModule.SectConfModule module = new _SectConfModule.SectConfModule(BackInfoSect.FirmwareModulePulve1);
            module.ShowDialog();
            module.Close();
        }

        private void LoaderFirmware_Click(object sender, EventArgs e)
        {
            _LoaderFirmware.LoaderFirmware loader = new _LoaderFirmware.LoaderFirmware(BackInfoSect.Idioma, BackInfoSect.PortModuleNumber, BackInfoSect.PortModuleSpeed);
            loader.ShowDialog();
            loader.Close();
        }

        private void UbloxConfGnss_Click(object sender, EventArgs e)
        {
            _UbloxConfGnss.UbloxConfGnss gnss = new _UbloxConfGnss.UbloxConfGnss(BackInfoSect.Idioma, BackInfoSect.PortAntenaNumber, BackInfoSect.PortAntenaSpeed);
            gnss.ShowDialog();
            gnss.Close();
        }

        private void LoadWidthSections_Click(object sender, EventArgs e)
        {
            _LoadWidthSections.LoadWidthSections widths = new _LoadWidthSections.LoadWidthSections(BackInfoSect.SectionsOverPorcent, BackInfoSect.SectionsCount, BackInfoSect.SectionsLength, BackInfoSect.Idioma, 0);
            widths.ShowDialog();
            // Results are read after ShowDialog returns and before Close, then SaveToRegistry
            // persists them.
            BackInfoSect.SectionsCount = widths.ResuSectionsCount;
            BackInfoSect.SectionsLength = widths.ResuSectionsLength;
            BackInfoSect.SectionsOverPorcent = widths.ResuSectionsOverPorcent;
            widths.Close();
            BackInfoSect.SaveToRegistry();
        }

        private void SelectModeWorkSect_Click(object sender, EventArgs e)
        {
            // The mode crosses between the two ModeWorkSystem enums by casts both ways, so their
            // numeric values must correspond.
            _SelectModeWorkSect.SelectModeWorkSect mode = new _SelectModeWorkSect.SelectModeWorkSect((_SelectModeWorkSect.SelectModeWorkSect.ModeWorkSystem)BackInfoSect.VariModeWorkSystem, BackInfoSect.Idioma);
            mode.ShowDialog();
            BackInfoSect.VariModeWorkSystem = (ModeWorkSystem)mode.ResuModeWorkSystem;
            mode.Close();
            BackInfoSect.SaveToRegistry();
        }

        private void SelectDSK_Click(object sender, EventArgs e)
        {
            _SelectDSK.SelectDSK disk = new _SelectDSK.SelectDSK(BackInfoSect.DriveSD);
            disk.ShowDialog();
            BackInfoSect.DriveSD = disk.ResuDSK;
            disk.Close();
            BackInfoSect.SaveToRegistry();
        }

        private void Idioma_Click(object sender, EventArgs e)
        {
            // Index 0 is Español and index 1 is English, and the selected index becomes
            // BackInfoSect.Idioma. Texts on this form keep the previous language, since the
            // constructor set them.
            _SelectItemFromList.SelectItemFromList list = new _SelectItemFromList.SelectItemFromList(GetStringIdioma.GetString(BackInfoSect.Idioma, 835), new string[] { "Español", "English" }, BackInfoSect.Idioma, 300, 60, 20F);
            list.ShowDialog();
            BackInfoSect.Idioma = list.ResuSelected;
            list.Close();
            BackInfoSect.SaveToRegistry();
            _GetStringIdiomaLight.GetStringIdiomaLight.UpdateList(BackInfoSect.Idioma);
        }

        /// <summary>Copia las claves de la configuracion a archivos en la carpeta Backup de DriveSD.</summary>
        private void Backup_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes into DriveSD\Backup with the base name Configuracion. Any exception shows
                // message 16, 42 instead of propagating.
                _RegistryHelper.RegistryHelper.SaveRegistryToFile(BackupKeys, BackupExtensions, BackInfoSect.DriveSD + "\\Backup", BackupFileName);
            }
            catch
            {
                messageBox.MostrarOK(BackInfoSect.Idioma, 16, 42);
            }
        }

        /// <summary>Vuelve a cargar en el registro las claves respaldadas, y la configuracion de ellas.</summary>
        private void Restore_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads from the same folder and base name that Backup_Click writes.
                _RegistryHelper.RegistryHelper.SaveFileToRegistry(BackupKeys, BackupExtensions, BackInfoSect.DriveSD + "\\Backup\\" + BackupFileName);
            }
            catch
            {
                messageBox.MostrarOK(BackInfoSect.Idioma, 16, 42);
            }
            // Runs even when the restore threw, so BackInfoSect is reloaded from whatever the
            // registry then holds.
            BackInfoSect.GetInfoFromRegistry();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
