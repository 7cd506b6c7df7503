namespace _GarlaRel {
    /// <summary>
    /// Four byte-backed OneWire options, valued 0 to 3 in declaration order.
    /// </summary>
    public enum TOneWire : byte {
        OW_TIEMPO_VERSION_LAST = 0,
        OW_TIEMPO_VERSION_16 = 1,
        OW_TIEMPO_VERSION_16_10 = 2,
        OW_TIEMPO_VERSION_16_20 = 3
    }
}
