using System.Runtime.InteropServices;
using AgentBridge;
using Localization;

namespace VelreLix.Rhino.Panel;

/// <summary>
/// Panel de herramientas embebido en Rhino. Su contenido es la web cargada
/// por el panel WebView2.
/// </summary>
[Guid("D6F3A1B2-4C5E-4F6A-9B7C-2E8D1A0F3C44")]
public class VelreLixPanelHost : WebViewPanel
{
    /// <summary>
    /// Tools target, which tells this panel apart from the agent panel.
    /// </summary>
    protected override PanelTarget GetTarget()
    {
        return PanelTarget.Tools;
    }

    protected override string GetRelativePath()
    {
        // Same path as WebViewEnvironmentProvider.GetBaseUrl appends, so both point at the same
        // page.
        return StringTable.ay();
    }
}
