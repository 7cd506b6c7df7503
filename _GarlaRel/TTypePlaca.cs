namespace _GarlaRel {
    /// <summary>
    /// Three byte-backed board type values, numbered 0 to 2 in declaration order.
    /// </summary>
    public enum TTypePlaca : byte {
        FP_I20 = 0,
        FP_C10 = 1,
        FP_ECU_P1 = 2
    }
}
