/*
 * Plays a WAV file from the application folder and then a four-byte buffer; the test passes if
 * neither call throws.
 */
using System.IO;
using Xunit;

public class SoundTests
{
    [Fact]
    public void PlaysAFileAndABufferThroughCoredll()
    {
        new _Sound.Sound(Path.Combine(Ui.AppDir, "alarm.wav")).Play();
        new _Sound.Sound(new MemoryStream(new byte[] { 82, 73, 70, 70 })).Play();
    }
}
