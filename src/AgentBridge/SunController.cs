namespace AgentBridge;

using System.Text.Json;
using Rhino;

/// <summary>
/// Sun lighting control for the active document.
/// </summary>
public static class SunController
{
    public static object SetSunPosition(JsonElement payload)
    {
        var doc = RhinoDoc.ActiveDoc ?? throw new InvalidOperationException("No active Rhino document.");
        if (payload.ValueKind != JsonValueKind.Object)
        {
            throw new InvalidOperationException("Sun payload must be a JSON object.");
        }

        // Both angles are required; GetProperty throws when either is absent, and GetDouble throws
        // when the value is not a number.
        var azimuth = payload.GetProperty("azimuth").GetDouble();
        var altitude = payload.GetProperty("altitude").GetDouble();
        // Enabled unless "enabled" is literally false; a missing, null or non-boolean value turns
        // the sun on.
        var enabled = !payload.TryGetProperty("enabled", out var enabledElement)
            || enabledElement.ValueKind != JsonValueKind.False;

        var sun = doc.Lights.Sun;
        sun.Enabled = enabled;
        // Manual control is switched on so the given angles are used.
        sun.ManualControlOn = true;
        sun.Azimuth = azimuth;
        sun.Altitude = altitude;

        // Force a redraw so subsequent capture-view reflects the new sun position immediately.
        doc.Views.Redraw();

        return null;
    }
}
