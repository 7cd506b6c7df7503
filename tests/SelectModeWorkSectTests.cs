/*
 * Checks that the mode dialog marks the current mode's button green and the others navy. It also
 * checks that clicking the sections button returns MapSections.
 */
using System.Drawing;
using System.Windows.Forms;
using _SelectModeWorkSect;
using Xunit;
using Mode = _SelectModeWorkSect.SelectModeWorkSect.ModeWorkSystem;

public class SelectModeWorkSectTests
{
    [Fact]
    public void ReturnsTheModeChosen()
    {
        var dialog = new SelectModeWorkSect(Mode.MapFlow, 0);
        Assert.Equal(Color.Green.ToArgb(), Ui.Get<Button>(dialog, "flowButton").ForeColor.ToArgb());
        Assert.Equal(Color.Navy.ToArgb(), Ui.Get<Button>(dialog, "mapButton").ForeColor.ToArgb());
        Ui.ShowAndClick(dialog, f => Ui.Get<Button>(f, "sectionsButton"));
        Assert.Equal(Mode.MapSections, dialog.ResuModeWorkSystem);
    }
}
