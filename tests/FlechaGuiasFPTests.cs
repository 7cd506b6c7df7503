/*
 * Renders FlechaFP1 with solid-colour images into its private bitmap dibujoDestino. It then
 * samples one pixel inside each arrow to see which arrows are drawn, and checks the distance text
 * shown.
 */
using System.Drawing;
using System.Globalization;
using System.Threading;
using Xunit;

public class FlechaGuiasFPTests
{
    [Fact]
    public void ShowsTheDistanceAndTheArrowOfTheSide()
    {
        // With the invariant culture the expected text "1.3m" uses a dot.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        var arrow = new FlechaGuiasFP.FlechaFP1();
        arrow.Size = new Size(300, 100);
        arrow.ImageBack = Ui.Solid(Color.Black);
        arrow.ImageArrowLeft = Ui.Solid(Color.Red);
        arrow.ImageArrowRight = Ui.Solid(Color.Blue);
        // arrows 133 wide, 5 apart, centred: left one from x 14, right one from x 152
        Point left = new Point(80, 30), right = new Point(218, 30);
        // 1.26 is shown rounded to one decimal, and true draws the left arrow only.
        arrow.UpdateDrawInfo(1.26, true);
        Bitmap shown = Ui.Get<Bitmap>(arrow, "dibujoDestino");
        Assert.Equal("1.3m", arrow.TextCentro);
        Assert.True(Ui.IsColor(shown, left.X, left.Y, Color.Red));
        Assert.True(Ui.IsColor(shown, right.X, right.Y, Color.Black));
        // shown is fetched once and read again after each change, so later draws land in that same
        // bitmap; false gives the right arrow alone.
        arrow.UpdateDrawInfo(0.5, false);
        Assert.True(Ui.IsColor(shown, left.X, left.Y, Color.Black));
        Assert.True(Ui.IsColor(shown, right.X, right.Y, Color.Blue));
        // Setting the property redraws without another UpdateDrawInfo call, and both arrows
        // appear.
        arrow.PaintDueArrow = true;
        Assert.True(Ui.IsColor(shown, left.X, left.Y, Color.Red));
        Assert.True(Ui.IsColor(shown, right.X, right.Y, Color.Blue));
    }
}
