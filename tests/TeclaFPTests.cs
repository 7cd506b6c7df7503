using Xunit;

public class TeclaFPTests
{
    [Fact]
    public void RaisesEvent3SecOnceAfterAHoldNotAfterAShortPress()
    {
        var key = new _TeclaFP.TeclaFP();
        int held = 0;
        key.Event3Sec += (s, e) => held++;
        key.TimerCurrent = 1000;
        Ui.Press(key);
        key.TimerCurrent = 2000;
        Ui.Release(key);
        key.TimerCurrent = 9000;
        Assert.Equal(0, held);
        Ui.Press(key);
        key.TimerCurrent = 11000;
        Assert.Equal(0, held);
        key.TimerCurrent = 11500;
        key.TimerCurrent = 11600;
        Assert.Equal(1, held);
    }

    [Fact]
    public void RotatesItsItemsAndUpdatesTheirData()
    {
        var key = new _TeclaFP.TeclaFP();
        key.AddItem("Area", "1", "ha");
        key.AddItem("Speed", "2", "km/h");
        key.UpdateDato(1, "9");
        Assert.Equal("Título", key.DatoText);
        key.RotateItem();
        Assert.Equal(new[] { "Speed", "9", "km/h" }, new[] { key.Title1Text, key.DatoText, key.Unit1Text });
        key.RotateItem();
        Assert.Equal(0, key.ItemIndex);
        Assert.Equal("Area", key.Title1Text);
        key.UpdateDato(0, "5", "m2");
        Assert.Equal("5", key.DatoText);
        Assert.Equal("m2", key.Unit0Text);
    }
}
