/*
 * Checks that the list dialog colours the button whose tag matches the current value (4) green and
 * the others navy. It also checks that the dialog returns the tag of the clicked button.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _SelectItemFromList;
using Xunit;

public class SelectItemFromListTests
{
    [Fact]
    public void ReturnsTheTagOfTheButtonClicked()
    {
        var list = new SelectItemFromList("Port", new[] { "COM1", "COM4", "COM7" }, new[] { 1, 4, 7 }, 4, 200, 40, 10f);
        Button[] keys = list.Controls.OfType<Button>().ToArray();
        Assert.Equal(new[] { Color.Navy, Color.Green, Color.Navy }.Select(c => c.ToArgb()), keys.Select(b => b.ForeColor.ToArgb()));
        Ui.ShowAndClick(list, f => keys[2]);
        Assert.Equal(7, list.ResuSelected);
    }
}
