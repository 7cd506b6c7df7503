/*
 * Draws a stretched background image and one or two horizontally centred text lines into an
 * off-screen bitmap the size of the control, and paints that bitmap. Every property setter, a
 * resize, and each mouse press or release rebuild the bitmap through UpdateBitmapFromForm, which
 * ends by invalidating the control. Press timing needs the host to keep writing a running count
 * into TimerCurrent. A press stores that count, and a later value that pushes the difference past
 * TimerSetMs raises Event3Sec. A release with a smaller difference raises Event1Sec.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace _KeyImg2Txt
{
	public class KeyImg2Txt : System.Windows.Forms.UserControl
	{
		private EventHandler _Event1Sec;
		private EventHandler _Event3Sec;

		public KeyImg2Txt()
		{
			InitializeComponent();
			// The bitmap takes the control's size at construction, and Ev_Resize replaces it and
			// its Graphics when the size changes.
			mBitmap = new Bitmap(Width, Height);
			mGraphics = Graphics.FromImage(mBitmap);
			UpdateBitmapFromForm(false);
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof (KeyImg2Txt));
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.FromArgb(((int) ((byte) (255))), ((int) ((byte) (255))), ((int) ((byte) (192))));
			this.Name = "KeyImg2Txt";
			resources.ApplyResources(this, "$this");
			this.MouseDown += new MouseEventHandler(Ev_MouseDown);
			this.Resize += new EventHandler(Ev_Resize);
			this.MouseUp += new MouseEventHandler(Ev_MouseUp);
			this.ResumeLayout(false);
		}

		public event EventHandler Event1Sec
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _Event1Sec += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _Event1Sec -= value; }
		}

		protected virtual void OnEvent1Sec(EventArgs e)
		{
			if (_Event1Sec != null)
				_Event1Sec(this, e);
		}

		public event EventHandler Event3Sec
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _Event3Sec += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _Event3Sec -= value; }
		}

		protected virtual void OnEvent3Sec(EventArgs e)
		{
			if (_Event3Sec != null)
				_Event3Sec(this, e);
		}

		//============================================================
		private double PropTimerSetMs = 2400;

		public double TimerSetMs
		{
			get { return (PropTimerSetMs); }
			set { PropTimerSetMs = value; }
		}

		private bool PropActiveFlag;
		private int PropDaUno;
		private int PropDaTres;
		private int PropCurrent;

		/// <summary>
		/// Write-only input: each value recomputes the difference from the count stored on press,
		/// even when no press is active. While pressed, the first value that puts the difference
		/// above TimerSetMs raises Event3Sec and clears the flag, so it fires once. Passing 5000
		/// also ends tracking. Example: press at 1000, value 3500 gives 2500 &gt; 2400, so
		/// Event3Sec fires.
		/// </summary>
		public int TimerCurrent
		{
			set
			{
				PropCurrent = value;
				PropDifference = PropCurrent - PropDaUno;

				if (PropActiveFlag)
				{
					if (PropDifference > PropTimerSetMs && PropActiveFlag)
					{
						PropActiveFlag = false;
						OnEvent3Sec(EventArgs.Empty);
					}

					if (PropDifference > 5000)
						PropActiveFlag = false;
				}
			}
		}


		//============================================================

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// OnPaintBackground is empty, so no background fill precedes this bitmap, which covers
			// the whole client area.
			e.Graphics.DrawImage(mBitmap, 0, 0);
			base.OnPaint(e);
		}

		private Bitmap mBitmap;
		private Graphics mGraphics;

		//==============================================================================
		private void UpdateBitmapFromForm(bool Clear)
		{
			try
			{
				// True fills with BackColor instead of the image, and the text is still drawn in
				// both cases. With false and no image, nothing erases the bitmap first, so the
				// text lands on its previous contents.
				if (Clear)
				{
					mGraphics.Clear(BackColor);
				}
				else
				{
					if (Image_0 != null)
						mGraphics.DrawImage(Image_0, ClientRectangle,
							new Rectangle(0, 0, Image_0.Width, Image_0.Height), GraphicsUnit.Pixel);
				}

				float WinX0 = 0;
				float WinX1 = 0;

				float HorizontalPosition;
				float VertialPosition;

				var StringSize0 = mGraphics.MeasureString(StringLine0, Font);
				var StringSize1 = mGraphics.MeasureString(StringLine1, Font);

				WinX0 = (Width - StringSize0.Width)/2;
				WinX1 = (Width - StringSize1.Width)/2;

				// With a null or empty second line, only the first is drawn, either centred
				// vertically or PocitionVertUpper from the top.
				if (StringLine1 == null || StringLine1 == string.Empty)
				{
					if (PocitionHorzCenter)
						VertialPosition = (Height - StringSize0.Height)/2;
					else
						VertialPosition = PocitionVertUpper;

					mGraphics.DrawString(StringLine0, Ft, Brs, WinX0, VertialPosition);
				}
				else
				{
					float TextFullSize;

					if (PocitionHorzCenter)
					{
						TextFullSize = StringSize0.Height + TextAdjustment + StringSize1.Height;

						VertialPosition = (Height - TextFullSize)/2;
						HorizontalPosition = VertialPosition + StringSize0.Height + TextAdjustment;
					}
					else
					{
						VertialPosition = PocitionVertUpper;
						HorizontalPosition = VertialPosition + StringSize0.Height + TextAdjustment;
					}

					mGraphics.DrawString(StringLine0, Ft, Brs, WinX0, VertialPosition);
					mGraphics.DrawString(StringLine1, Ft, Brs, WinX1, HorizontalPosition);
				}

				// Reached only when drawing succeeds; an exception is swallowed and no repaint is
				// requested.
				Invalidate();
			}
			catch
			{
			}
		}

		#region Propriedades do Componente

		private System.ComponentModel.IContainer IComponentContainer = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (IComponentContainer != null)
				{
					IComponentContainer.Dispose();
				}
				if (mGraphics != null)
					mGraphics.Dispose();
				if (mBitmap != null)
					mBitmap.Dispose();
				Brs.Dispose();
			}
			base.Dispose(disposing);
		}

		private Image Image_0 = null;

		#region img props

		public Image ImageBack
		{
			get { return Image_0; }
			set
			{
				Image_0 = value;
				UpdateBitmapFromForm(false);
			}
		}

		private Font Ft = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);

		public override Font Font
		{
			get { return Ft; }
			set
			{
				Ft = value;
				UpdateBitmapFromForm(false);
			}
		}


		private SolidBrush Brs = new SolidBrush(Color.White);
		private Color Col0 = Color.Black;

		public override Color ForeColor
		{
			get { return Col0; }
			set
			{
				Col0 = value;
				Brs.Color = Col0;
				UpdateBitmapFromForm(false);
			}
		}

		private string StringLine0 = " PRÓ-PASSADA";

		public string Text0
		{
			get { return StringLine0; }
			set
			{
				StringLine0 = value;
				UpdateBitmapFromForm(false);
			}
		}

		private string StringLine1 = " A caminho.. ";

		public string Text1
		{
			get { return StringLine1; }
			set
			{
				StringLine1 = value;
				UpdateBitmapFromForm(false);
			}
		}

		private int TextAdjustment = -4;

		public int TextMargeInter
		{
			get { return TextAdjustment; }
			set
			{
				TextAdjustment = value;
				UpdateBitmapFromForm(false);
			}
		}

		private bool PocitionHorzCenter = true;

		public bool PocitionToCenterHor
		{
			get { return PocitionHorzCenter; }
			set
			{
				PocitionHorzCenter = value;
				UpdateBitmapFromForm(false);
			}
		}

		private int PocitionVertUpper = 20;

		public int PocitionMarginHor
		{
			get { return PocitionVertUpper; }
			set
			{
				PocitionVertUpper = value;
				UpdateBitmapFromForm(false);
			}
		}

		private void Ev_Resize(Object sender, System.EventArgs e)
		{
			// The new bitmap is made before the old one and its Graphics are disposed. The earlier
			// picture is not copied but redrawn from the image and text.
			Bitmap nuevo = new Bitmap(Width, Height);
			if (mGraphics != null)
				mGraphics.Dispose();
			if (mBitmap != null)
				mBitmap.Dispose();
			mBitmap = nuevo;
			mGraphics = Graphics.FromImage(mBitmap);

			UpdateBitmapFromForm(false);
		}

		#endregion

		#endregion

		#region Events

		//=================================================================
		private int PropDifference;

		private void Ev_MouseDown(Object sender, MouseEventArgs e)
		{
			// Zeroing the difference keeps an earlier press from carrying over. While pressed, the
			// text is drawn on plain BackColor without the image.
			PropDaUno = PropCurrent;
			PropActiveFlag = true;
			PropDifference = 0;
			UpdateBitmapFromForm(true);
		}

		private void Ev_MouseUp(Object sender, MouseEventArgs e)
		{
			PropDaTres = PropCurrent;
			PropActiveFlag = false;
			UpdateBitmapFromForm(false);

			// Strictly less than. Press at 1000 and release at 3400 gives exactly 2400, which
			// raises neither event. If no TimerCurrent value arrived during the press, the
			// difference stays 0 and Event1Sec fires.
			if (PropDifference < PropTimerSetMs)
			{
				OnEvent1Sec(EventArgs.Empty);
			}
		}

		//=================================================================

		#endregion
	}
}
#pragma warning restore 1591
