/*
 * A key control that draws its face onto an offscreen bitmap and copies it to the screen in
 * OnPaint. Setters that change text, font, origin or mode call CalculatePositionTexts and then
 * MakeTecla; colour and image setters only redraw, since they leave text sizes unchanged. In
 * normal mode the key shows a background image with a value and unit. In display mode
 * (ModoDisplay) it shows a centred title, value and unit taken from a CItemData list that
 * SelectItem, RotateItem and UpdateDato step through or change. Holding the key past TimerSetMs
 * raises Event3Sec, timed by ticks pushed in through TimerCurrent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace _TeclaFP
{
	/// <summary>
	/// One entry of the key's item list: the title, value and unit shown together in display mode.
	/// </summary>
	[Serializable]
	public class CItemData
	{
		private string _Titulo;

		private string _Dato;

		private string _Unidad;

		public string Titulo
		{
			get
			{
				return _Titulo;
			}
			set
			{
				_Titulo = value;
			}
		}

		public string Dato
		{
			get
			{
				return _Dato;
			}
			set
			{
				_Dato = value;
			}
		}

		public string Unidad
		{
			get
			{
				return _Unidad;
			}
			set
			{
				_Unidad = value;
			}
		}

		public CItemData(string Titulo, string Dato, string Unidad)
		{
			this.Titulo = Titulo;
			this.Dato = Dato;
			this.Unidad = Unidad;
		}
	}

	public class TeclaFP : UserControl
	{
		private IContainer components;

		private Bitmap myBitmap;

		private Graphics myGraphics;

		public TeclaFP()
		{
			this.InitializeComponent();
			// The bitmap matches the control's size here, and TeclaFP_Resize replaces it on every
			// size change; all drawing goes through myGraphics.
			this.myBitmap = new Bitmap(base.Width, base.Height);
			this.myGraphics = Graphics.FromImage(this.myBitmap);
			this.CalculatePositionTexts();
			this.MakeTecla();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// The text brushes belong to this control and are replaced by the colour setters, so
			// they are disposed here with the bitmap and its Graphics.
			if (disposing)
			{
				if (this.myGraphics != null)
				{
					this.myGraphics.Dispose();
				}
				if (this.myBitmap != null)
				{
					this.myBitmap.Dispose();
				}
				this.TextTitleBrush.Dispose();
				this.TextDatoBrush.Dispose();
				this.TextUnidadBrush.Dispose();
				this.TextDatoBrush2.Dispose();
				this.TextUnidadBrush2.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TeclaFP));
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.FromArgb(255, 255, 192);
			base.Name = "TeclaFP";
			resources.ApplyResources(this, "$this");
			base.MouseDown += new MouseEventHandler(this.TeclaFP_MouseDown);
			base.Resize += new EventHandler(this.TeclaFP_Resize);
			base.MouseUp += new MouseEventHandler(this.TeclaFP_MouseUp);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Position and measured size of each text, in pixels of the control.
		/// </summary>
		public class CPositionTexts
		{
			public float TitleX;
			public float TitleY;
			public float TitleHeight;
			public float TitleWidth;
			public float DatoX;
			public float DatoY;
			public float DatoHeight;
			public float DatoWidth;
			public float UnidadX;
			public float UnidadY;
			public float UnidadHeight;
			public float UnidadWidth;
		}
		/// <summary>
		/// Pos holds normal-mode positions, of which only the Dato and Unidad fields are filled;
		/// Pos2 holds display-mode positions for all three texts.
		/// </summary>
		private CPositionTexts Pos = new CPositionTexts();
		private CPositionTexts Pos2 = new CPositionTexts();
		/// <summary>
		/// Origin Y values are the top of each text in pixels; X is always computed by centring.
		/// </summary>
		private int TitleOrigenY = 55;
		private SolidBrush TextTitleBrush = new SolidBrush(Color.Black);
		private Font TitleFont = new Font("Microsoft Sans Serif", 14f, FontStyle.Bold);
		private Color _TitleColor = Color.White;
		private string _TitleText = "Título";
		private int DatoOrigenY = 55;
		private Font DatoFont = new Font("Microsoft Sans Serif", 14f, FontStyle.Bold);
		private SolidBrush TextDatoBrush = new SolidBrush(Color.Black);
		private Color _DatoColor = Color.White;
		private SolidBrush TextUnidadBrush = new SolidBrush(Color.White);
		private Color _UnidadColor = Color.White;
		private string _UnidadText = "Unidad";
		private Font UnidadFont = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold);
		private int UnidadOrigenY = 65;
		/// <summary>
		/// Fields with suffix 2 are the normal-mode value and unit, exposed as the Dato0 and Unit0
		/// properties; the unsuffixed Dato and Unidad fields serve display mode.
		/// </summary>
		private int DatoOrigenY2 = 55;
		private Font DatoFont2 = new Font("Microsoft Sans Serif", 14f, FontStyle.Bold);
		private SolidBrush TextDatoBrush2 = new SolidBrush(Color.White);
		private Color _DatoColor2 = Color.White;
		private SolidBrush TextUnidadBrush2 = new SolidBrush(Color.Black);
		private Color _UnidadColor2 = Color.White;
		private string _UnidadText2 = "Unidad";
		private Font UnidadFont2 = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold);
		private int UnidadOrigenY2 = 65;
		private bool _EnabledTurnText;
		private string _DatoText = "Título";
		/// <summary>
		/// ItemIndex selects the entry used by ModoDisplay, UpdateDato and RotateItem.
		/// </summary>
		private List<CItemData> _Items = new List<CItemData>();
		public int ItemIndex;
		private ImageList _Imagenes = new ImageList();
		private bool _ModoDisplay;
		private bool _SelectImage;
		private Image _ImageBack1;
		private Image _ImageBack2;
		private Image _ImageAux;
		/// <summary>
		/// Gap in pixels between the end of the normal-mode value and its unit.
		/// </summary>
		private int _MargenInterTexts = 1;
		public int Title1OrigenY
		{
			get
			{
				return this.TitleOrigenY;
			}
			set
			{
				this.TitleOrigenY = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public Font Title1Font
		{
			get
			{
				return this.TitleFont;
			}
			set
			{
				this.TitleFont = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public Color Title1Color
		{
			get
			{
				return this._TitleColor;
			}
			set
			{
				this._TitleColor = value;
				// The old brush is disposed before it is replaced. A colour change needs no
				// remeasure, so only MakeTecla runs.
				this.TextTitleBrush.Dispose();
				this.TextTitleBrush = new SolidBrush(this._TitleColor);
				this.MakeTecla();
			}
		}

		public string Title1Text
		{
			get
			{
				return this._TitleText;
			}
			set
			{
				this._TitleText = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public int Dato1OrigenY
		{
			get
			{
				return this.DatoOrigenY;
			}
			set
			{
				this.DatoOrigenY = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public Font Dato1Font
		{
			get
			{
				return this.DatoFont;
			}
			set
			{
				this.DatoFont = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public Color Dato1Color
		{
			get
			{
				return this._DatoColor;
			}
			set
			{
				this._DatoColor = value;
				this.TextDatoBrush.Dispose();
				this.TextDatoBrush = new SolidBrush(this._DatoColor);
				this.MakeTecla();
			}
		}

		public Color Unit1Color
		{
			get
			{
				return this._UnidadColor;
			}
			set
			{
				this._UnidadColor = value;
				this.TextUnidadBrush.Dispose();
				this.TextUnidadBrush = new SolidBrush(this._UnidadColor);
				this.MakeTecla();
			}
		}

		public string Unit1Text
		{
			get
			{
				return this._UnidadText;
			}
			set
			{
				this._UnidadText = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public Font Unit1Font
		{
			get
			{
				return this.UnidadFont;
			}
			set
			{
				this.UnidadFont = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public int Unit1OrigenY
		{
			get
			{
				return this.UnidadOrigenY;
			}
			set
			{
				this.UnidadOrigenY = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public int Dato0OrigenY
		{
			get
			{
				return this.DatoOrigenY2;
			}
			set
			{
				this.DatoOrigenY2 = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public Font Dato0Font
		{
			get
			{
				return this.DatoFont2;
			}
			set
			{
				this.DatoFont2 = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public Color Dato0Color
		{
			get
			{
				return this._DatoColor2;
			}
			set
			{
				this._DatoColor2 = value;
				this.TextDatoBrush2.Dispose();
				this.TextDatoBrush2 = new SolidBrush(this._DatoColor2);
				this.MakeTecla();
			}
		}

		public Color Unit0Color
		{
			get
			{
				return this._UnidadColor2;
			}
			set
			{
				this._UnidadColor2 = value;
				this.TextUnidadBrush2.Dispose();
				this.TextUnidadBrush2 = new SolidBrush(this._UnidadColor2);
				this.MakeTecla();
			}
		}

		public string Unit0Text
		{
			get
			{
				return this._UnidadText2;
			}
			set
			{
				this._UnidadText2 = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public Font Unit0Font
		{
			get
			{
				return this.UnidadFont2;
			}
			set
			{
				this.UnidadFont2 = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public int Unit0OrigenY
		{
			get
			{
				return this.UnidadOrigenY2;
			}
			set
			{
				this.UnidadOrigenY2 = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public bool EnabledTurnText
		{
			get
			{
				return this._EnabledTurnText;
			}
			set
			{
				this._EnabledTurnText = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public string DatoText
		{
			get
			{
				return this._DatoText;
			}
			set
			{
				this._DatoText = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		/// <summary>
		/// ItemIndex returns to 0 so it stays aligned with the emptied list; the texts on screen
		/// are left as they are.
		/// </summary>
		public void ClearItems()
		{
			this._Items.Clear();
			this.ItemIndex = 0;
		}

		public bool ModoDisplay
		{
			get
			{
				return this._ModoDisplay;
			}
			set
			{
				this._ModoDisplay = value;
				// Turning display mode on loads the current item; each of those setters already
				// measures and draws, and the two calls after the if repeat this for the new mode.
				// An empty list keeps the current texts.
				if (this._ModoDisplay && this._Items.Count > 0)
				{
					this.Title1Text = this._Items[this.ItemIndex].Titulo;
					this.DatoText = this._Items[this.ItemIndex].Dato;
					this.Unit1Text = this._Items[this.ItemIndex].Unidad;
				}
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		public ImageList Imagenes
		{
			get
			{
				return this._Imagenes;
			}
			set
			{
				this._Imagenes = value;
				this.MakeTecla();
			}
		}

		public bool SelectImage
		{
			get
			{
				return this._SelectImage;
			}
			set
			{
				this._SelectImage = value;
				this.MakeTecla();
			}
		}

		public Image ImageBack1
		{
			get
			{
				return this._ImageBack1;
			}
			set
			{
				this._ImageBack1 = value;
				this.MakeTecla();
			}
		}

		public Image ImageBack2
		{
			get
			{
				return this._ImageBack2;
			}
			set
			{
				this._ImageBack2 = value;
				this.MakeTecla();
			}
		}

		public Image ImageAux
		{
			get
			{
				return this._ImageAux;
			}
			set
			{
				this._ImageAux = value;
				this.MakeTecla();
			}
		}

		public int MargenInterTexts
		{
			get
			{
				return this._MargenInterTexts;
			}
			set
			{
				this._MargenInterTexts = value;
				this.CalculatePositionTexts();
				this.MakeTecla();
			}
		}

		private void TeclaFP_Resize(object sender, EventArgs e)
		{
			// A zero-size control would make the Bitmap constructor throw, so the old bitmap is
			// kept until the size is positive again.
			if (base.Width <= 0 || base.Height <= 0)
			{
				return;
			}
			if (this.myGraphics != null)
			{
				this.myGraphics.Dispose();
			}
			if (this.myBitmap != null)
			{
				this.myBitmap.Dispose();
			}
			// Graphics and bitmap are recreated together because myGraphics draws into myBitmap,
			// and positions are remeasured because centring depends on Width.
			this.myBitmap = new Bitmap(base.Width, base.Height);
			this.myGraphics = Graphics.FromImage(this.myBitmap);
			this.CalculatePositionTexts();
			this.MakeTecla();
		}

        /*
 * Overrides the method in the base class to do nothing, which
 * removes the default background painting for the control.
 */
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}
        
        /*
         * Overrides the method in the base class to paint the 
         * bitmap, containing everything already drawn, to the control.
         */
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawImage(this.myBitmap, 0, 0);
			base.OnPaint(e);
		}

		private void CalculatePositionTexts()
		{
			// Normal mode measures only the value, with the Dato0 font, centres it and starts the
			// unit right after it; e.g. Width 200 and a 60 px value give DatoX = 70 and, with
			// MargenInterTexts 1, UnidadX = 131. A measuring failure keeps the previous positions.
			if (!this._ModoDisplay)
			{
				try
				{
					this.Pos.DatoHeight = this.myGraphics.MeasureString(this._DatoText, this.DatoFont2).Height;
					this.Pos.DatoWidth = this.myGraphics.MeasureString(this._DatoText, this.DatoFont2).Width;
					this.Pos.DatoY = (float)this.DatoOrigenY2;
					this.Pos.DatoX = ((float)base.Width - this.Pos.DatoWidth) / 2f;
					this.Pos.UnidadX = this.Pos.DatoX + this.Pos.DatoWidth + (float)this._MargenInterTexts;
					this.Pos.UnidadY = (float)this.UnidadOrigenY2;
					return;
				}
				catch
				{
					return;
				}
			}
			try
			{
				// Display mode centres title, value and unit independently on the control width.
				this.Pos2.TitleHeight = this.myGraphics.MeasureString(this._TitleText, this.TitleFont).Height;
				this.Pos2.TitleWidth = this.myGraphics.MeasureString(this._TitleText, this.TitleFont).Width;
				this.Pos2.TitleY = (float)this.TitleOrigenY;
				this.Pos2.TitleX = ((float)base.Width - this.Pos2.TitleWidth) / 2f;
				this.Pos2.DatoHeight = this.myGraphics.MeasureString(this._DatoText, this.DatoFont).Height;
				this.Pos2.DatoWidth = this.myGraphics.MeasureString(this._DatoText, this.DatoFont).Width;
				this.Pos2.DatoY = (float)this.DatoOrigenY;
				this.Pos2.DatoX = ((float)base.Width - this.Pos2.DatoWidth) / 2f;
				this.Pos2.UnidadHeight = this.myGraphics.MeasureString(this._UnidadText, this.UnidadFont).Height;
				this.Pos2.UnidadWidth = this.myGraphics.MeasureString(this._UnidadText, this.UnidadFont).Width;
				this.Pos2.UnidadX = ((float)base.Width - this.Pos2.UnidadWidth) / 2f;
				this.Pos2.UnidadY = (float)this.UnidadOrigenY;
			}
			catch
			{
			}
		}

		private void MakeTecla()
		{
			//рисуем
			if (!this._ModoDisplay)
			{
				try
				{
					// The bitmap is cleared before the background is stretched over the client
					// area. SelectImage picks ImageBack2 instead of ImageBack1, and a null image
					// leaves plain BackColor.
					this.myGraphics.Clear(this.BackColor);
					//если не меняем картинку
					if (!this._SelectImage)
					{
						if (this._ImageBack1 != null)
						{
							this.myGraphics.DrawImage(this._ImageBack1, base.ClientRectangle, new Rectangle(0, 0, this._ImageBack1.Width, this._ImageBack1.Height), GraphicsUnit.Pixel);
						}
					}
					else if (this._ImageBack2 != null)
					{
						this.myGraphics.DrawImage(this._ImageBack2, base.ClientRectangle, new Rectangle(0, 0, this._ImageBack2.Width, this._ImageBack2.Height), GraphicsUnit.Pixel);
					}
					this.myGraphics.DrawString(this._DatoText, this.DatoFont2, this.TextDatoBrush2, this.Pos.DatoX, this.Pos.DatoY);
					this.myGraphics.DrawString(this._UnidadText2, this.UnidadFont2, this.TextUnidadBrush2, this.Pos.UnidadX, this.Pos.UnidadY);
					// Invalidate makes OnPaint copy the finished bitmap; if drawing fails, the old
					// picture stays.
					base.Invalidate();
					return;
				}
				catch
				{
					return;
				}
			}
			try
			{
				// ImageAux is drawn over the existing bitmap without clearing, so only the pixels
				// it paints are replaced.
				if (this._ImageAux != null)
				{
					this.myGraphics.DrawImage(this._ImageAux, base.ClientRectangle, new Rectangle(0, 0, this._ImageAux.Width, this._ImageAux.Height), GraphicsUnit.Pixel);
				}
				else
				{
					this.myGraphics.Clear(this.BackColor);
				}
				this.myGraphics.DrawString(this._TitleText, this.TitleFont, this.TextTitleBrush, this.Pos2.TitleX, this.Pos2.TitleY);
				this.myGraphics.DrawString(this._DatoText, this.DatoFont, this.TextDatoBrush, this.Pos2.DatoX, this.Pos2.DatoY);
				this.myGraphics.DrawString(this._UnidadText, this.UnidadFont, this.TextUnidadBrush, this.Pos2.UnidadX, this.Pos2.UnidadY);
				base.Invalidate();
			}
			catch
			{
			}
		}

		public void UpdateDato(int IndexItem, string Dato)
		{
			try
			{
				// Index -1 changes only the shown value and leaves the items alone. Otherwise the
				// item is updated, and the screen changes only when that item is current; an index
				// outside the list throws and is ignored.
				if (IndexItem == -1)
				{
					this.DatoText = Dato;
				}
				else
				{
					this._Items[IndexItem].Dato = Dato;
					if (this.ItemIndex == IndexItem)
					{
						this.DatoText = Dato;
					}
				}
			}
			catch
			{
			}
		}

		public void UpdateDato(int IndexItem, string Dato, string Unit)
		{
			try
			{
				if (IndexItem == -1)
				{
					this.DatoText = Dato;
				}
				else
				{
					this._Items[IndexItem].Dato = Dato;
					if (this.ItemIndex == IndexItem)
					{
						if (!this._ModoDisplay)
						{
							// The unit goes straight into the current mode's field, so the single
							// remeasure and redraw from DatoText below picks it up.
							this._UnidadText2 = Unit;
						}
						else
						{
							this._UnidadText = Unit;
						}
						this.DatoText = Dato;
					}
				}
			}
			catch
			{
			}
		}

		public void UpdateDato(int IndexItem, string Titulo, string Dato, string Unit)
		{
			try
			{
				if (IndexItem == -1)
				{
					this.DatoText = Dato;
				}
				else
				{
					this._Items[IndexItem].Dato = Dato;
					this._Items[IndexItem].Titulo = Titulo;
					this._Items[IndexItem].Unidad = Unit;
					if (this.ItemIndex == IndexItem)
					{
						// In normal mode the new title is only stored in the item, since that mode
						// draws no title.
						if (!this._ModoDisplay)
						{
							this._UnidadText2 = Unit;
						}
						else
						{
							this._UnidadText = Unit;
							this._TitleText = Titulo;
						}
						this.DatoText = Dato;
					}
				}
			}
			catch
			{
			}
		}

		public void SelectItem(int Index)
		{
			try
			{
				// ItemIndex changes last, so an invalid Index throws on the first read and leaves
				// everything unchanged. Title and unit go to the display-mode fields, so in normal
				// mode only the value changes on screen.
				this.Title1Text = this._Items[Index].Titulo;
				this.DatoText = this._Items[Index].Dato;
				this.Unit1Text = this._Items[Index].Unidad;
				this.ItemIndex = Index;
			}
			catch
			{
			}
		}

		public void RotateItem()
		{
			try
			{
				// Wraps to the first item; e.g. with 3 items, index 2 moves to 0. With an empty
				// list the index becomes 0, and reading item 0 throws, which is ignored.
				this.ItemIndex++;
				if (this.ItemIndex >= this._Items.Count)
				{
					this.ItemIndex = 0;
				}
				this.Title1Text = this._Items[this.ItemIndex].Titulo;
				this.DatoText = this._Items[this.ItemIndex].Dato;
				this.Unit1Text = this._Items[this.ItemIndex].Unidad;
			}
			catch
			{
			}
		}

		public void AddItem(string Titulo, string Dato, string Unidad)
		{
			this._Items.Add(new CItemData(Titulo, Dato, Unidad));
		}

		public event EventHandler Event3Sec;

		protected virtual void OnEvent3Sec(EventArgs e)
		{
			if (this.Event3Sec != null)
			{
				this.Event3Sec(this, e);
			}
		}

		/// <summary>
		/// OldTimerEnabled is true while a press is being timed, TimerOld is the tick at MouseDown
		/// and CurrentTimer the latest tick received.
		/// </summary>
		private bool OldTimerEnabled;

		private int TimerOld;

		private int CurrentTimer;

		private double _TimerSetMs = 2400.0;

		public double TimerSetMs
		{
			get
			{
				return this._TimerSetMs;
			}
			set
			{
				this._TimerSetMs = value;
			}
		}

		public int TimerCurrent
		{
			set
			{
				this.CurrentTimer = value;
				// Elapsed ticks since the press; e.g. pressed at 1000 with TimerSetMs 2400, the
				// update with 3401 fires Event3Sec once and stops timing. Past 5000 ticks timing
				// stops silently, so a TimerSetMs of 5000 or more fires only when one update jumps
				// past it.
				int num = this.CurrentTimer - this.TimerOld;
				if (this.OldTimerEnabled)
				{
					if ((double)num > this._TimerSetMs && this.OldTimerEnabled)
					{
						this.OldTimerEnabled = false;
						this.OnEvent3Sec(EventArgs.Empty);
					}
					if (num > 5000)
					{
						this.OldTimerEnabled = false;
						return;
					}
				}
			}
		}

		private void TeclaFP_MouseDown(object sender, MouseEventArgs e)
		{
			// Timing starts from the last tick received, so a press is measured only as finely as
			// TimerCurrent is updated.
			this.TimerOld = this.CurrentTimer;
			this.OldTimerEnabled = true;
		}

		private void TeclaFP_MouseUp(object sender, MouseEventArgs e)
		{
			// Releasing before the limit cancels the timing and raises nothing.
			this.OldTimerEnabled = false;
		}
	}
}
