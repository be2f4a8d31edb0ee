namespace App.Validation;

/// <summary>
/// A second MCP server that the agent may use beside this application's own: the command that
/// starts it over stdio, the URL it answers on, and the tools of it that are enabled.
/// </summary>
public sealed class McpToolCatalog(string command, string url)
{
    /// <summary>Tools enabled on that server besides its capability query.</summary>
    public static List<string> ToolNames { get; } = new();

    public string GetCommand() => command;

    public string GetUrl() => url;
}
