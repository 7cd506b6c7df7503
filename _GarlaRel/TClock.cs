/*
 * Byte-backed enumeration of four clock options, numbered consecutively from zero.
 */
namespace _GarlaRel {
    public enum TClock : byte {
        OSC_16MHz_INT = 0,
        OSC_16MHz_EXT = 1,
        OSC_20MHz_EXT = 2,
        OSC_16MHz_EXT_PLL = 3
    }
}
