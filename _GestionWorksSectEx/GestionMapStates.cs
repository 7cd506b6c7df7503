/*
 * Named integer states for a map, with explicit, non-contiguous numeric values.
 */
namespace _GestionWorksSectEx
{
    public enum GestionMapStates
    {
        Inerte = 1,
        Open = 10,
        New = 11,
        Clone = 50,
        CloseMap = 51,
        QuitWithDelete = 91
    }
}
