namespace _UbloxConfGnss
{
    public struct BlockGnss
    {
        public byte gnssId;
        public byte resTrkCh;
        public byte maxTrkCh;
        public byte reserved1;
        public byte flagsEnable;
        public byte flagsSigCfgMask;
    }

    #region Variables UBX
    public enum Clase : byte
    {
        NAV = 0x01,
        RXM = 0x02,
        INF = 0x04,
        ACK = 0x05,
        CFG = 0x06
    }
    public enum UbxMessageId : byte
    {
        MSG = 0x01,
        GNSS = 0x3E,
        CFG = 0x09,        //    Configuration Input Message.
    }
    public enum MsgID : byte
    {
        GGA = 0x00,
        GLL = 0x01,
        GSA = 0x02,
        RMC = 0x04,
        VTG = 0x05
    }

    public enum CfgMask : byte
    {
        ioPort = 0x01,      // Clear I/O Port configuration
        msgConf = 0x02,     // Clear Message Configuration
        infMsg = 0x04,      // Clear INF Message Configuration
        navConf = 0x08,     // Clear Navigatión Configuration
        rxmConf = 0x10,     // Clear RXM Configuration
        senConf = 0x01,     // Save sensor configuration
        rinvConf = 0x02,    // Save remote inventory
        antConf = 0x04,     // Save atenna configuration
        logConf = 0x08,     // Save logging configuration
        ftsConf = 0x10      // Save FTS configuration        
    }
    #endregion Variables UBX
}
