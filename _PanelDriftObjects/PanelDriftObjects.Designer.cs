namespace _PanelDriftObjects {
    
    
    public partial class PanelDriftObjects {
        
        private System.ComponentModel.IContainer components;
        
        private System.Windows.Forms.PictureBox pictureBoxMapApp;
        
        private System.Windows.Forms.PictureBox pictureBoxLimit;
        
        private System.Windows.Forms.PictureBox pictureBoxPatron;
        
        private System.Windows.Forms.PictureBox pictureBoxMapJob;
        
        private System.Windows.Forms.PictureBox pictureBoxLeft;
        
        private System.Windows.Forms.PictureBox pictureBoxUp;
        
        private System.Windows.Forms.PictureBox pictureBoxDown;
        
        private System.Windows.Forms.PictureBox pictureBoxRight;
        
        private System.Windows.Forms.Button button1;
        
        private System.Windows.Forms.PictureBox pictureBoxClose;
        
        private System.Windows.Forms.PictureBox pictureBoxEnter;
        
        public System.Windows.Forms.Label labelX;
        
        public System.Windows.Forms.Label labelY;
        
        protected override void Dispose(bool disposing) {
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelDriftObjects));
            this.pictureBoxMapApp = new System.Windows.Forms.PictureBox();
            this.pictureBoxLimit = new System.Windows.Forms.PictureBox();
            this.pictureBoxPatron = new System.Windows.Forms.PictureBox();
            this.pictureBoxMapJob = new System.Windows.Forms.PictureBox();
            this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxUp = new System.Windows.Forms.PictureBox();
            this.pictureBoxDown = new System.Windows.Forms.PictureBox();
            this.pictureBoxRight = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.pictureBoxEnter = new System.Windows.Forms.PictureBox();
            this.labelX = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pictureBoxMapApp
            // 
            this.pictureBoxMapApp.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.pictureBoxMapApp.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.cc(-640106077))));
            this.pictureBoxMapApp.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxMapApp.Name = StringTable.cc(-640106085);
            this.pictureBoxMapApp.Size = new System.Drawing.Size(45, 45);
            this.pictureBoxMapApp.Click += new System.EventHandler(this.pictureBoxMapApp_Click);
            // 
            // pictureBoxLimit
            // 
            this.pictureBoxLimit.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.pictureBoxLimit.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.cc(-640105995))));
            this.pictureBoxLimit.Location = new System.Drawing.Point(54, 3);
            this.pictureBoxLimit.Name = StringTable.cc(-640106007);
            this.pictureBoxLimit.Size = new System.Drawing.Size(45, 45);
            this.pictureBoxLimit.Click += new System.EventHandler(this.pictureBoxLimit_Click);
            // 
            // pictureBoxPatron
            // 
            this.pictureBoxPatron.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.pictureBoxPatron.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.cc(-640106041))));
            this.pictureBoxPatron.Location = new System.Drawing.Point(105, 3);
            this.pictureBoxPatron.Name = StringTable.cc(-640106177);
            this.pictureBoxPatron.Size = new System.Drawing.Size(45, 45);
            this.pictureBoxPatron.Click += new System.EventHandler(this.pictureBoxPatron_Click);
            // 
            // pictureBoxMapJob
            // 
            this.pictureBoxMapJob.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.pictureBoxMapJob.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.cc(-640106199))));
            this.pictureBoxMapJob.Location = new System.Drawing.Point(156, 3);
            this.pictureBoxMapJob.Name = StringTable.cc(-640106238);
            this.pictureBoxMapJob.Size = new System.Drawing.Size(45, 45);
            this.pictureBoxMapJob.Click += new System.EventHandler(this.pictureBoxMapJob_Click);
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.pictureBoxLeft.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.cc(-640106115))));
            this.pictureBoxLeft.Location = new System.Drawing.Point(11, 110);
            this.pictureBoxLeft.Name = StringTable.cc(-640106135);
            this.pictureBoxLeft.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxLeft.Click += new System.EventHandler(this.pictureBoxLeft_Click);
            // 
            // pictureBoxUp
            // 
            this.pictureBoxUp.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.pictureBoxUp.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.cc(-640106145))));
            this.pictureBoxUp.Location = new System.Drawing.Point(77, 54);
            this.pictureBoxUp.Name = StringTable.cc(-640106167);
            this.pictureBoxUp.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxUp.Click += new System.EventHandler(this.pictureBoxUp_Click);
            // 
            // pictureBoxDown
            // 
            this.pictureBoxDown.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.pictureBoxDown.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.cc(-640106307))));
            this.pictureBoxDown.Location = new System.Drawing.Point(77, 166);
            this.pictureBoxDown.Name = StringTable.cc(-640106327);
            this.pictureBoxDown.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxDown.Click += new System.EventHandler(this.pictureBoxDown_Click);
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.pictureBoxRight.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.cc(-640106337))));
            this.pictureBoxRight.Location = new System.Drawing.Point(144, 110);
            this.pictureBoxRight.Name = StringTable.cc(-640106252);
            this.pictureBoxRight.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxRight.Click += new System.EventHandler(this.pictureBoxRight_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font(StringTable.cc(-640106245), 11F, System.Drawing.FontStyle.Bold);
            this.button1.Location = new System.Drawing.Point(67, 110);
            this.button1.Name = StringTable.cc(-640106283);
            this.button1.Size = new System.Drawing.Size(71, 50);
            this.button1.TabIndex = 8;
            this.button1.Text = StringTable.cc(-640106300);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.pictureBoxClose.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.cc(-640106296))));
            this.pictureBoxClose.Location = new System.Drawing.Point(151, 168);
            this.pictureBoxClose.Name = StringTable.cc(-640106460);
            this.pictureBoxClose.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            // 
            // pictureBoxEnter
            // 
            this.pictureBoxEnter.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.pictureBoxEnter.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.cc(-640106454))));
            this.pictureBoxEnter.Location = new System.Drawing.Point(3, 168);
            this.pictureBoxEnter.Name = StringTable.cc(-640106490);
            this.pictureBoxEnter.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxEnter.Click += new System.EventHandler(this.pictureBoxEnter_Click);
            // 
            // labelX
            // 
            this.labelX.ForeColor = System.Drawing.Color.White;
            this.labelX.Location = new System.Drawing.Point(3, 54);
            this.labelX.Name = StringTable.cc(-640106380);
            this.labelX.Size = new System.Drawing.Size(58, 20);
            this.labelX.Text = StringTable.cc(-640106375);
            // 
            // labelY
            // 
            this.labelY.ForeColor = System.Drawing.Color.White;
            this.labelY.Location = new System.Drawing.Point(3, 74);
            this.labelY.Name = StringTable.cc(-640106397);
            this.labelY.Size = new System.Drawing.Size(58, 20);
            this.labelY.Text = StringTable.cc(-640106416);
            // 
            // PanelDriftObjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Navy;
            this.Controls.Add(this.labelY);
            this.Controls.Add(this.labelX);
            this.Controls.Add(this.pictureBoxEnter);
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pictureBoxMapJob);
            this.Controls.Add(this.pictureBoxPatron);
            this.Controls.Add(this.pictureBoxLimit);
            this.Controls.Add(this.pictureBoxRight);
            this.Controls.Add(this.pictureBoxDown);
            this.Controls.Add(this.pictureBoxUp);
            this.Controls.Add(this.pictureBoxLeft);
            this.Controls.Add(this.pictureBoxMapApp);
            this.Name = StringTable.cc(-640106406);
            this.Size = new System.Drawing.Size(206, 221);
            this.ResumeLayout(false);
        }
    }
}
