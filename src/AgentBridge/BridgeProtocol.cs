namespace AgentBridge;

/// <summary>
/// Names of the messages the web page and the plug-in exchange: the request fields, the actions,
/// and the payload keys the actions read. A name that starts with InvokePrefix goes to the agent
/// side through the bridge's handler.
/// </summary>
public static class BridgeProtocol
{
    public const string FieldId = "id";
    public const string FieldName = "name";
    public const string FieldPayload = "payload";

    public const string InvokePrefix = "invoke:";
    public const string SignInUrl = InvokePrefix + "signInUrl";
    public const string SignOut = InvokePrefix + "signOut";

    public const string HostInfo = "hostInfo";
    public const string ActiveModel = "activeModel";
    public const string BakeFile = "bakeFile";
    public const string EarthAnchor = "earthAnchor";
    public const string SunPosition = "sunPosition";
    public const string SaveFile = "saveFile";
    public const string OpenUrl = "openUrl";
    public const string CaptureViewport = "captureViewport";
    public const string RequestSession = "requestSession";
    public const string SignIn = "signIn";
    public const string ReinitializeBrowser = "reinitializeBrowser";
    public const string MeshPack = "meshPack";
    public const string GetSelection = "getSelection";
    public const string Legend = "legend";
    public const string LegendColors = "legendColors";
    public const string ClearLegends = "clearLegends";
    public const string BakeModel = "bakeModel";
    public const string Zoom = "zoom";

    public const string FieldUseDisplayedObjects = "useDisplayedObjects";
    public const string FieldLayer = "layer";
    public const string FieldBytes = "bytes";
    public const string FieldClearTarget = "clearTarget";
    public const string FieldProfile = "profile";
    public const string FieldLayerRoot = "layerRoot";
    public const string FieldTriples = "triples";
    public const string FieldBbox = "bbox";
    public const string FieldGuids = "guids";
    public const string FieldUrl = "url";
    public const string FieldIncludeBakedLayers = "includeBakedLayers";
}

/// <summary>Schema names of baked models.</summary>
public static class SpeckleSchema
{
    /// <summary>The layer profile a bake uses when the request names none.</summary>
    public const string ProfileArchi = "Archi";
}
