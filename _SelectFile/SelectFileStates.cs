/*
 * Two select-file states with explicit values 1 and 10.
 */
namespace _SelectFile
{
    public enum SelectFileStates
    {
        /// <summary>
        /// No member is zero, so a default value matches neither.
        /// </summary>
        Inerte = 1,
        Open = 10
    }
}
