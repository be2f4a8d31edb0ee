/*
 * Maps a Rhino UnitSystem to the unit name string sent to the web side.
 */
using Localization;
using Rhino;

namespace AgentBridge;

/// <summary>
/// Units without their own arm, such as UnitSystem.Yards, fall back to the lowercased enum name,
/// e.g. yards.
/// </summary>
public static class UnitNames
{
    /// <summary>将 Rhino SDK 单位映射为 Web 端使用的小写单位名。</summary>
    public static string UnitName(UnitSystem u) => u switch
    {
        UnitSystem.Millimeters => StringTable.Bw(),
        UnitSystem.Centimeters => StringTable.BX(),
        UnitSystem.Meters => StringTable.Bx(),
        UnitSystem.Kilometers => StringTable.BY(),
        UnitSystem.Inches => StringTable.By(),
        UnitSystem.Feet => StringTable.BZ(),
        UnitSystem.Miles => StringTable.Bz(),
        UnitSystem.Microns => StringTable.bA(),
        UnitSystem.None => StringTable.ba(),
        _ => u.ToString().ToLowerInvariant(),
    };
}
