using Localization;

namespace AgentBridge;

/// <summary>What made the document watcher or the session post an event.</summary>
public static class StimuliNames
{
    public const string SelectionGeometry = "geometryChanged";
    public const string SelectionChanged = "selectionChanged";
    public const string DocumentList = "documentListChanged";
    public const string DocumentClosed = "documentClosed";
    public const string DocumentActivated = "documentActivated";
    public const string SessionInit = "sessionInit";
}

/// <summary>The event names the web page listens for.</summary>
public static class EventNames
{
    /// <summary>
    /// Session changes go out under the session event the panel checks for sign-outs; every other
    /// stimulus goes out under its own name.
    /// </summary>
    public static string ForStimulus(string stimulus) =>
        stimulus == StimuliNames.SessionInit ? StringTable.EventSessionUpdated : stimulus;
}
