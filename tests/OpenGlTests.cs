using System.Drawing;
using System.Windows.Forms;
using TypesPoint;
using _OpenGL;
using Xunit;

public class OpenGlTests
{
    /// <summary>Shows a bare form at the screen's corner, ready for the GL view.</summary>
    internal static Form ShowForm()
    {
        var form = new Form { StartPosition = FormStartPosition.Manual, Location = Point.Empty, ClientSize = new Size(400, 200), FormBorderStyle = FormBorderStyle.None };
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>The form's pixel at (x, y) as the screen shows it.</summary>
    internal static Color ScreenPixel(Form form, int x, int y)
    {
        using (var bmp = new Bitmap(1, 1))
        {
            using (var g = Graphics.FromImage(bmp)) g.CopyFromScreen(form.PointToScreen(new Point(x, y)), Point.Empty, bmp.Size);
            return bmp.GetPixel(0, 0);
        }
    }

    /// <summary>GL turns 255 into 254 (colours are divided by 255.999).</summary>
    internal static void AssertNear(Color expected, Color actual)
    {
        Assert.True(System.Math.Abs(expected.R - actual.R) < 8 && System.Math.Abs(expected.G - actual.G) < 8 && System.Math.Abs(expected.B - actual.B) < 8, expected + " != " + actual);
    }

    [Fact]
    public void SetUpTwiceThenDrawsPolygonLineAndText()
    {
        using (var form = ShowForm())
        {
            // ApplyConfiguration sets the view up on every pass, the second time with another background.
            OpenGl.OpenGlAux(form, Color.White);
            OpenGl.OpenGlAux(form, Color.FromArgb(0, 0, 255));
            OpenGl.EstablecerTamañoPantalla(0, 0, 400, 200);
            OpenGl.MoveCamara(0, 0, 80, 0);
            OpenGl.OpenModelView();
            // A square 20 m wide at the camera, its corners in strip order as the machine and flags give them.
            OpenGl.DibujarPoligono(new[] { new CPointF(-10, 10), new CPointF(-10, -10), new CPointF(10, 10), new CPointF(10, -10) }, Color.Red, 1f);
            OpenGl.DibujarLinea(new[] { new CPointF(-40, 15), new CPointF(40, 15) }, Color.Black, 1f);
            // A guide 6 m wide along x = 30 m, as the guidance curves draw theirs.
            OpenGl.DrawLineAsPolygone(new[] { new CPointF(30, -20), new CPointF(30, 20) }, Color.Lime, 6f, 1f);
            OpenGl.DibujarTexto("1", new Font("Arial", 18, FontStyle.Bold));
            OpenGl.CloseModelView();

            // (0, -7) m, inside the square's lower half, is (200, 148) on the form; the corner is background.
            AssertNear(Color.Red, ScreenPixel(form, 200, 148));
            AssertNear(Color.Blue, ScreenPixel(form, 5, 5));
            // (32, 0) m, inside the guide's right half, is (310, 124).
            AssertNear(Color.Lime, ScreenPixel(form, 310, 124));
        }
    }
}
