/*
 * Checks that the key's private bmx bitmap shows ImageBack1 while the key is held and ImageBack0
 * otherwise, sampling the pixel at (75,75).
 */
using System.Drawing;
using Xunit;

public class TeclaFPSimpleTests
{
    [Fact]
    public void ShowsThePressedImageWhileHeld()
    {
        var key = new _TeclaFPSimple.TeclaFPSimple();
        key.ImageBack0 = Ui.Solid(Color.Blue);
        key.ImageBack1 = Ui.Solid(Color.Red);
        Assert.True(Ui.IsColor(Ui.Get<Bitmap>(key, "bmx"), 75, 75, Color.Blue));
        Ui.Press(key);
        Assert.True(Ui.IsColor(Ui.Get<Bitmap>(key, "bmx"), 75, 75, Color.Red));
        Ui.Release(key);
        Assert.True(Ui.IsColor(Ui.Get<Bitmap>(key, "bmx"), 75, 75, Color.Blue));
    }
}
