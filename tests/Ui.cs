using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

/// <summary>What the tests share: a press on a control, private state, plain images, a file beside
/// App.exe or a comma-decimal system for the time of a test, and a modal dialog closed by a click on one of its keys.</summary>
static class Ui
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static string AppDir
    {
        get { return Path.GetDirectoryName(typeof(_Sound.Sound).Assembly.Location); }
    }

    public static object Call(object o, string method, params object[] args)
    {
        return o.GetType().GetMethod(method, Any).Invoke(o, args);
    }

    public static void Press(Control c) { Call(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }

    public static void Release(Control c) { Call(c, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }

    /// <summary>Event3Sec count of a key after a short press, part of a hold, and the rest of the hold
    /// (ticks of the program's clock through TimerCurrent).</summary>
    public static int[] Event3SecCounts(Control key)
    {
        int held = 0;
        int[] seen = new int[3];
        key.GetType().GetEvent("Event3Sec").AddEventHandler(key, new EventHandler((s, e) => held++));
        PropertyInfo timer = key.GetType().GetProperty("TimerCurrent");
        timer.SetValue(key, 1000);
        Press(key);
        timer.SetValue(key, 2000);
        Release(key);
        timer.SetValue(key, 9000);
        seen[0] = held;
        Press(key);
        timer.SetValue(key, 11000);
        seen[1] = held;
        timer.SetValue(key, 11500);
        timer.SetValue(key, 11600);
        seen[2] = held;
        return seen;
    }

    public static T Get<T>(object o, string field)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, Any | BindingFlags.DeclaredOnly);
            if (f != null)
                return (T)f.GetValue(o);
        }
        throw new MissingFieldException(o.GetType().Name, field);
    }

    public static Bitmap Solid(Color c)
    {
        Bitmap b = new Bitmap(20, 20);
        using (Graphics g = Graphics.FromImage(b))
            g.Clear(c);
        return b;
    }

    public static bool IsColor(Bitmap b, int x, int y, Color c) { return b.GetPixel(x, y).ToArgb() == c.ToArgb(); }

    public static void SamePixels(Bitmap expected, Bitmap actual)
    {
        for (int x = 0; x < expected.Width; x++)
            for (int y = 0; y < expected.Height; y++)
                Xunit.Assert.Equal(expected.GetPixel(x, y), actual.GetPixel(x, y));
    }

    /// <summary>Puts text in a file beside App.exe while the action runs, then puts back what was there.</summary>
    public static void WithFile(string relativePath, string text, Action action)
    {
        string path = Path.Combine(AppDir, relativePath);
        string before = File.Exists(path) ? File.ReadAllText(path) : null;
        string dir = Path.GetDirectoryName(path);
        bool newDir = !Directory.Exists(dir);
        Directory.CreateDirectory(dir);
        File.WriteAllText(path, text);
        try { action(); }
        finally
        {
            if (before != null) File.WriteAllText(path, before);
            else File.Delete(path);
            if (newDir) Directory.Delete(dir);
        }
    }

    public static void OnCommaDecimals(Action action)
    {
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
        try { action(); }
        finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
    }

    /// <summary>Shows the form modally and clicks the key once it is up; closes it on the next tick
    /// if the click did not.</summary>
    public static void ShowAndClick(Form form, Func<Form, Button> key)
    {
        Timer t = new Timer { Interval = 100 };
        int ticks = 0;
        t.Tick += (s, e) =>
        {
            if (ticks++ == 0) key(form).PerformClick();
            else { t.Stop(); form.Close(); }
        };
        t.Start();
        form.ShowDialog();
        t.Stop();
        t.Dispose();
    }
}
