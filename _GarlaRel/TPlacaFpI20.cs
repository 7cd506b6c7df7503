namespace _GarlaRel {
    /// <summary>
    /// Byte-backed PLACA_FP_I20 values: ten run consecutively from 0 to 9, while the 66K80 and
    /// 65K80 variants sit apart at 80 and 81.
    /// </summary>
    public enum TPlacaFpI20 : byte {
        PLACA_FP_I20_V50_0 = 0,
        PLACA_FP_I20_V50_1 = 1,
        PLACA_FP_I20_V55_0 = 2,
        PLACA_FP_I20_V56_0 = 3,
        PLACA_FP_I20_V57_0 = 4,
        PLACA_FP_I20_V58_0 = 5,
        PLACA_FP_I20_V60_0 = 6,
        PLACA_FP_I20_V61_0 = 7,
        PLACA_FP_I20_V62 = 8,
        PLACA_FP_I20_V62_1 = 9,
        PLACA_FP_I20_V62_0_66K80 = 80,
        PLACA_FP_I20_V62_0_65K80 = 81,
    }
}
