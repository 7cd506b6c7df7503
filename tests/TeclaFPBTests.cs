/*
 * Checks that the panel takes its title and unit from the tab-separated texts table by row number,
 * with language 1 picking the second text column. A language without a column gives "Incorrect
 * Translation", and a unit text set directly survives a language change.
 */
using _TeclaFP_B_V1;
using Xunit;

public class TeclaFPBTests
{
    [Fact]
    public void LanguageLoadsTitleAndUnitFromTheTextsTable()
    {
        Ui.WithFile("Textos.txt", "0\tVelocidad\tSpeed\n1\tkm/h\tmph\n", () =>
        {
            var panel = new TeclaFPB();
            panel.UTitleNum = 0;
            panel.UUnitNum = 1;
            panel.UIdioma = 1;
            Assert.Equal("Speed", panel.UTitleText);
            Assert.Equal("mph", panel.UUnitText);
            panel.UIdioma = 5;
            Assert.Equal("Incorrect Translation", panel.UTitleText);

            // a unit written directly stays when the language is set
            var plain = new TeclaFPB();
            plain.UUnitText = "ha";
            plain.UIdioma = 1;
            Assert.Equal("ha", plain.UUnitText);
        });
    }
}
