using Xunit;

public class TeclaFPTests
{
    [Fact]
    public void RaisesEvent3SecOnceAfterAHoldNotAfterAShortPress()
    {
        Assert.Equal(new[] { 0, 0, 1 }, Ui.Event3SecCounts(new _TeclaFP.TeclaFP()));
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
