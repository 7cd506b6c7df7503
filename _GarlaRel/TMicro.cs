namespace _GarlaRel {
    /// <summary>
    /// Byte-backed microcontroller codes; the last jumps to 20, leaving 3–19 unassigned.
    /// </summary>
    public enum TMicro : byte {
        PIC_18F46K80 = 0,
        PIC_18F65K80 = 1,
        PIC_18F66K80 = 2,
        STM32F103ZET6TR = 20
    }
}
