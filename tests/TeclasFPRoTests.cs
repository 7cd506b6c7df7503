/*
 * Tests TeclasFPRo: scrolling a datum too wide for the key, and stepping through items as TeclaFP
 * does.
 */
using System.Drawing;
using _TeclasFPRo;
using Xunit;

public class TeclasFPRoTests
{
    [Fact]
    public void ScrollsAJobNameWiderThanTheKeyAndWrapsIt()
    {
        var key = new TeclasFPRo();
        key.Size = new Size(64, 81);
        key.ImageRoteName = Ui.Solid(Color.Black);
        key.DatoText = "JOB";
        Assert.False(key.EnabledTurnText);
        // pos is the object held in the private DisplayNormal field, so later reads of DatoX see
        // what RotateNameMap does to it.
        var pos = Ui.Get<TeclasFPRo.CPositionTexts>(key, "DisplayNormal");
        float still = pos.DatoX;
        key.RotateNameMap();
        // "JOB" fits in 64 px, so scrolling stays off and a rotation leaves DatoX unchanged.
        Assert.Equal(still, pos.DatoX);
        key.DatoText = "NORTH FIELD WHEAT 2024";
        Assert.True(key.EnabledTurnText);
        key.RotateNameMap();
        // The first step after the long text enables scrolling puts it at x = -5.
        Assert.Equal(-5f, pos.DatoX);
        for (int i = 0; i < 100 && pos.DatoX < 0; i++)
            key.RotateNameMap();
        // Stepping until DatoX stops being negative must end with the text at 64, the key's width.
        Assert.Equal(64f, pos.DatoX);
    }

    [Fact]
    public void RotatesItsItems()
    {
        var key = new TeclasFPRo();
        key.AddItem("Dose", "120", "kg/ha");
        key.AddItem("Tank", "800", "l");
        key.UpdateDato(1, "750");
        key.RotateItem();
        Assert.Equal(new[] { "Tank", "750", "l" }, new[] { key.Title1Text, key.DatoText, key.Unit1Text });
        key.RotateItem();
        Assert.Equal("Dose", key.Title1Text);
    }
}
