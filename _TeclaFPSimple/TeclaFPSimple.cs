/*
 * A Windows Forms picture-button control: it keeps an off-screen bitmap the size of the control,
 * draws ImageBack1 into it while a mouse button is held down and ImageBack0 otherwise, and copies
 * that bitmap to the screen on each paint. Redo is the one drawing path, called by the
 * constructor, both image setters, resize and the mouse handlers. CItemData is a separate
 * serializable record of three strings.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Ports ;  
   


#endregion

namespace _TeclaFPSimple
{
    [ Serializable ]
    public class CItemData
    {
        public CItemData ( string Titulo , string Dato , string Unidad )
        {
            this.Titulo = Titulo;
            this.Dato = Dato;
            this.Unidad = Unidad;
        }
        
        private string titulo;
        private string dato;
        private string unidad;

        public string Titulo
        {
            get { return titulo; }
            set { titulo = value; }
        }
        public string Dato
        {
            get { return dato; }
            set { dato = value; }
        }
        public string Unidad
        {
            get { return unidad ; }
            set { unidad = value; }
        }
    }
    
    public class TeclaFPSimple : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Off-screen buffer and the Graphics that draws into it; they are replaced together on
        /// resize and disposed together.
        /// </summary>
        Bitmap bmx;
        Graphics gbmx;
        private Image imageBack1;
        private Image imageBack0;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TeclaFPSimple ()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent () ;

            // Width and Height are read after InitializeComponent, so the first buffer matches the
            // size the designer resources set.
            bmx = new Bitmap ( Width , Height );
            gbmx = Graphics.FromImage( bmx );
            Redo ( false ); 
        }

        public Image ImageBack1
        {
            get { return imageBack1 ; }

            set
            {
                imageBack1 = value;
                Redo ( false );
            }
        }

        public Image ImageBack0
        {
            get { return imageBack0 ; }

            set
            {
                imageBack0 = value ;
                Redo ( false );
            }
        }

        private void Form1_Resize(object sender, System.EventArgs e)
        {
            // A Bitmap cannot have a zero width or height, for example while the form is
            // minimized, so the old buffer is kept until a real size arrives.
            if ( Width <= 0 || Height <= 0 )
                return;
            // The Graphics is disposed before the bitmap it draws on.
            if ( gbmx != null ) gbmx.Dispose ();
            if ( bmx != null ) bmx.Dispose ();
            bmx = new Bitmap ( Width , Height );
            gbmx = Graphics.FromImage( bmx );
            Redo ( false ); 
        }

        /// <summary>
        /// Skipping the background is only safe because OnPaint always covers the client area with
        /// the full buffer.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            //do nothing to avoid flickers
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage ( bmx , 0 , 0 ) ;
            base.OnPaint ( e );
        }

        /// <summary>
        /// click chooses the image, which is stretched to the whole client area; a 200x100 image on
        /// a 50x50 control is scaled down to fit. If the chosen image is null, the buffer keeps
        /// what it showed before. Any drawing error is swallowed, and Invalidate is then skipped.
        /// </summary>
        private void Redo ( bool click )
        {
            try
            {
                if ( click )
                {
                    if ( imageBack1 != null )
                    { gbmx.DrawImage( imageBack1 , ClientRectangle ,
                        new Rectangle(0,0,imageBack1.Width,imageBack1.Height) ,
                        GraphicsUnit.Pixel
                        ) ;
                    }
                }
                else
                {
                    if ( null != imageBack0 )
                    { gbmx.DrawImage ( imageBack0 , ClientRectangle ,
                        new Rectangle(0,0,imageBack0.Width,imageBack0.Height) ,
                        GraphicsUnit.Pixel
                        ) ;
                    }
                }
                // Queues OnPaint so the new buffer reaches the screen.
                Invalidate();
            }
            catch
            {
            }
        }



        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeclaFPSimple));
            this.SuspendLayout();
            // 
            // TeclaFPSimple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.Name = "TeclaFPSimple";
            resources.ApplyResources(this, "$this");
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseUp);
            this.ResumeLayout(false);

        }
        #endregion

        private void Form1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The pressed image shows from button down until button up.
            Redo ( true );
        }

        private void Form1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Redo ( false );
        }


        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            // The buffer is released only on explicit disposal, not from a finalizer.
            if ( disposing )
            {
                if ( gbmx != null ) gbmx.Dispose ();
                if ( bmx != null ) bmx.Dispose ();
            }

            base.Dispose( disposing );
        }

        #endregion

    }
}
