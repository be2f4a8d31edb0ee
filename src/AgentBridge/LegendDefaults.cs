/*
 * Shared legend defaults: an integer limit of five and six names read from the string table.
 */
using Localization;

namespace AgentBridge;

public static class LegendDefaults
{
    public const int Limit = 5;

    public static readonly string[] Names = { StringTable.Cr(), StringTable.CS(), StringTable.Cs(),
                                     StringTable.CT(), StringTable.Ct(), StringTable.CU() };
}
