//SectClassAuxV0
namespace _SectClassAux
{
    /// <summary>
    /// Each mode is stored as one byte, and members are numbered 0, 1, 2 and so on in the order
    /// listed, so adding or reordering members changes the numbers other code sees.
    /// </summary>
    public enum CaudalimetroModeWork : byte
    {
        /// <summary>
        /// NoUse is 0, which is also the value of any field of this type that has not been set.
        /// </summary>
        NoUse,
        
        Std,
        
    }
    
    public enum CorteGeneralModeWork : byte
    {
        NoUse,
        
        WithPlay,
        
        WithPlayEnable,
        
    }
    
    public enum SectionsModeWork : byte
    {
        NoUse,
        
        Manual,
        
        Auto,
        
        Virtual,
        
        /// <summary>
        /// TestOnOff is 4 and Test3State is 5.
        /// </summary>
        TestOnOff,
        
        Test3State,
        
    }
    
    public enum ValvuleRegModeWork : byte
    {
        NoUse,
        
        Manual,
        
        Pit,
        
        TestAuto,
        
        TestManual,
        
    }
    
}
