/*
 * Defines the byte-sized enumerations that describe a dispenser's settings: its work mode, whether
 * the switch module is used, whether the setpoint comes from manual input or the map, weight or
 * volume units, day or night lighting, and how the MFR module is used. Every member has an
 * explicit number, so reordering members keeps each stored code. For each type, 0 is also the
 * default, so an unset field reads as the first member, such as Map, Manual, Kg or Day. In
 * ModuleMFRMode, MasteAndFlow is 3, which is 1 plus 2, but the type has no Flags attribute, so 3
 * must be compared as a value of its own.
 */
using System.Linq;

namespace _BackInfoSect
{
    /// <summary>Work mode of dispenser.</summary>
    public enum ModeWorkSystem : byte
    {
        /// <summary>
        /// Work mode of dispenser - "Points" - - by map.
        /// </summary>
        Map = 0,

        /// <summary>
        /// Work mode of dispenser - "Points full" - classic mode.
        /// </summary>
        MapFull = 1,

        /// <summary>
        /// Work mode of dispenser - "Points sections" - - by map with section.
        /// </summary>
        MapSections = 2,

        /// <summary>
        /// Work mode of dispenser - "map flow control".
        /// </summary>
        MapFlow = 3
    }

    /// <summary>
    /// Switch module setting. NoUse is 0, so a field of this type that was never assigned reads as
    /// NoUse.
    /// </summary>
    public enum ModuleSwichera : byte
    {
        /// <summary>
        /// work without a switcher from FM.
        /// </summary>
        NoUse = 0,
        /// <summary>
        /// work with module switcher from FM
        /// </summary>
        Active = 1
    }


    /// <summary>
    /// Dispenser work mode.
    /// </summary>
    public enum ModeConsigna : byte
    {
        /// <summary>
        /// Manual mode.
        /// </summary>
        Manual = 0,

        /// <summary>
        /// Map work mode.
        /// </summary>
        Map = 1
    }


    /// <summary>
    /// Dispenser present unit type dispenser.
    /// </summary>
    public enum TypeOfUnit : byte
    {
        /// <summary>
        /// Scale weight unit type dispenser.
        /// </summary>
        Kg = 0,

        /// <summary>
        /// Value unit type dispenser.
        /// </summary>
        Liter = 1
    }


    /// <summary>
    /// Lighting mode of dispenser.
    /// </summary>
    public enum ModeLighting : byte
    {
        /// <summary>
        /// Mode lighting "Day".
        /// </summary>
        Day = 0,

        /// <summary>
        /// Mode lighting "Night".
        /// </summary>
        Night = 1
    }

    /// <summary>
    /// Work mode module MFR.
    /// </summary>
    public enum ModuleMFRMode : byte
    {
        /// <summary>
        /// Do not work.
        /// </summary>
        NoUse = 0,

        /// <summary>
        /// Use only in master type counter.
        /// </summary>
        OnlyMaster = 1,

        /// <summary>
        /// Use only rough in flow control.
        /// </summary>
        OnlyFlow = 2,

        /// <summary>
        /// Use master type counter and flow control mode.
        /// </summary>
        MasteAndFlow = 3

    }
}
