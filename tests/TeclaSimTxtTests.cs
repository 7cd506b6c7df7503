using System.Drawing;
using Xunit;

public class TeclaSimTxtTests
{
    [Fact]
    public void RaisesEvent3SecOnceAfterAHoldNotAfterAShortPress()
    {
        var key = new _TeclaSimTxt.TeclaSimTxt();
        int held = 0;
        key.Event3Sec += (s, e) => held++;
        key.TimerCurrent = 1000;
        Ui.Press(key);
        Ui.Release(key);
        key.TimerCurrent = 4000;
        Assert.Equal(0, held);
        Ui.Press(key);
        key.TimerCurrent = 6000;
        Assert.Equal(0, held);
        key.TimerCurrent = 6500;
        key.TimerCurrent = 6600;
        Assert.Equal(1, held);
    }

    [Fact]
    public void ActiveKeyShowsItsActiveBackground()
    {
        var key = new _TeclaSimTxt.TeclaSimTxt();
        key.ImageBack0 = Ui.Solid(Color.Blue);
        key.ImageBack1 = Ui.Solid(Color.Red);
        key.KeyActive = true;
        Assert.True(Ui.IsColor(Ui.Get<Bitmap>(key, "Impreso"), 75, 75, Color.Red));
        key.KeyActive = false;
        Assert.True(Ui.IsColor(Ui.Get<Bitmap>(key, "Impreso"), 75, 75, Color.Blue));
    }
}
