/*
 * Receives JSON web messages from the toolbar, sends each one by its name field to a Rhino-side
 * action, and posts exactly one JSON reply per parsed object message, carrying the request id, an
 * ok flag and either a result or an error text. Names with the invoke prefix go to the assignable
 * Handler, usually after a version check and browser reset; every other name goes through a fixed
 * switch to the static helpers below. Host-initiated events leave through PostEvent on the same
 * postJson callback. Mesh packs travel either through the optional shared-buffer callback or as
 * Base64 inside the JSON reply.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using VelreLix.Rhino.Bridge;
using Rhino;
using Rhino.Geometry;

namespace AgentBridge;

public sealed class WebMessageBridge
{
    /// <summary>
    /// Sink for every outgoing JSON string, both replies and events.
    /// </summary>
    private readonly Action<string> postJson;
    /// <summary>Gibt bei Erfolg <c>true</c>: der MeshPack-Puffer wurde unter der Anfrage-Id geteilt.</summary>
    private readonly Func<string, byte[], bool> tryPostBuffer;
    /// <summary>
    /// Receives invoke-prefixed actions; while it is null, such an action becomes an error reply
    /// instead of being dropped.
    /// </summary>
    public EventSubscription? Handler { get; set; }

    public WebMessageBridge(Action<string> postJson, Func<string, byte[], bool>? tryPostBuffer = null)
    {
        this.postJson = postJson;
        // The default callback always answers false, so MeshPack falls back to Base64 when no
        // shared-buffer channel was supplied.
        this.tryPostBuffer = tryPostBuffer ?? ((_, _) => false);
    }

    /// <summary>WebMessage von der Toolbar verarbeiten (Aktion + asynchrone Antwort).</summary>
    public async Task HandleMessageAsync(string webMessageJson)
    {
        // Declared outside the try so the catch can still echo the request id and log the action
        // name; if parsing fails first, both stay empty.
        var id = "";
        var name = "";
        try
        {
            using var doc = JsonDocument.Parse(webMessageJson);
            var root = doc.RootElement;
            // A root that is not an object, such as a bare array, gets no reply at all, unlike
            // every other failure.
            if (root.ValueKind != JsonValueKind.Object) { return; }
            id = root.TryGetProperty(BridgeProtocol.FieldId, out var idEl) ? idEl.GetString() ?? "" : "";
            name = root.TryGetProperty(BridgeProtocol.FieldName, out var nEl) ? nEl.GetString() ?? "" : "";
            // Clone keeps the payload usable independently of doc, which is disposed when the try
            // ends. A missing payload becomes a default element with ValueKind Undefined.
            var payload = root.TryGetProperty(BridgeProtocol.FieldPayload, out var pEl) ? pEl.Clone() : default;
            if (name.StartsWith(BridgeProtocol.InvokePrefix, StringComparison.Ordinal))
            {
                var handler = Handler ?? throw new InvalidOperationException("Dateiauswahl ist in dieser Umgebung nicht verfügbar.");
                // Only the sign-in URL and sign-out actions skip the checks, so they still work
                // when an update is pending.
                if (!NoSessionActions.Contains(name))
                {
                    // The version check runs first and can throw, which stops the action before
                    // the browser is reset or the handler is called.
                    await EnsureVersionAsync().ConfigureAwait(true);
                    await BrowserReset.ResetAsync().ConfigureAwait(true);
                }
                var invokeResult = await handler.SendMessage(name, payload).ConfigureAwait(true);
                PostResponse(id, true, invokeResult, null);
                return;
            }
            // Helpers that return null produce a reply with no result property, because
            // WireOptions leaves out null values.
            object? result = name switch
            {
                BridgeProtocol.HostInfo => HostInfoProvider.GetHostInfo(),
                BridgeProtocol.ActiveModel => await ActiveModel(payload).ConfigureAwait(true),
                BridgeProtocol.BakeFile => await BakeFile(payload).ConfigureAwait(true),
                BridgeProtocol.EarthAnchor => EarthAnchorService.ApplyEarthAnchor(payload),
                BridgeProtocol.SunPosition => SunController.SetSunPosition(payload),
                BridgeProtocol.SaveFile => FileSaver.SaveBase64File(payload),
                BridgeProtocol.OpenUrl => OpenUrl(payload),
                BridgeProtocol.CaptureViewport => ViewportCapture.CaptureViewport(payload),
                BridgeProtocol.RequestSession => await SessionService.RequestSessionTokenAsync().ConfigureAwait(true),
                BridgeProtocol.SignIn => await SessionService.GetSessionTaskAsync().ConfigureAwait(true),
                BridgeProtocol.ReinitializeBrowser => await SessionService.ReinitializeBrowserAsync().ConfigureAwait(true),
                BridgeProtocol.MeshPack => await MeshPack(id, payload).ConfigureAwait(true),
                BridgeProtocol.GetSelection => GetSelection(),
                BridgeProtocol.Legend => ShowLegend(payload),
                BridgeProtocol.LegendColors => SetLegendColors(payload),
                BridgeProtocol.ClearLegends => ClearLegends(payload),
                BridgeProtocol.BakeModel => await BakeModel(payload).ConfigureAwait(true),
                BridgeProtocol.Zoom => Zoom(payload),
                _ => throw new InvalidOperationException("Unbekannte Aktion: " + name)
            };
            PostResponse(id, true, result, null);
        }
        catch (Exception ex)
        {
            // Every exception from parsing, the handler or an action is logged here and turned
            // into an ok=false reply carrying its message.
            RhinoApp.WriteLine($"AD-Bridge-Aktion '{name}' fehlgeschlagen ({ex.GetType().Name}): {ex.Message}");
            PostResponse(id, false, null, ex.Message);
        }
    }

    /// <summary>Host->Toolbar-Ereignis (z.B. Auswahl in Rhino geändert).</summary>
    public void PostEvent(string name, object? payload)
    {
        // A null payload is left out of the event JSON by WireOptions.
        var json = JsonSerializer.Serialize(new HostEventDto(name, payload), WireOptions);
        postJson(json);
    }

    private void PostResponse(string id, bool ok, object? result, string? error)
    {
        string json;
        try
        {
            // With WireOptions a success reply drops the null error, and a failure reply drops the
            // null result.
            json = JsonSerializer.Serialize(new { id, ok, result, error }, WireOptions);
        }
        catch (Exception ex)
        {
            // Defekter Nutzdatensatz darf die Anfrage nicht stillschweigend offen lassen.
            RhinoApp.WriteLine("AD-Bridge-Antwort konnte nicht serialisiert werden (" + ex.GetType().Name + "): " + ex.Message);
            // The fallback carries only the id, a false flag and a message string with default
            // options, so the requester still gets a reply under its id.
            json = JsonSerializer.Serialize(new { id, ok = false, error = "Serialisierung: " + ex.Message }, (JsonSerializerOptions?)null);
        }
        postJson(json);
    }

    /// <summary>Aktionen ohne Versionsprüfung und Browser-Reset.</summary>
    private static readonly HashSet<string> NoSessionActions = new(StringComparer.Ordinal)
    {
        BridgeProtocol.SignInUrl,
        BridgeProtocol.SignOut,
    };

    /// <summary>Bricht ab, wenn ein Update zwingend erforderlich ist.</summary>
    private static async Task EnsureVersionAsync()
    {
        // Returns silently unless MustUpdate is set; it then throws with the checker's message, or
        // a default text when that message is null.
        var status = await UpdateChecker.CheckForUpdateAsync().ConfigureAwait(true);
        if (status.MustUpdate) { throw new InvalidOperationException(status.Message ?? "Bitte das Plugin aktualisieren."); }
    }

    private static async Task<ActiveModelDto> ActiveModel(JsonElement payload)
    {
        await EnsureVersionAsync().ConfigureAwait(true);
        // Only a JSON true enables this; a missing payload, false, or the string "true" all give
        // false.
        var useDisplayed = payload.ValueKind == JsonValueKind.Object && payload.TryGetProperty(BridgeProtocol.FieldUseDisplayedObjects, out var ud) && ud.ValueKind == JsonValueKind.True;
        return ActiveModelExporter.ExportActiveModel(useDisplayed);
    }

    private static async Task<BakeResultDto> BakeFile(JsonElement payload)
    {
        await EnsureVersionAsync().ConfigureAwait(true);
        // Unlike ActiveModel, the payload kind is not checked first; TryGetProperty on a
        // non-object element throws, and HandleMessageAsync turns that into an error reply.
        var profile = payload.TryGetProperty(BridgeProtocol.FieldLayer, out var p)
            ? p.GetString() ?? SpeckleSchema.ProfileArchi : SpeckleSchema.ProfileArchi;
        var referenceString = payload.TryGetProperty(BridgeProtocol.FieldBytes, out var rEl)
            ? rEl.GetString() ?? "" : "";
        var clearTarget = payload.TryGetProperty(BridgeProtocol.FieldClearTarget, out var ctEl)
            && ctEl.ValueKind == JsonValueKind.True;
        // A missing or null reference both end up empty and are rejected here, after all fields
        // have been read.
        if (referenceString.Length == 0) { throw new InvalidOperationException("Bitte eine Referenz angeben."); }
        return Baker.BakeFile(referenceString, profile, clearTarget);
    }

    private static async Task<BakeResultDto> BakeModel(JsonElement payload)
    {
        await EnsureVersionAsync().ConfigureAwait(true);
        var doc = RhinoDoc.ActiveDoc ?? throw new InvalidOperationException("Kein aktives Rhino-Dokument.");
        // GetProperty throws when this field is absent, so it is required, while the profile falls
        // back to the archi profile.
        var referenceString = payload.GetProperty(BridgeProtocol.FieldProfile).GetString() ?? "";
        var profile = payload.TryGetProperty(BridgeProtocol.FieldLayerRoot, out var p) ? p.GetString() ?? SpeckleSchema.ProfileArchi : SpeckleSchema.ProfileArchi;
        // Here clearTarget defaults to true and only an explicit false turns it off. This is the
        // opposite of BakeFile, where only an explicit true turns it on.
        var clearTarget = !(payload.TryGetProperty(BridgeProtocol.FieldClearTarget, out var ct) && ct.ValueKind == JsonValueKind.False);
        return ModelBaker.BakeStoredModel(doc, referenceString, profile, clearTarget);
    }

    private static object GetSelection()
    {
        var doc = RhinoDoc.ActiveDoc;
        // With no active document the reply is an empty id list, not an error.
        var ids = doc is null
            ? Array.Empty<string>()
            : doc.Objects.GetSelectedObjects(false, false).Select(o => o.Id.ToString()).ToArray();
        return new { ids };
    }

    private static object ShowLegend(JsonElement payload)
    {
        var entry = LegendConduit.FromPayload(RhinoDoc.ActiveDoc ?? throw new InvalidOperationException("Kein aktives Rhino-Dokument."), payload);
        // Logs the counts from the legend entry built from the payload; the reply returns only its
        // key and mesh count.
        RhinoApp.WriteLine($"Legende '{entry.Key}': {entry.Meshes.Count} Meshes, {entry.VertexCount} Punkte, {entry.Polylines.Count} Linien.");
        return new { key = entry.Key, meshes = entry.Meshes.Count };
    }

    private static object? SetLegendColors(JsonElement payload)
    {
        var profile = payload.GetProperty(BridgeProtocol.FieldProfile).GetString() ?? "";
        // Both fields are required; invalid Base64 makes FromBase64String throw.
        var bytes = Convert.FromBase64String(payload.GetProperty(BridgeProtocol.FieldBytes).GetString() ?? "");
        // The colour count is the byte length divided by three, so 10 bytes give 3 colours and the
        // last byte is outside the count.
        var colors = BufferReader.ReadColors(bytes, 0, bytes.Length / 3, "colors");
        // Colours are applied before the optional triples object, and an unknown profile fails
        // before the triples are read.
        if (!LegendConduit.Default.SetColors(profile, colors)) { throw new InvalidOperationException("Legende nicht gefunden."); }
        if (payload.TryGetProperty(BridgeProtocol.FieldTriples, out var triples) && triples.ValueKind == JsonValueKind.Object)
        {
            LegendConduit.Default.SetLegend(profile, triples);
        }
        return null;
    }

    private static object? ClearLegends(JsonElement payload)
    {
        // A missing or non-string profile is passed on as null.
        var profile = (payload.ValueKind == JsonValueKind.Object && payload.TryGetProperty(BridgeProtocol.FieldProfile, out var p) && p.ValueKind == JsonValueKind.String) ? p.GetString() : null;
        LegendConduit.Default.Remove(profile);
        return null;
    }

    /// <summary>Zoomt auf eine Bbox in Metern oder auf die per Guid angegebenen Objekte.</summary>
    private static object? Zoom(JsonElement payload)
    {
        var doc = RhinoDoc.ActiveDoc ?? throw new InvalidOperationException("Kein aktives Rhino-Dokument.");
        var bbox = BoundingBox.Empty;
        // A bbox wins over guids and needs exactly six numbers, in the order min x, y, z then max
        // x, y, z.
        if (payload.ValueKind == JsonValueKind.Object && payload.TryGetProperty(BridgeProtocol.FieldBbox, out var bboxProp)
            && bboxProp.ValueKind == JsonValueKind.Array && bboxProp.GetArrayLength() == 6)
        {
            var c = bboxProp.EnumerateArray().Select(x => x.GetDouble()).ToArray();
            // The bbox arrives in metres; in a millimetre document the scale is 1000, so
            // [0,0,0,2,1,3] becomes 0..2000, 0..1000, 0..3000.
            var scale = RhinoMath.UnitScale(UnitSystem.Meters, doc.ModelUnitSystem);
            bbox = new BoundingBox(c[0] * scale, c[1] * scale, c[2] * scale, c[3] * scale, c[4] * scale, c[5] * scale);
        }
        else if (payload.ValueKind == JsonValueKind.Object && payload.TryGetProperty(BridgeProtocol.FieldGuids, out var guids) && guids.ValueKind == JsonValueKind.Array)
        {
            foreach (var g in guids.EnumerateArray())
            {
                // Ids that do not parse, or that match no object, are skipped without error.
                if (Guid.TryParse(g.GetString(), out var id))
                {
                    var obj = doc.Objects.FindId(id);
                    if (obj is not null) { bbox.Union(obj.Geometry.GetBoundingBox(true)); }
                }
            }
        }
        // When nothing resolved to a valid box, the reply is empty and no view changes.
        if (!bbox.IsValid) { return null; }
        // Every standard view is zoomed, not only the active one, and then one redraw follows.
        foreach (var view in doc.Views.GetStandardRhinoViews()) { view.ActiveViewport.ZoomBoundingBox(bbox); }
        doc.Views.Redraw();
        return null;
    }

    private static object? OpenUrl(JsonElement payload)
    {
        var url = payload.TryGetProperty(BridgeProtocol.FieldUrl, out var urlProp) ? urlProp.GetString() : null;
        if (string.IsNullOrWhiteSpace(url)) { throw new InvalidOperationException("Keine URL angegeben."); }
        // The prefix check ignores case and accepts either of the two root addresses; anything
        // else throws before a browser is opened.
        if (!url.StartsWith(SiteLinks.GetRootedUrl(), StringComparison.OrdinalIgnoreCase)
            && !url.StartsWith(SiteLinks.GetAltRootedUrl(), StringComparison.OrdinalIgnoreCase))
        { throw new InvalidOperationException("Es dürfen nur Adressen der VelreLix-Konsole geöffnet werden."); }
        SiteLinks.OpenInBrowser(url);
        return null;
    }

    private static readonly JsonSerializerOptions WireOptions = new() { DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull, };

    private async Task<object> MeshPack(string id, JsonElement payload)
    {
        await EnsureVersionAsync().ConfigureAwait(true);
        var doc = RhinoDoc.ActiveDoc ?? throw new InvalidOperationException("Kein aktives Rhino-Dokument.");
        var onlyDisplayed = payload.ValueKind == JsonValueKind.Object
            && payload.TryGetProperty(BridgeProtocol.FieldUseDisplayedObjects, out var moV) && moV.ValueKind == JsonValueKind.True;
        // Unlike onlyDisplayed, this defaults to true, and only an explicit JSON false turns it
        // off, including when the payload is missing.
        var includeBakedLayers = payload.ValueKind != JsonValueKind.Object
            || !payload.TryGetProperty(BridgeProtocol.FieldIncludeBakedLayers, out var includeBaked)
            || includeBaked.ValueKind != JsonValueKind.False;
        var (result, bytes) = MeshPackExporter.BuildMeshPack(doc, onlyDisplayed, includeBakedLayers);
        // The kB figure uses integer division, so 1536 bytes are logged as 1.
        RhinoApp.WriteLine(string.Format(
            "MeshPack: {0} Meshes / {1} Flächen ({2} kB im Speicher) / {3}",
            result.Meshes.Count, result.Meshes.Sum(m => m.TriangleCount), bytes.Length / 1024, result.Unit));
        // Schneller Kanal über den geteilten Puffer; ohne ihn Base64 im JSON.
        if (tryPostBuffer(id, bytes))
        {
            return result with { SharedBufferId = id };
        }
        // The fallback reply carries the whole pack as Base64 inside the JSON.
        return result with { Base64 = Convert.ToBase64String(bytes) };
    }
}
