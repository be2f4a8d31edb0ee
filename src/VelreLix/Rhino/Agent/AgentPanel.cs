using System.Runtime.InteropServices;
using AgentBridge;
using VelreLix.Rhino.Panel;
using Localization;

namespace VelreLix.Rhino.Agent;

/// <summary>
/// Panel del Agente. Hereda la mecanica del panel web; lo unico que lo
/// diferencia del otro panel es el PanelTarget y la ruta que carga.
/// </summary>
[Guid("2C7E4F91-5A63-4B08-9D2A-7F1C6E30B845")]
public class AgentPanel : WebViewPanel
{
    /// <summary>
    /// Agent target so session notices and messages reach this panel rather than the tools panel.
    /// </summary>
    protected override PanelTarget GetTarget()
    {
        return PanelTarget.Agent;
    }

    /// <summary>
    /// Path appended to the base URL when the web page is loaded.
    /// </summary>
    protected override string GetRelativePath()
    {
        return StringTable.fn();
    }
}
