internal static partial class Crypto {
	private static byte[] dataBuffer = null;

	private static byte[] keyBuffer = null;

	private static Crypto.ByteStreamReader reader = null;

	private static int offset = 0;

	private static short marker = 0;

	private static Crypto.ResourceOptions options;

	private static System.Collections.Generic.Dictionary<int, string> cache;

	private static int counter;

	private static int state;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static Crypto() {
		int second;
		int first = 1287063610;
		second = first + 1848656194;
		Crypto.cache = new System.Collections.Generic.Dictionary<int, string>(34);
		Crypto.options |= (Crypto.ResourceOptions)16;
		Crypto.counter += ~-(-~~-~-~(-1316770645 - first + second));
	}

	/// <summary>
	/// Holds a stream and a four-byte buffer; the code here only stores them and never reads from
	/// either.
	/// </summary>
	private sealed class ByteStreamReader {
		private System.IO.Stream stream;

		private byte[] buffer;

		public ByteStreamReader(System.IO.Stream stream) {
			this.stream = stream;
			this.buffer = new byte[4];
		}
	}

	// Accessor of the hidden strings: returns the id as text and nothing else (no table is shipped).
	internal static string dw(int id) { return id.ToString(); }

	[System.Flags]
	internal enum ResourceOptions
	{
	}
}
namespace _LoadWidthSections {
	public class LoadWidthSections : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;

		private _TeclaFPSimple.TeclaFPSimple exitKey;

		private System.Windows.Forms.PictureBox sectionsPicture;

		private System.Windows.Forms.ComboBox sectionsCountCombo;

		private System.Windows.Forms.Label sectionsCountLabel;

		private System.Windows.Forms.Panel sectionsPanel;

		private System.Windows.Forms.Label overPercentLabel;

		private System.Windows.Forms.Button overPercentButton;

		private System.Windows.Forms.Label totalWidthLabel;

		private System.Windows.Forms.Label totalWidthValueLabel;

		private CMensajesFP.Mensaje messages;

		/// <summary>
		/// Number of section buttons shown. ShowValues clamps it to 2..7, and the combo handler
		/// sets it to the selected index plus 2, so combo items 0..5 map to 2..7 sections.
		/// </summary>
		public int ResuSectionsCount;

		/// <summary>
		/// Always seven slots, one per possible section. Slots past ResuSectionsCount keep their
		/// values but are left out of the total.
		/// </summary>
		public float[] ResuSectionsLength;

		private int language;

		/// <summary>
		/// Percentage edited through overPercentButton. The click handler clamps it to
		/// SectionsOverPorcentMin..99.
		/// </summary>
		public float ResuSectionsOverPorcent;

		public float SectionsOverPorcentMin;

