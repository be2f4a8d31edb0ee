/*
 * Tallies what one synchronisation did to the objects, keeps the leaf layer index used, and
 * formats the four counts into one line.
 */
#nullable enable
using Resources;

namespace FrameArrays;

public sealed class SyncResult
{
    public int Kept { get; set; }
    public int Replaced { get; set; }
    public int Added { get; set; }
    public int Removed { get; set; }
    /// <summary>
    /// Stays -1 until SyncDefinition stores the resolved layer.
    /// </summary>
    public int LayerIndex { get; set; } = -1;
    public override string ToString() => StringTable.GetCachedString0() + Kept + StringTable.GetCachedString1() + Replaced + StringTable.GetCachedString2() + Added + StringTable.GetCachedString3() + Removed;
}
