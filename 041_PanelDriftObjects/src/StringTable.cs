internal static partial class StringTable {

private static byte[] dataBytes;

private static byte[] keyBytes;

private static int offset;

private static w flags;

private static StreamBuffer streamBuffer;

private static int state;

private static int counter;

private static System.Collections.Generic.Dictionary<int, string> cache;

private static short marker;

[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
static StringTable() {
    int mixed;
    int seed = 811162093;
    mixed = -1394773194 ^ seed;
    StringTable.cache = new System.Collections.Generic.Dictionary<int, string>(37);
    StringTable.flags = ((w)(16)) | StringTable.flags;
    StringTable.state += ~-(-~~-(-~-~~(seed + 1818404335 - mixed)));
}

private sealed class StreamBuffer {

    private System.IO.Stream stream;

    private byte[] header;

    /// <summary>
    /// Stores the given stream as is and gives each instance its own new 4-byte header buffer.
    /// </summary>
    public StreamBuffer(System.IO.Stream source) {
        this.stream = source;
        this.header = new byte[4];
    }
}
}
