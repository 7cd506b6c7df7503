/*
 * Checks the NMEA checksum helpers of CFuncionesRS232 against a GGA sentence that carries checksum
 * 47, the two-digit hex XOR of the characters between $ and *. Also checks the by-ref helpers that
 * set, clear and test single bits in int, ushort and byte.
 */
using _FuncionesRS232;
using Xunit;

public class FuncionesRS232Tests
{
    const string Gga = "$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47";

    [Fact]
    public void ChecksumOfAFrameMatchesTheOneItCarries()
    {
        Assert.Equal("47", CFuncionesRS232.ChecksumNMEAGenerar(Gga));
        Assert.Equal(0x47, CFuncionesRS232.ChecksumNMEAExtract(Gga));
    }

    [Fact]
    public void ChecksumWithoutStarOrBody()
    {
        // With no star the extractor gives 0, and with nothing after $ the generator gives ERR. A
        // frame cut before *47 still gives 47, so the generator does not need the star.
        Assert.Equal(0, CFuncionesRS232.ChecksumNMEAExtract("$GPGGA,1"));
        Assert.Equal("ERR", CFuncionesRS232.ChecksumNMEAGenerar("$"));
        Assert.Equal("47", CFuncionesRS232.ChecksumNMEAGenerar(Gga.Substring(0, Gga.Length - 3)));
    }

    [Fact]
    public void BitsOfIntUshortAndByte()
    {
        int i = 0; ushort u = 0xFFFF; byte b = 0;
        // Bit 30 is the top bit below the sign bit of int; 15 and 7 are the top bits of ushort and
        // byte.
        CFuncionesRS232.BitSet(ref i, 30);
        CFuncionesRS232.BitClear(ref u, 15);
        CFuncionesRS232.BitSet(ref b, 7);
        Assert.Equal(1 << 30, i);
        Assert.Equal(0x7FFF, u);
        Assert.Equal(0x80, b);
        Assert.True(CFuncionesRS232.IsBitSet(i, 30));
        Assert.False(CFuncionesRS232.IsBitSet(i, 29));
        CFuncionesRS232.BitClear(ref i, 30);
        CFuncionesRS232.BitSet(ref u, 15);
        CFuncionesRS232.BitClear(ref b, 7);
        Assert.Equal(0, i);
        Assert.Equal(0xFFFF, u);
        Assert.Equal(0, b);
    }
}
