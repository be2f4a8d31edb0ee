/*
 * Decides whether a WebView2 core can pass large byte payloads to page script through a shared
 * buffer, and performs that transfer. IsSupported needs a core, its environment and a method found
 * by reflection on CoreWebView2Environment; TryShareBuffer copies the bytes into a read-only
 * buffer and posts it along with a JSON id and length.
 */
using Microsoft.Web.WebView2.Core;
using System.Text.Json;
using System;
using System.Reflection;
using Localization;

namespace AgentBridge;

public static class WebViewBridge
{
    /// <summary>Payloads of at least this many bytes (256 KiB) go through a shared buffer.</summary>
    public const int SharedBufferThreshold = 262144;

    public static bool IsSupported(CoreWebView2? core)
    {
        if (core == null)
        {
            return false;
        }
        try
        {
            var environment = core!.Environment;
            if (environment == null)
            {
                return false;
            }
            // The method name comes from StringTable, and a failed lookup returns false instead of
            // throwing.
            return typeof(CoreWebView2Environment).GetMethod(StringTable.at()) != null;
        }
        catch
        {
            return false;
        }
    }

    public static bool TryShareBuffer(CoreWebView2 core, string id, byte[] bytes)
    {
        // A 100000-byte payload is below 262144, so it returns false without touching the core.
        if (bytes.Length < SharedBufferThreshold)
        {
            return false;
        }
        try
        {
            using var buffer = core!.Environment!.CreateSharedBuffer((ulong)bytes.Length);
            using (var stream = buffer.OpenStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }

            var payload = JsonSerializer.Serialize(new global::SharedBufferInfo<string, int>(id, bytes.Length));
            core!.PostSharedBufferToScript(buffer, CoreWebView2SharedBufferAccess.ReadOnly, payload);
            return true;
        }
        catch (Exception ex)
        {
            global::Rhino.RhinoApp.WriteLine(StringTable.aU() + ex.Message + StringTable.au());
            return false;
        }
    }
}
