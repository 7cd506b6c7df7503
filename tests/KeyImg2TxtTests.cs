/*
 * Drives the key's clock by hand: a press released 500 units later raises Event1Sec only, and a
 * press held from 1500 to 4200 raises Event3Sec only, with no extra Event1Sec.
 */
using Xunit;

public class KeyImg2TxtTests
{
    [Fact]
    public void ShortPressRaisesEvent1SecAndAHoldEvent3Sec()
    {
        var key = new _KeyImg2Txt.KeyImg2Txt();
        int click = 0, held = 0;
        key.Event1Sec += (s, e) => click++;
        key.Event3Sec += (s, e) => held++;
        key.TimerCurrent = 1000;
        Ui.Press(key);
        key.TimerCurrent = 1500;
        Ui.Release(key);
        Assert.Equal(new[] { 1, 0 }, new[] { click, held });
        Ui.Press(key);
        key.TimerCurrent = 4100;
        key.TimerCurrent = 4200;
        Ui.Release(key);
        Assert.Equal(new[] { 1, 1 }, new[] { click, held });
    }
}
