using System;
using System.Windows.Forms;

/// <summary>The program's start.</summary>
internal static class Program
{
    [STAThread]
    private static void Main()
    {
    }
}