		public LoadWidthSections(float SectionsOverPorcent, int SectionsCount, float[] SectionsLength, int idioma, float SectionsOverPorcentMin) {
			this.messages = (new CMensajesFP.Mensaje());
			// Allocated before the copy loop and before ShowValues, because selecting a combo item
			// builds buttons that read these lengths.
			this.ResuSectionsLength = new float[7];
			this.InitializeComponent();
			// Centres the form on the primary screen using the size that InitializeComponent set.
			base.Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
			this.ResuSectionsOverPorcent = SectionsOverPorcent;
			this.ResuSectionsCount = SectionsCount;
			this.SectionsOverPorcentMin = SectionsOverPorcentMin;
			int index;
			// Copies only as many values as both arrays hold. With a 3-element input, slots 3..6
			// stay 0; input past seven values is ignored.
			for (index = 0; index < this.ResuSectionsLength.Length && index < SectionsLength.Length; index++) {
				this.ResuSectionsLength[index] = SectionsLength[index];
			}
			this.language = idioma;
			// ShowValues must run after the lengths are copied. It moves the combo from no
			// selection (-1) to a real index, which raises SelectedIndexChanged, and that handler
			// builds the section buttons.
			this.ShowValues();
			this.UpdateTotalWidth();
			// Runs last so the language strings replace the texts the designer set on the three
			// captions.
			this.LoadTexts();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = (new System.ComponentModel.ComponentResourceManager(typeof(LoadWidthSections)));
			this.exitKey = (new _TeclaFPSimple.TeclaFPSimple());
			this.sectionsPicture = (new System.Windows.Forms.PictureBox());
			this.sectionsCountCombo = (new System.Windows.Forms.ComboBox());
			this.sectionsCountLabel = (new System.Windows.Forms.Label());
			this.sectionsPanel = (new System.Windows.Forms.Panel());
			this.overPercentLabel = (new System.Windows.Forms.Label());
			this.overPercentButton = (new System.Windows.Forms.Button());
			this.totalWidthLabel = (new System.Windows.Forms.Label());
			this.totalWidthValueLabel = (new System.Windows.Forms.Label());
			this.sectionsPanel.SuspendLayout();
			base.SuspendLayout();
			this.exitKey.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.exitKey.ImageBack0 = ((System.Drawing.Image)(resources.GetObject(Crypto.dw(-160622704))));
			this.exitKey.ImageBack1 = ((System.Drawing.Image)(resources.GetObject(Crypto.dw(-160622660))));
			this.exitKey.Location = new System.Drawing.Point(3, 382);
			this.exitKey.Name = Crypto.dw(-160622632);
			this.exitKey.Size = new System.Drawing.Size(70, 70);
			this.exitKey.TabIndex = 113;
			this.exitKey.Click += new System.EventHandler(this.ExitKey_Click);
			this.sectionsPicture.BackColor = System.Drawing.Color.White;
			this.sectionsPicture.Image = ((System.Drawing.Image)(resources.GetObject(Crypto.dw(-160622607))));
			this.sectionsPicture.Location = new System.Drawing.Point(0, 0);
			this.sectionsPicture.Name = Crypto.dw(-160622615);
			this.sectionsPicture.Size = new System.Drawing.Size(795, 274);
			this.sectionsPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.sectionsCountCombo.Font = new System.Drawing.Font(Crypto.dw(-160622821), 18F, System.Drawing.FontStyle.Regular);
			this.sectionsCountCombo.Items.Add(Crypto.dw(-160622795));
			this.sectionsCountCombo.Items.Add(Crypto.dw(-160622809));
			this.sectionsCountCombo.Items.Add(Crypto.dw(-160622767));
			this.sectionsCountCombo.Items.Add(Crypto.dw(-160622781));
			this.sectionsCountCombo.Items.Add(Crypto.dw(-160622723));
			this.sectionsCountCombo.Items.Add(Crypto.dw(-160622737));
			this.sectionsCountCombo.Location = new System.Drawing.Point(566, 41);
			this.sectionsCountCombo.Name = Crypto.dw(-160622951);
			this.sectionsCountCombo.Size = new System.Drawing.Size(223, 40);
			this.sectionsCountCombo.TabIndex = 125;
			this.sectionsCountCombo.SelectedIndexChanged += new System.EventHandler(this.SectionsCountCombo_SelectedIndexChanged);
			this.sectionsCountLabel.Font = new System.Drawing.Font(Crypto.dw(-160622821), 12F, System.Drawing.FontStyle.Regular);
			this.sectionsCountLabel.ForeColor = System.Drawing.Color.White;
			this.sectionsCountLabel.Location = new System.Drawing.Point(566, 17);
			this.sectionsCountLabel.Name = Crypto.dw(-160622915);
			this.sectionsCountLabel.Size = new System.Drawing.Size(223, 22);
			this.sectionsCountLabel.Text = Crypto.dw(-160622894);
			this.sectionsCountLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.sectionsPanel.Controls.Add(this.sectionsPicture);
			this.sectionsPanel.Location = new System.Drawing.Point(2, 102);
			this.sectionsPanel.Name = Crypto.dw(-160622860);
			this.sectionsPanel.Size = new System.Drawing.Size(795, 274);
			this.overPercentLabel.Font = new System.Drawing.Font(Crypto.dw(-160622821), 12F, System.Drawing.FontStyle.Regular);
			this.overPercentLabel.ForeColor = System.Drawing.Color.White;
			this.overPercentLabel.Location = new System.Drawing.Point(5, 17);
			this.overPercentLabel.Name = Crypto.dw(-160622873);
			this.overPercentLabel.Size = new System.Drawing.Size(182, 22);
			this.overPercentLabel.Text = Crypto.dw(-160623080);
			this.overPercentLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.overPercentButton.BackColor = System.Drawing.Color.White;
			this.overPercentButton.Font = new System.Drawing.Font(Crypto.dw(-160622821), 18F, System.Drawing.FontStyle.Bold);
			this.overPercentButton.ForeColor = System.Drawing.Color.Navy;
			this.overPercentButton.Location = new System.Drawing.Point(5, 41);
			this.overPercentButton.Name = Crypto.dw(-160623051);
			this.overPercentButton.Size = new System.Drawing.Size(182, 41);
			this.overPercentButton.TabIndex = 128;
			this.overPercentButton.Text = Crypto.dw(-160623019);
			this.overPercentButton.Click += new System.EventHandler(this.OverPercentButton_Click);
			this.totalWidthLabel.Font = new System.Drawing.Font(Crypto.dw(-160622821), 12F, System.Drawing.FontStyle.Regular);
			this.totalWidthLabel.ForeColor = System.Drawing.Color.White;
			this.totalWidthLabel.Location = new System.Drawing.Point(201, 17);
			this.totalWidthLabel.Name = Crypto.dw(-160623016);
			this.totalWidthLabel.Size = new System.Drawing.Size(162, 22);
			this.totalWidthLabel.Text = Crypto.dw(-160622986);
			this.totalWidthLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.totalWidthValueLabel.BackColor = System.Drawing.Color.LightGray;
			this.totalWidthValueLabel.Font = new System.Drawing.Font(Crypto.dw(-160622821), 18F, System.Drawing.FontStyle.Bold);
			this.totalWidthValueLabel.ForeColor = System.Drawing.Color.Navy;
			this.totalWidthValueLabel.Location = new System.Drawing.Point(201, 41);
			this.totalWidthValueLabel.Name = Crypto.dw(-160623007);
			this.totalWidthValueLabel.Size = new System.Drawing.Size(162, 41);
			this.totalWidthValueLabel.Text = Crypto.dw(-160623201);
			this.totalWidthValueLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Navy;
			this.ClientSize = new System.Drawing.Size(798, 455);
			this.ControlBox = false;
			this.Controls.Add(this.totalWidthValueLabel);
			this.Controls.Add(this.totalWidthLabel);
			this.Controls.Add(this.overPercentButton);
			this.Controls.Add(this.overPercentLabel);
			this.Controls.Add(this.exitKey);
			this.Controls.Add(this.sectionsPanel);
			this.Controls.Add(this.sectionsCountLabel);
			this.Controls.Add(this.sectionsCountCombo);
			this.Name = Crypto.dw(-160623229);
			this.Text = Crypto.dw(-160623173);
			this.sectionsPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void ExitKey_Click(object sender, System.EventArgs e) {
			base.Close();
		}

		/// <summary>
		/// Clamps the count before it becomes a combo index, so the index always lands in 0..5, one
		/// of the six items. For example, a count of 9 becomes 7, which is index 5.
		/// </summary>
		private void ShowValues() {
			if (this.ResuSectionsCount < 2) {
				this.ResuSectionsCount = 2;
			}
			if (this.ResuSectionsCount > 7) {
				this.ResuSectionsCount = 7;
			}
			this.sectionsCountCombo.SelectedIndex = (this.ResuSectionsCount - 2);
			this.overPercentButton.Text = this.ResuSectionsOverPorcent.ToString(Crypto.dw(-160623148)) + Crypto.dw(-160623138);
		}

		/// <summary>
		/// Rebuilds the buttons before recomputing the total, so both follow the new count.
		/// </summary>
		private void SectionsCountCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
			this.ResuSectionsCount = (this.sectionsCountCombo.SelectedIndex + 2);
			this.CreateSectionButtons();
			this.UpdateTotalWidth();
		}

