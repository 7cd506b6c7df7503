using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace _TeclasFPRo
{
    public partial class TeclasFPRo
    {
        // Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                if (g != null) g.Dispose();
                if (PanelBuffer != null) PanelBuffer.Dispose();
                _TitleBrush_1.Dispose();
                _DatoBrush_1.Dispose();
                _UnidadBrush_1.Dispose();
                _DatoBrush_0.Dispose();
                _UnidadBrush_0.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TeclasFPRo));
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(0xff, 0xff, 0xc0);
            base.Name = "TeclasFPRo";
            resources.ApplyResources(this, "$this");
            base.Resize += new EventHandler(this.ResizeControl);
            base.ResumeLayout(false);
        }


        // Fields
        private IContainer components;
    }
}
