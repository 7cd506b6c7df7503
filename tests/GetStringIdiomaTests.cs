/*
 * Checks the language text lookup on a temporary tab-separated table whose lines hold a text id
 * and then one column per language; GetString takes the language first and the id second.
 */
using System.IO;
using _GetStringIdioma;
using Xunit;

public class GetStringIdiomaTests
{
    const string Table = "Recursos/Textos.dat";

    [Fact]
    public void ReturnsTheColumnOfTheLanguageOnTheTextsLine()
    {
        Ui.WithFile(Table, "0\tHola\tHello\tOla\n1\tSi\tYes\tSim\n", () =>
        {
            Assert.Equal("Yes", GetStringIdioma.GetString(1, 1));
            Assert.Equal("Hola", GetStringIdioma.GetString(0, 0));
        });
    }

    [Fact]
    public void MissingLanguageLineOrTable()
    {
        Ui.WithFile(Table, "0\tHola\tHello\n", () =>
        {
            Assert.Equal("Not Found", GetStringIdioma.GetString(2, 0));
            Assert.Equal("", GetStringIdioma.GetString(0, 5));
        });
        // The Error case is checked only when no table is left at that path once the helper's file
        // is gone.
        if (!File.Exists(Path.Combine(Ui.AppDir, Table)))
            Assert.Equal("Error", GetStringIdioma.GetString(0, 0));
    }
}
