namespace _GarlaRel {
    /// <summary>
    /// Values start at 10, so PLACA_FP_ECU_P1_V11 implicitly takes 11.
    /// </summary>
    public enum TPlacaFpEcuP1 : byte {
        PLACA_FP_ECU_P1_V10 = 10,
        PLACA_FP_ECU_P1_V11
    }
}
