using System.Reflection;
using TypesPoint;
using _Malla;
using Xunit;

// 036 Malla: the background grid follows the machine in steps.
public class MallaTests
{
    static CPointF Centre()
    {
        return (CPointF)typeof(Malla).GetField("posPoint", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    [Fact]
    public void GridRecentresOnlyPastTheThreshold()
    {
        Malla.SizeMalla = 550f;
        Malla.SizeSquare = 15f;
        Malla.FactorCheckDistance = 0.3f;          // 0.3 * 550 = 165 m
        Malla.CheckPoint(new CPointF(1000, 1000), true);

        Malla.CheckPoint(new CPointF(1100, 1100), false);   // 141 m away: the grid stays
        Assert.Equal(new CPointF(1000, 1000), Centre());

        Malla.CheckPoint(new CPointF(1000, 1170), false);   // 170 m away: the grid moves to the machine
        Assert.Equal(new CPointF(1000, 1170), Centre());
    }
}
