using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace _SelectDSK
{
	public class SelectDSK : Form
	{
		public string ResuDSK;

		private System.ComponentModel.IContainer components;

		private _TeclaFPSimple.TeclaFPSimple closeButton;

		private ComboBox diskComboBox;

		public SelectDSK(string dSK)
		{
			ResuDSK = string.Empty;
			InitializeComponent();
			ResuDSK = dSK;
			base.Location = new Point((Screen.PrimaryScreen.Bounds.Width - base.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - base.Height) / 2);
			if (ResuDSK == StringTable.Get(-1188856128))
			{
				diskComboBox.SelectedIndex = 0;
			}
			else if (ResuDSK == StringTable.Get(-1188856108))
			{
				diskComboBox.SelectedIndex = 1;
			}
			else if (ResuDSK == StringTable.Get(-1188856088))
			{
				diskComboBox.SelectedIndex = 2;
			}
			else if (ResuDSK == StringTable.Get(-1188856068))
			{
				diskComboBox.SelectedIndex = 3;
			}
			else if (ResuDSK == StringTable.Get(-1188856080))
			{
				diskComboBox.SelectedIndex = 4;
			}
			else
			{
				diskComboBox.SelectedIndex = 0;
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void DiskComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ResuDSK = diskComboBox.SelectedItem.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SelectDSK));
			closeButton = new _TeclaFPSimple.TeclaFPSimple();
			diskComboBox = new ComboBox();
			SuspendLayout();
			closeButton.BackColor = Color.FromArgb(255, 255, 192);
			closeButton.ImageBack0 = (Image)componentResourceManager.GetObject(StringTable.Get(-1188856188));
			closeButton.ImageBack1 = (Image)componentResourceManager.GetObject(StringTable.Get(-1188856160));
			closeButton.Location = new Point(95, 69);
			closeButton.Name = StringTable.Get(-1188856228);
			closeButton.Size = new Size(70, 70);
			closeButton.TabIndex = 113;
			closeButton.Click += CloseButton_Click;
			diskComboBox.Font = new Font(StringTable.Get(-1188856221), 18f, FontStyle.Bold);
			diskComboBox.Items.Add(StringTable.Get(-1188856128));
			diskComboBox.Items.Add(StringTable.Get(-1188856108));
			diskComboBox.Items.Add(StringTable.Get(-1188856088));
			diskComboBox.Items.Add(StringTable.Get(-1188856068));
			diskComboBox.Items.Add(StringTable.Get(-1188856080));
			diskComboBox.Location = new Point(3, 18);
			diskComboBox.Name = StringTable.Get(-1188856207);
			diskComboBox.Size = new Size(157, 40);
			diskComboBox.TabIndex = 114;
			diskComboBox.SelectedIndexChanged += DiskComboBox_SelectedIndexChanged;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = Color.Navy;
			base.ClientSize = new Size(169, 142);
			base.ControlBox = false;
			base.Controls.Add(diskComboBox);
			base.Controls.Add(closeButton);
			base.Name = StringTable.Get(-1188856289);
			Text = StringTable.Get(-1188856273);
			ResumeLayout(false);
		}
	}
}
