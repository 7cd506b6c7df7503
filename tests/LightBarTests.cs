/*
 * Checks which LEDs the light bar paints by sampling the centre pixel of each LED rectangle on its
 * private canvas against ColorLed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;

public class LightBarTests
{
    // Indexes of the LEDs painted in the lit colour: 0-10 left, 11-13 centre, 14-24 right.
    static int[] Lit(ControlBarLight.ControlBarLight bar)
    {
        Bitmap canvas = Ui.Get<Bitmap>(bar, "canvas");
        List<Rectangle> leds = Ui.Get<List<Rectangle>>(bar, "rectanguloBarra");
        return Enumerable.Range(0, leds.Count).Where(i => Ui.IsColor(canvas,
            leds[i].X + leds[i].Width / 2, leds[i].Y + leds[i].Height / 2, bar.ColorLed)).ToArray();
    }

    [Fact]
    public void LightsOneLedEach15CmOnTheSideOfTheDirection()
    {
        var bar = new ControlBarLight.ControlBarLight();
        bar.EnabledGuia = true;
        bar.PaintBar(0.5, true);
        // 0.5 m at 15 cm per LED lights three, outward from the centre on the right; the other
        // direction mirrors them to the left.
        Assert.Equal(new[] { 14, 15, 16 }, Lit(bar));
        bar.PaintBar(0.5, false);
        Assert.Equal(new[] { 8, 9, 10 }, Lit(bar));
    }

    [Fact]
    public void ReverseModeFarOffNegativeAndGuideOff()
    {
        var bar = new ControlBarLight.ControlBarLight();
        bar.EnabledGuia = true;
        bar.ModoTrabajoBarra = true;
        bar.PaintBar(-0.3, true);
        // In ModoTrabajoBarra, -0.3 m with direction true lights two LEDs on the left.
        Assert.Equal(new[] { 9, 10 }, Lit(bar));
        bar.ModoTrabajoBarra = false;
        bar.PaintBar(50, true);
        // A distance beyond the bar's reach lights all eleven right-side LEDs.
        Assert.Equal(Enumerable.Range(14, 11).ToArray(), Lit(bar));
        bar.EnabledGuia = false;
        bar.PaintBar(1, true);
        // Turning the guide off clears the bar and zeroes Distancia.
        Assert.Empty(Lit(bar));
        Assert.Equal(0.0, bar.Distancia);
    }
}
