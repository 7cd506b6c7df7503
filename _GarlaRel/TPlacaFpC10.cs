namespace _GarlaRel {
    /// <summary>
    /// Five byte-backed PLACA_FP_C10 values, numbered 0 to 4 in declaration order.
    /// </summary>
    public enum TPlacaFpC10 : byte {
        PLACA_FP_C10_V21 = 0,
        PLACA_FP_C10_V30 = 1,
        PLACA_FP_C10_V31 = 2,
        PLACA_FP_C10_V32 = 3,
        PLACA_FP_C10_V32_1 = 4
    }
}
