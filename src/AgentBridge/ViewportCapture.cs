/*
 * Renders the active view to a PNG and returns it as base64 together with the bitmap's pixel size.
 * Width and height are read from the JSON payload only when given as numbers; otherwise the view's
 * client size is used.
 */
namespace AgentBridge;

using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.Json;
using Rhino;

/// <summary>
/// Active view capture.
/// </summary>
public static class ViewportCapture
{
    /// <summary>
    /// Captures the active view's viewport into a base64-encoded PNG bitmap.
    /// Optional `width`/`height` override the capture
    /// resolution (default: viewport's own size).
    /// </summary>
    public static object CaptureViewport(JsonElement payload)
    {
        var doc = RhinoDoc.ActiveDoc ?? throw new InvalidOperationException("No active Rhino document.");
        var view = doc.Views.ActiveView;
        if (view is null)
        {
            throw new InvalidOperationException("No active Rhino view to capture.");
        }

        // Zero means no override. Both values must be positive for the override to apply, so a
        // payload with only a width keeps the view's own size.
        var widthOverride = 0;
        var heightOverride = 0;
        if (payload.ValueKind == JsonValueKind.Object)
        {
            if (payload.TryGetProperty("width", out var w) && w.ValueKind == JsonValueKind.Number)
            {
                // GetInt32 throws for numbers that are not integers within Int32 range.
                widthOverride = w.GetInt32();
            }

            if (payload.TryGetProperty("height", out var h) && h.ValueKind == JsonValueKind.Number)
            {
                heightOverride = h.GetInt32();
            }
        }

        var size = view.ClientRectangle.Size;
        if (widthOverride > 0 && heightOverride > 0)
        {
            // Each dimension is capped at 8192, so a request of 10000 by 600 captures at 8192 by
            // 600.
            size = new Size(Math.Min(widthOverride, 8192), Math.Min(heightOverride, 8192));
        }

        // Grid and axes are left out of the capture.
        using var bitmap = view.CaptureToBitmap(size, false, false, false)
            ?? throw new InvalidOperationException("Failed to capture view bitmap.");

        using var ms = new MemoryStream();
        bitmap.Save(ms, ImageFormat.Png);
        var pngBytes = ms.ToArray();
        var base64 = Convert.ToBase64String(pngBytes);

        // The reported size is read from the bitmap rather than from the requested size.
        return new
        {
            pngBase64 = base64,
            width = bitmap.Width,
            height = bitmap.Height
        };
    }
}
