/*
 * Tests the TeclaSimTxt key: the same hold-event counts as TeclaFP, and which background its
 * private drawing shows.
 */
using System.Drawing;
using Xunit;

public class TeclaSimTxtTests
{
    [Fact]
    public void RaisesEvent3SecOnceAfterAHoldNotAfterAShortPress()
    {
        Assert.Equal(new[] { 0, 0, 1 }, Ui.Event3SecCounts(new _TeclaSimTxt.TeclaSimTxt()));
    }

    [Fact]
    public void ActiveKeyShowsItsActiveBackground()
    {
        var key = new _TeclaSimTxt.TeclaSimTxt();
        key.ImageBack0 = Ui.Solid(Color.Blue);
        key.ImageBack1 = Ui.Solid(Color.Red);
        key.KeyActive = true;
        // The pixel at (75, 75) follows KeyActive: ImageBack1 when active, ImageBack0 when not.
        Assert.True(Ui.IsColor(Ui.Get<Bitmap>(key, "Impreso"), 75, 75, Color.Red));
        key.KeyActive = false;
        Assert.True(Ui.IsColor(Ui.Get<Bitmap>(key, "Impreso"), 75, 75, Color.Blue));
    }
}