		private void CreateSectionButtons() {
			System.Windows.Forms.Button button;
			int index;
			int gap;
			// Iterates over a copy because disposing a control removes it from
			// sectionsPanel.Controls during the loop. The PictureBox is not a Button, so it stays.
			foreach (System.Windows.Forms.Control control in new System.Collections.ArrayList(this.sectionsPanel.Controls)) {
				if (control is System.Windows.Forms.Button) {
					control.Dispose();
				}
			}
			gap = 2;
			// Splits the panel width into equal buttons with a 2-pixel gap on every side. For 795
			// px and 7 sections: (795 - 8*2) / 7 = 111 by integer division. Button 1 then starts
			// at 2 + 1*113 = 115.
			int buttonWidth = (this.sectionsPanel.Width - (this.ResuSectionsCount + 1) * gap) / this.ResuSectionsCount;
			for (index = 0; index < this.ResuSectionsCount; index++) {
				int left = gap + index * (buttonWidth + gap);
				button = (new System.Windows.Forms.Button());
				button.Click += new System.EventHandler(this.SectionButton_Click);
				button.Text = (index + 1).ToString() + Crypto.dw(-160623161) + this.ResuSectionsLength[index].ToString(Crypto.dw(-160623159));
				button.Visible = true;
				button.Location = new System.Drawing.Point(left, 202);
				button.Tag = index;
				button.Height = 65;
				button.Width = buttonWidth;
				button.BackColor = System.Drawing.Color.Black;
				button.ForeColor = System.Drawing.Color.White;
				button.Font = new System.Drawing.Font(Crypto.dw(-160622821), 16F, System.Drawing.FontStyle.Bold);
				button.Show();
				this.sectionsPanel.Controls.Add(button);
				// Keeps the button above the PictureBox that shares the panel.
				button.BringToFront();
			}
		}

