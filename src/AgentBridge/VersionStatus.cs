namespace AgentBridge;

/// <summary>Whether the plug-in must be updated before it is used, with the message and where to get it.</summary>
public sealed record VersionStatus(bool MustUpdate, string? Message, string? DownloadUrl);
