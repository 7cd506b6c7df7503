/*
 * A Windows Forms control that draws a key-like panel: one or two horizontally centred titles,
 * then a value and its unit centred together as one group. All drawing goes into an offscreen
 * bitmap, and OnPaint only copies that bitmap to the screen. UpdatePocition measures each string
 * with the bitmap's Graphics and stores sizes and left offsets in mPositionTexts; Draw then paints
 * the background and texts at those offsets. Most setters re-layout and redraw only while
 * mModeEdit is true. The Title0Text, Title1Text, Dato and ModeEdit setters re-layout and redraw in
 * every mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using CargarNum = CMensajesFP.CEnterValue;
namespace _TeclaConfIbTdLight;


public class TeclaConfIbTdLight : UserControl
{
	/// <summary>
	/// Measured text sizes and computed X offsets, written by UpdatePocition and read by Draw;
	/// vertical positions come from the separate m…Y fields instead.
	/// </summary>
	public class CPositionTexts
	{
		public float Title0X;

		public float Title0Y;

		public float Title0Height;

		public float Title0Width;

		public float Title1X;

		public float Title1Y;

		public float Title1Height;

		public float Title1Width;

		public float DatoX;

		public float DatoY;

		public float DatoHeight;

		public float DatoWidth;

		public float UnitX;

		public float UnitY;

		public float UnitHeight;

		public float UnitWidth;

		public float IconoY;

		public float IconoX;
	}


	private SizeF mSizeSacal = new SizeF(1f, 1f);

	/// <summary>
	/// Pixel gap between the value and its unit, included when the pair is centred.
	/// </summary>
	private int mMargenDatoUnit = 2;

	private Image mImageBack0;

	private int mTitle0Y = 12;

	private string mTitle0Text = "Text0";

	private int mTitle0Num = 1;

	private Font mTitle0Font = new Font("Arial", 14f, FontStyle.Bold);

	private SolidBrush mTitle0Brush = new SolidBrush(Color.White);

	private Color mTitle0Color = Color.White;

	private bool mTitle1Enabled = false;

	private int mTitle1Y = 5;

	private string mTitle1Text = string.Empty;

	private int mTitle1Num = 1;

	private Font mTitle1Font = new Font("Arial", 14f, FontStyle.Bold);

	private SolidBrush mTitle1Brush = new SolidBrush(Color.White);

	private Color mTitle1Color = Color.White;

	private int mDatoY = 55;

	private string mDato = "Dato";

	private Font mDatoFont = new Font("Arial", 28f, FontStyle.Bold);

	private SolidBrush mDatoBrush = new SolidBrush(Color.Black);

	private Color mDatoColor = Color.Black;

	private int mUnitY = 72;

	private string mUnitText = "Unit";

	private int mUnitNum = 1;

	private Font mUnitFont = new Font("Arial", 14f, FontStyle.Bold);

	private SolidBrush mUnitBrush = new SolidBrush(Color.Black);

	private Color mUnitColor = Color.Black;

	private CPositionTexts mPositionTexts = new CPositionTexts();

	private bool mModeEdit;

	private IContainer components;

	/// <summary>
	/// Offscreen buffer; g draws into bm, and both are replaced together whenever the control is
	/// resized.
	/// </summary>
	private Bitmap bm;

	private Graphics g;

	public int MargenDatoUnit
	{
		get
		{
			return mMargenDatoUnit;
		}
		set
		{
			mMargenDatoUnit = value;
			// Outside edit mode the new value is stored but not shown until something calls
			// UpdateAll, the control is resized, or a text setter runs.
			if (mModeEdit)
			{
				UpdatePocition();
				Draw();
			}
		}
	}

	public Image ImageBack0
	{
		get
		{
			return mImageBack0;
		}
		set
		{
			mImageBack0 = value;
			if (mModeEdit)
			{
				Draw();
			}
		}
	}

	public int Title0Y
	{
		get
		{
			return mTitle0Y;
		}
		set
		{
			mTitle0Y = value;
			if (mModeEdit)
			{
				UpdatePocition();
				Draw();
			}
		}
	}

	public string Title0Text
	{
		get
		{
			return mTitle0Text;
		}
		set
		{
			mTitle0Text = value;
			UpdatePocition();
			Draw();
		}
	}

	public int Title0Num
	{
		get
		{
			return mTitle0Num;
		}
		set
		{
			mTitle0Num = value;
		}
	}

	public Font Title0Font
	{
		get
		{
			return mTitle0Font;
		}
		set
		{
			mTitle0Font = value;
			if (mModeEdit)
			{
				UpdatePocition();
				Draw();
			}
		}
	}

	public Color Title0Color
	{
		get
		{
			return mTitle0Color;
		}
		set
		{
			mTitle0Color = value;
			// A SolidBrush keeps the colour it was built with, so changing colour means building a
			// new brush; the old one is disposed to free its GDI handle.
			mTitle0Brush.Dispose();
			mTitle0Brush = new SolidBrush(mTitle0Color);
			if (mModeEdit)
			{
				UpdatePocition();
				Draw();
			}
		}
	}

	public bool Title1Enabled
	{
		get
		{
			return mTitle1Enabled;
		}
		set
		{
			mTitle1Enabled = value;
			// Enabling Title1 moves Title0 up to 5 and puts Title1 at 25 so the two titles stack.
			// Disabling it puts Title0 back at 12. Any custom Title0Y or Title1Y set earlier is
			// overwritten.
			if (!mTitle1Enabled)
			{
				mTitle0Y = 12;
			}
			else
			{
				mTitle0Y = 5;
				mTitle1Y = 25;
			}
			if (mModeEdit)
			{
				UpdatePocition();
				Draw();
			}
		}
	}

	public int Title1Y
	{
		get
		{
			return mTitle1Y;
		}
		set
		{
			mTitle1Y = value;
			if (mModeEdit)
			{
				UpdatePocition();
				Draw();
			}
		}
	}

	public string Title1Text
	{
		get
		{
			return mTitle1Text;
		}
		set
		{
			mTitle1Text = value;
			UpdatePocition();
			Draw();
		}
	}

	public int Title1Num
	{
		get
		{
			return mTitle1Num;
		}
		set
		{
			mTitle1Num = value;
		}
	}

	public Font Title1Font
	{
		get
		{
			return mTitle1Font;
		}
		set
		{
			mTitle1Font = value;
			if (mModeEdit)
			{
				UpdatePocition();
				Draw();
			}
		}
	}

	public Color Title1Color
	{
		get
		{
			return mTitle1Color;
		}
		set
		{
			mTitle1Color = value;
			mTitle1Brush.Dispose();
			mTitle1Brush = new SolidBrush(mTitle1Color);
			if (mModeEdit)
			{
				Draw();
			}
		}
	}

	public int DatoY
	{
		get
		{
			return mDatoY;
		}
		set
		{
			mDatoY = value;
			if (mModeEdit)
			{
				UpdatePocition();
				Draw();
			}
		}
	}

	public string Dato
	{
		get
		{
			return mDato;
		}
		set
		{
			mDato = value;
			UpdatePocition();
			Draw();
		}
	}

	public Font DatoFont
	{
		get
		{
			return mDatoFont;
		}
		set
		{
			mDatoFont = value;
			if (mModeEdit)
			{
				UpdatePocition();
				Draw();
			}
		}
	}

	public Color DatoColor
	{
		get
		{
			return mDatoColor;
		}
		set
		{
			mDatoColor = value;
			mDatoBrush.Dispose();
			mDatoBrush = new SolidBrush(mDatoColor);
			if (mModeEdit)
			{
				Draw();
			}
		}
	}

	public int UnitY
	{
		get
		{
			return mUnitY;
		}
		set
		{
			mUnitY = value;
			if (mModeEdit)
			{
				UpdatePocition();
				Draw();
			}
		}
	}

	public string UnitText
	{
		get
		{
			return mUnitText;
		}
		set
		{
			mUnitText = value;
			if (mModeEdit)
			{
				UpdatePocition();
				Draw();
			}
		}
	}

	public int UnitNum
	{
		get
		{
			return mUnitNum;
		}
		set
		{
			mUnitNum = value;
		}
	}

	public Font UnitFont
	{
		get
		{
			return mUnitFont;
		}
		set
		{
			mUnitFont = value;
			if (mModeEdit)
			{
				UpdatePocition();
				Draw();
			}
		}
	}

	public Color UnitColor
	{
		get
		{
			return mUnitColor;
		}
		set
		{
			mUnitColor = value;
			mUnitBrush.Dispose();
			mUnitBrush = new SolidBrush(mUnitColor);
			if (mModeEdit)
			{
				Draw();
			}
		}
	}

	public bool ModeEdit
	{
		get
		{
			return mModeEdit;
		}
		set
		{
			mModeEdit = value;
			UpdatePocition();
			Draw();
		}
	}


	public TeclaConfIbTdLight()
	{
		InitializeComponent();
		// The buffer starts at the size set by InitializeComponent. Setting ModeEdit runs its
		// setter, which does the first layout and draw.
		bm = new Bitmap(base.Width, base.Height);
		g = Graphics.FromImage(bm);
		ModeEdit = false;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		// Releases the buffer, its Graphics and the four brushes this control owns.
		if (disposing)
		{
			g?.Dispose();
			bm?.Dispose();
			mTitle0Brush.Dispose();
			mTitle1Brush.Dispose();
			mDatoBrush.Dispose();
			mUnitBrush.Dispose();
		}
		base.Dispose(disposing);
	}


	private void TeclaConfIbTdLight_Resize(object sender, EventArgs e)
	{
		// Bitmap cannot be built with a zero or negative size, such as during minimising, so the
		// old buffer is kept until a real size arrives.
		if (base.Width <= 0 || base.Height <= 0)
		{
			return;
		}
		// The Graphics draws into the bitmap, so it is disposed first.
		g?.Dispose();
		bm?.Dispose();
		bm = new Bitmap(base.Width, base.Height);
		g = Graphics.FromImage(bm);
		UpdatePocition();
		Draw();
	}

	public bool EditNumber(string Title, string Value)
	{
		CargarNum cargarNum = new CargarNum(Title, Value);
		cargarNum.ShowDialog();
		if (cargarNum.Resu)
		{
			try
			{
				Convert.ToDouble(cargarNum.ResuValue);
				Dato = cargarNum.ResuValue;
			}
			catch (Exception)
			{
				cargarNum.Resu = false;
			}
		}
		bool resu = cargarNum.Resu;
		cargarNum.Close();
		cargarNum.Dispose();
		UpdateAll();
		return resu;
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		// Only copies the prepared buffer; all real drawing happens in Draw.
		e.Graphics.DrawImage(bm, 0, 0);
		base.OnPaint(e);
	}

	/// <summary>
	/// Left empty so the background is not erased before the buffer is copied, which avoids
	/// flicker.
	/// </summary>
	protected override void OnPaintBackground(PaintEventArgs e)
	{
	}

	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(TeclaConfIbTdLight));
		SuspendLayout();
		base.AutoScaleDimensions = new SizeF(96f, 96f);
		base.AutoScaleMode = AutoScaleMode.Dpi;
		BackColor = Color.FromArgb(255, 255, 192);
		base.Name = "TeclaConfIbTdLight";
		componentResourceManager.ApplyResources(this, "$this");
		base.Resize += TeclaConfIbTdLight_Resize;
		ResumeLayout(performLayout: false);
	}

	public void UpdatePocition()
	{
		try
		{
			// Each title is centred: with a control width of 100 and a text width of 60, X is (100
			// - 60) / 2 = 20. Text wider than the control gets a negative X and is clipped on both
			// sides.
			mPositionTexts.Title0Height = g.MeasureString(mTitle0Text, mTitle0Font).Height;
			mPositionTexts.Title0Width = g.MeasureString(mTitle0Text, mTitle0Font).Width;
			mPositionTexts.Title0X = (float)(base.Width - mPositionTexts.Title0Width) / 2f;
			mPositionTexts.Title1Height = g.MeasureString(mTitle1Text, mTitle1Font).Height;
			mPositionTexts.Title1Width = g.MeasureString(mTitle1Text, mTitle1Font).Width;
			mPositionTexts.Title1X = (float)(base.Width - mPositionTexts.Title1Width) / 2f;
			mPositionTexts.DatoHeight = g.MeasureString(mDato, mDatoFont).Height;
			mPositionTexts.DatoWidth = g.MeasureString(mDato, mDatoFont).Width;
			mPositionTexts.UnitHeight = g.MeasureString(mUnitText, mUnitFont).Height;
			mPositionTexts.UnitWidth = g.MeasureString(mUnitText, mUnitFont).Width;
			// The value and unit are centred as one block. With width 120, value 50, gap 2 and
			// unit 28, DatoX = (120 - 50 - 2 - 28) / 2 = 20 and UnitX = 20 + 50 + 2 = 72.
			mPositionTexts.DatoX = (float)(base.Width - mPositionTexts.DatoWidth - (float)mMargenDatoUnit - mPositionTexts.UnitWidth) / 2f;
			mPositionTexts.UnitX = mPositionTexts.DatoX + mPositionTexts.DatoWidth + (float)mMargenDatoUnit;
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The background is painted first so the texts land on top of it. Invalidate then queues
	/// OnPaint to show the new buffer. Any exception is swallowed, leaving the previous image on
	/// screen.
	/// </summary>
	private void Draw()
	{
		try
		{
			if (mImageBack0 != null)
			{
				g.DrawImage(mImageBack0, 0, 0);
			}
			else
			{
				g.Clear(BackColor);
			}
			g.DrawString(mTitle0Text, mTitle0Font, mTitle0Brush, mPositionTexts.Title0X, mTitle0Y);
			// Title1's position is computed even when it is disabled, but it is only drawn when
			// enabled.
			if (mTitle1Enabled)
			{
				g.DrawString(mTitle1Text, mTitle1Font, mTitle1Brush, mPositionTexts.Title1X, mTitle1Y);
			}
			g.DrawString(mDato, mDatoFont, mDatoBrush, mPositionTexts.DatoX, mDatoY);
			g.DrawString(mUnitText, mUnitFont, mUnitBrush, mPositionTexts.UnitX, mUnitY);
			Invalidate();
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Re-lays out and redraws in every mode. Call it after changing properties outside edit mode.
	/// </summary>
	public void UpdateAll()
	{
		UpdatePocition();
		Draw();
	}
}
