using System;
using System.Windows.Forms;

/// <summary>The program's start.</summary>
internal static class Program
{
    /// <summary>
    /// Creates the main window and runs it. A window whose constructor closed it (the licence was
    /// declined) is not run, and the program ends.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        MainForm form = new MainForm();
        if (!form.IsDisposed)
        {
            Application.Run(form);
        }
    }
}
