/*
 * Tests the TeclaFP key control: its hold event, stepping through added items with their title,
 * datum and unit, and the image it draws after a change of item. The hold and pixel checks go
 * through Ui's reflection helpers, which set the key's clock and read its private fields.
 */
using System.ComponentModel;
using System.Drawing;
using Xunit;

public class TeclaFPTests
{
    [Fact]
    public void RaisesEvent3SecOnceAfterAHoldNotAfterAShortPress()
    {
        // Counts are taken after a one-second press, 2000 ms into a later hold, and after two more
        // clock steps, so one event must come by 2600 ms and never a second.
        Assert.Equal(new[] { 0, 0, 1 }, Ui.Event3SecCounts(new _TeclaFP.TeclaFP()));
    }

    [Fact]
    public void RotatesItsItemsAndUpdatesTheirData()
    {
        var key = new _TeclaFP.TeclaFP();
        key.AddItem("Area", "1", "ha");
        key.AddItem("Speed", "2", "km/h");
        key.UpdateDato(1, "9");
        // Adding items and updating one that is not shown leave the shown datum at its starting
        // text.
        Assert.Equal("Título", key.DatoText);
        key.RotateItem();
        Assert.Equal(new[] { "Speed", "9", "km/h" }, new[] { key.Title1Text, key.DatoText, key.Unit1Text });
        key.RotateItem();
        // With two items a second rotation wraps back to index 0.
        Assert.Equal(0, key.ItemIndex);
        Assert.Equal("Area", key.Title1Text);
        key.UpdateDato(0, "5", "m2");
        Assert.Equal("5", key.DatoText);
        // Updating the shown item with a unit changes the face at once, and the unit lands in
        // Unit0Text, not the Unit1Text read above.
        Assert.Equal("m2", key.Unit0Text);
    }

    // A key as the main window sets it up (its images from the window's resources), showing its
    // first item.
    static _TeclaFP.TeclaFP Key(params string[] titles)
    {
        var resources = new ComponentResourceManager(typeof(MainForm));
        var key = new _TeclaFP.TeclaFP { ImageAux = (Image)resources.GetObject("-2042920611"), ImageBack1 = (Image)resources.GetObject("-2042920590") };
        foreach (string title in titles) key.AddItem(title, title.Length.ToString(), "u");
        key.ModoDisplay = true;
        return key;
    }

    [Fact]
    public void FaceAfterAChangeOfItemIsTheFaceOfAFreshKeyShowingThatItem()
    {
        var turned = Key("Area", "Speed");
        turned.RotateItem();
        // Each key's datum is its title length, so both faces show "Speed" with "5".
        Ui.SamePixels(Ui.Get<Bitmap>(Key("Speed"), "myBitmap"), Ui.Get<Bitmap>(turned, "myBitmap"));
    }
}