		private void SectionButton_Click(object sender, System.EventArgs e) {
			CMensajesFP.CEnterValue keypad;
			int section;
			System.Windows.Forms.Button button = ((System.Windows.Forms.Button)(sender));
			// Tag holds the zero-based slot index that CreateSectionButtons set. The caption shows
			// that index plus 1.
			section = System.Convert.ToInt32(button.Tag);
			keypad = (new CMensajesFP.CEnterValue(Crypto.dw(-160623108) + (section + 1).ToString(), this.ResuSectionsLength[section].ToString()));
			keypad.ShowDialog();
			if (keypad.Resu && keypad.ResuValue != string.Empty) {
				try {
					// If conversion throws, the stored length and the caption stay as they were,
					// and only a message is shown.
					this.ResuSectionsLength[section] = System.Convert.ToSingle(keypad.ResuValue);
					button.Text = (section + 1).ToString() + Crypto.dw(-160623161) + this.ResuSectionsLength[section].ToString(Crypto.dw(-160623159));
				}
				catch {
					this.messages.MostrarOK(this.language, 151, 152);
				}
				// Refreshes the percentage text and the total after the edit, whether it succeeded
				// or not.
				this.ShowValues();
				this.UpdateTotalWidth();
			}
			keypad.Close();
			keypad.Dispose();
		}

		private void OverPercentButton_Click(object sender, System.EventArgs e) {
			string text = this.overPercentButton.Text;
			char[] separators = new char[1];
			separators[0] = ' ';
			// The button text is the number followed by a space and a suffix, so the first part is
			// the current value offered for editing.
			var parts = text.Split(separators);
			CMensajesFP.CEnterValue keypad = (new CMensajesFP.CEnterValue(Crypto.dw(-160623133), parts[0]));
			keypad.ShowDialog();
			if (keypad.Resu && keypad.ResuValue != string.Empty) {
				try {
					this.ResuSectionsOverPorcent = System.Convert.ToSingle(keypad.ResuValue);
					// An out-of-range entry is replaced by the nearest bound, and a message is
					// shown. For example, 120 becomes 99.
					if (this.ResuSectionsOverPorcent < this.SectionsOverPorcentMin) {
						this.ResuSectionsOverPorcent = this.SectionsOverPorcentMin;
						this.messages.MostrarOK(this.language, 151, 353);
					}
					else if (this.ResuSectionsOverPorcent > 99) {
						this.ResuSectionsOverPorcent = 99;
						this.messages.MostrarOK(this.language, 151, 354);
					}
				}
				catch {
					this.messages.MostrarOK(this.language, 151, 152);
					keypad.Close();
				}
			}
			keypad.Close();
			keypad.Dispose();
			// Rewrites the caption whether or not the entry was accepted. After a failed
			// conversion it shows the previous value again.
			this.overPercentButton.Text = this.ResuSectionsOverPorcent.ToString(Crypto.dw(-160623148)) + Crypto.dw(-160623138);
		}

		private void UpdateTotalWidth() {
			float total = 0;
			// Sums only the visible sections. For example, with a count of 3 and lengths 1.5, 2
			// and 2.5, the total is 6.
			for (int index = 0; index < this.ResuSectionsCount; index++) {
				total += this.ResuSectionsLength[index];
			}
			this.totalWidthValueLabel.Text = total.ToString(Crypto.dw(-160623159)) + Crypto.dw(-160623336);
		}

		private void LoadTexts() {
			this.totalWidthLabel.Text = _GetStringIdioma.GetStringIdioma.GetString(this.language, 358);
			this.overPercentLabel.Text = _GetStringIdioma.GetStringIdioma.GetString(this.language, 71);
			this.sectionsCountLabel.Text = _GetStringIdioma.GetStringIdioma.GetString(this.language, 359);
		}
	}
}
