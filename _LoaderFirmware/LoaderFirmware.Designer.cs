namespace _LoaderFirmware {
    partial class LoaderFirmware
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoaderFirmware));
			this.tpgUploadFile = new System.Windows.Forms.TabPage();
			this.Port = new System.Windows.Forms.Panel();
			this.cbxBauds = new System.Windows.Forms.ComboBox();
			this.lblPortType = new System.Windows.Forms.Label();
			this.lblPort = new System.Windows.Forms.Label();
			this.cbxSelectedPort = new System.Windows.Forms.ComboBox();
			this.btnFirmwareHome = new _TeclaFPSimple.TeclaFPSimple();
			this.uploadProgressPanel = new System.Windows.Forms.Panel();
			this.lbUpload = new System.Windows.Forms.Label();
			this.prbUpload = new System.Windows.Forms.ProgressBar();
			this.btnFirmwareCancel = new System.Windows.Forms.Button();
			this.btnStartFirmwareUpgrade = new System.Windows.Forms.Button();
			this.tcMenuApp = new System.Windows.Forms.TabControl();
			this.tpgUploadFile.SuspendLayout();
			this.Port.SuspendLayout();
			this.uploadProgressPanel.SuspendLayout();
			this.tcMenuApp.SuspendLayout();
			this.SuspendLayout();
			// 
			// tpgUploadFile
			// 
			this.tpgUploadFile.BackColor = System.Drawing.Color.White;
			this.tpgUploadFile.Controls.Add(this.Port);
			this.tpgUploadFile.Controls.Add(this.btnFirmwareHome);
			this.tpgUploadFile.Controls.Add(this.uploadProgressPanel);
			this.tpgUploadFile.Controls.Add(this.btnFirmwareCancel);
			this.tpgUploadFile.Controls.Add(this.btnStartFirmwareUpgrade);
			this.tpgUploadFile.Location = new System.Drawing.Point(4, 36);
			this.tpgUploadFile.Name = "tpgUploadFile";
			this.tpgUploadFile.Size = new System.Drawing.Size(784, 412);
			this.tpgUploadFile.Text = "Upload File ";
			// 
			// Port
			// 
			this.Port.BackColor = System.Drawing.Color.Navy;
			this.Port.Controls.Add(this.cbxBauds);
			this.Port.Controls.Add(this.lblPortType);
			this.Port.Controls.Add(this.lblPort);
			this.Port.Controls.Add(this.cbxSelectedPort);
			this.Port.Location = new System.Drawing.Point(3, 85);
			this.Port.Name = "Port";
			this.Port.Size = new System.Drawing.Size(775, 88);
			// 
			// cbxBauds
			// 
			this.cbxBauds.BackColor = System.Drawing.Color.White;
			this.cbxBauds.Font = new System.Drawing.Font("Microsoft Sans Serif", 22F, System.Drawing.FontStyle.Bold);
			this.cbxBauds.Items.Add("9600");
			this.cbxBauds.Items.Add("19200");
			this.cbxBauds.Items.Add("57600");
			this.cbxBauds.Items.Add("115200");
			this.cbxBauds.Items.Add("1000000");
			this.cbxBauds.Location = new System.Drawing.Point(394, 31);
			this.cbxBauds.Name = "cbxBauds";
			this.cbxBauds.Size = new System.Drawing.Size(377, 48);
			this.cbxBauds.TabIndex = 12;
			this.cbxBauds.SelectedIndexChanged += new System.EventHandler(this.PortModuleChangeEventHandler);
			// 
			// lblPortType
			// 
			this.lblPortType.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
			this.lblPortType.ForeColor = System.Drawing.Color.White;
			this.lblPortType.Location = new System.Drawing.Point(482, -1);
			this.lblPortType.Name = "lblPortType";
			this.lblPortType.Size = new System.Drawing.Size(200, 29);
			this.lblPortType.Text = "Velocidad";
			this.lblPortType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPort
			// 
			this.lblPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
			this.lblPort.ForeColor = System.Drawing.Color.White;
			this.lblPort.Location = new System.Drawing.Point(91, -1);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(200, 29);
			this.lblPort.Text = "Port";
			this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cbxSelectedPort
			// 
			this.cbxSelectedPort.BackColor = System.Drawing.Color.White;
			this.cbxSelectedPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 22F, System.Drawing.FontStyle.Bold);
			this.cbxSelectedPort.Location = new System.Drawing.Point(3, 31);
			this.cbxSelectedPort.Name = "cbxSelectedPort";
			this.cbxSelectedPort.Size = new System.Drawing.Size(377, 48);
			this.cbxSelectedPort.TabIndex = 13;
			this.cbxSelectedPort.SelectedIndexChanged += new System.EventHandler(this.PortSelectedIndexChangedEventHandler);
			// 
			// btnFirmwareHome
			// 
			this.btnFirmwareHome.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btnFirmwareHome.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("resource.ImageBack0")));
			this.btnFirmwareHome.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("resource.ImageBack1")));
			this.btnFirmwareHome.Location = new System.Drawing.Point(709, 340);
			this.btnFirmwareHome.Name = "btnFirmwareHome";
			this.btnFirmwareHome.Size = new System.Drawing.Size(70, 70);
			this.btnFirmwareHome.TabIndex = 6;
			this.btnFirmwareHome.Click += new System.EventHandler(this.btnFirmwareHome_Click);
			// 
			// uploadProgressPanel
			// 
			this.uploadProgressPanel.BackColor = System.Drawing.Color.Navy;
			this.uploadProgressPanel.Controls.Add(this.lbUpload);
			this.uploadProgressPanel.Controls.Add(this.prbUpload);
			this.uploadProgressPanel.Location = new System.Drawing.Point(3, 342);
			this.uploadProgressPanel.Name = "uploadProgressPanel";
			this.uploadProgressPanel.Size = new System.Drawing.Size(702, 68);
			// 
			// lbUpload
			// 
			this.lbUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
			this.lbUpload.ForeColor = System.Drawing.Color.White;
			this.lbUpload.Location = new System.Drawing.Point(3, 1);
			this.lbUpload.Name = "lbUpload";
			this.lbUpload.Size = new System.Drawing.Size(696, 26);
			this.lbUpload.Text = "Idle";
			// 
			// prbUpload
			// 
			this.prbUpload.Location = new System.Drawing.Point(3, 29);
			this.prbUpload.Name = "prbUpload";
			this.prbUpload.Size = new System.Drawing.Size(696, 35);
			// 
			// btnFirmwareCancel
			// 
			this.btnFirmwareCancel.BackColor = System.Drawing.Color.Navy;
			this.btnFirmwareCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Bold);
			this.btnFirmwareCancel.ForeColor = System.Drawing.Color.White;
			this.btnFirmwareCancel.Location = new System.Drawing.Point(3, 3);
			this.btnFirmwareCancel.Name = "btnFirmwareCancel";
			this.btnFirmwareCancel.Size = new System.Drawing.Size(775, 76);
			this.btnFirmwareCancel.TabIndex = 8;
			this.btnFirmwareCancel.Text = "Load Firmware File";
			this.btnFirmwareCancel.Click += new System.EventHandler(this.btnLoadFile_Click);
			// 
			// btnStartFirmwareUpgrade
			// 
			this.btnStartFirmwareUpgrade.BackColor = System.Drawing.Color.Navy;
			this.btnStartFirmwareUpgrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 26F, System.Drawing.FontStyle.Bold);
			this.btnStartFirmwareUpgrade.ForeColor = System.Drawing.Color.White;
			this.btnStartFirmwareUpgrade.Location = new System.Drawing.Point(3, 179);
			this.btnStartFirmwareUpgrade.Name = "btnStartFirmwareUpgrade";
			this.btnStartFirmwareUpgrade.Size = new System.Drawing.Size(771, 76);
			this.btnStartFirmwareUpgrade.TabIndex = 8;
			this.btnStartFirmwareUpgrade.Text = "Start ";
			this.btnStartFirmwareUpgrade.Click += new System.EventHandler(this.StartFirmwareUpgradeEventHandler);
			// 
			// tcMenuApp
			// 
			this.tcMenuApp.Controls.Add(this.tpgUploadFile);
			this.tcMenuApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.tcMenuApp.Location = new System.Drawing.Point(3, 0);
			this.tcMenuApp.Name = "tcMenuApp";
			this.tcMenuApp.SelectedIndex = 0;
			this.tcMenuApp.Size = new System.Drawing.Size(792, 452);
			this.tcMenuApp.TabIndex = 11;
			// 
			// LoaderFirmware
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(798, 455);
			this.ControlBox = false;
			this.Controls.Add(this.tcMenuApp);
			this.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.Name = "LoaderFirmware";
			this.Text = "Loader Firmware";
			this.tpgUploadFile.ResumeLayout(false);
			this.Port.ResumeLayout(false);
			this.uploadProgressPanel.ResumeLayout(false);
			this.tcMenuApp.ResumeLayout(false);
			this.ResumeLayout(false);
		}
    
        #endregion

        private System.Windows.Forms.TabPage tpgUploadFile;
        private System.Windows.Forms.Panel Port;
        private System.Windows.Forms.ComboBox cbxBauds;
        private System.Windows.Forms.Label lblPortType;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox cbxSelectedPort;
        private _TeclaFPSimple.TeclaFPSimple btnFirmwareHome;
        private System.Windows.Forms.Panel uploadProgressPanel;
        private System.Windows.Forms.Label lbUpload;
        private System.Windows.Forms.ProgressBar prbUpload;
        private System.Windows.Forms.Button btnFirmwareCancel;
        private System.Windows.Forms.Button btnStartFirmwareUpgrade;
        private System.Windows.Forms.TabControl tcMenuApp;
    }
}
