/*
 * Asks which of the two disks GetID lists gets the licence; ck is true for the second.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class LicenseChoiceDialog : Form
{
	/// <summary>
	/// Starts false, so a dialog closed any way other than the second button reads as the first
	/// disk.
	/// </summary>
	public bool ck;

	public LicenseChoiceDialog()
	{
		Button first = new Button();
		first.Location = new Point(10, 10);
		first.Size = new Size(180, 60);
		// Captions come from ListItemLic entries 0 and 1, so that list must hold at least two
		// entries when the dialog is built.
		first.Text = _GetID.GetID.ListItemLic[0].Dsk;
		first.Click += new EventHandler(this.OnFirstClick);
		Button second = new Button();
		second.Location = new Point(210, 10);
		second.Size = new Size(180, 60);
		second.Text = _GetID.GetID.ListItemLic[1].Dsk;
		second.Click += new EventHandler(this.OnSecondClick);
		this.Controls.Add(first);
		this.Controls.Add(second);
		this.FormBorderStyle = FormBorderStyle.None;
		this.StartPosition = FormStartPosition.CenterScreen;
		// Two 180-wide buttons at x 10 and 210 end at 390, leaving 10-pixel margins in the 400 by
		// 80 client area.
		this.ClientSize = new Size(400, 80);
	}

	private void OnFirstClick(object sender, EventArgs e)
	{
		ck = false;
		Close();
	}

	private void OnSecondClick(object sender, EventArgs e)
	{
		ck = true;
		Close();
	}
}
