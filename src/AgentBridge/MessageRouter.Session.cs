using System.Text.Json;
using System.Text.Json.Nodes;
using App.Validation;
using VelreLix.Definition.Core;
using VelreLix.Rhino;

namespace AgentBridge;

public sealed partial class MessageRouter
{
    const string Prompt = BridgeProtocol.InvokePrefix + "agentPrompt";
    const string StopAgent = BridgeProtocol.InvokePrefix + "agentStop";
    const string Answer = BridgeProtocol.InvokePrefix + "agentAnswer";
    const string Visibility = BridgeProtocol.InvokePrefix + "agentVisibility";
    const string State = BridgeProtocol.InvokePrefix + "agentState";
    const string Provider = BridgeProtocol.InvokePrefix + "agentProvider";

    /// <summary>The MCP server through which the agent calls the session's tools; it lives as long as the router.</summary>
    readonly McpHttpServer _mcpServer;
    /// <summary>The session the agent works on, once a CLI session has been started for it.</summary>
    AssistantSession? _startedSession;
    AgentCard? _card;

    MessageRouter()
    {
        _session = new AssistantSession(Publish);
        _mcpServer = new McpHttpServer(_session.DispatchAsync, VelreLixRhinoPlugin.GetVersionString(), () => _card?.ToolSchemas ?? new JsonArray());
    }

    /// <summary>Answers a request of the web page that goes to the agent side.</summary>
    public async Task<object> SendMessage(string type, JsonElement payload)
    {
        switch (type)
        {
            case BridgeProtocol.SignInUrl:
                return new { url = SiteLinks.GetOtherRootedUrl() };
            case BridgeProtocol.SignOut:
                return await SessionService.ReinitializeBrowserAsync().ConfigureAwait(true) ?? SessionService.CreateSessionDto();
            case Prompt:
                return await ReportAsync(payload).ConfigureAwait(true);
            case StopAgent:
                _cli?.Stop();
                return _session.BuildState();
            case Answer:
                return _session.TryCompleteQuestion(ReadString(payload, "questionId"), ReadString(payload, "answer"));
            case Visibility:
                SetVisible(ReadBool(payload, "visible", true));
                return _session.BuildSnapshot();
            case State:
                return new { session = _session.BuildSnapshot(), cli = _cli?.GetState(), artifacts = CreateArtifactsForBridge() };
            case Provider:
                return await CliSession.StartProviderAsync(ReadString(payload, "provider"), ReadString(payload, "executable"), ReadString(payload, "apiKey")).ConfigureAwait(true);
            default:
                throw new InvalidOperationException(type);
        }
    }

    /// <summary>
    /// Makes sure a CLI session runs with the options of the request: fetches the agent card once,
    /// then starts the session or hands it the new options.
    /// </summary>
    async Task WaitForSessionAsync(JsonElement payload)
    {
        await _assistantLock.WaitAsync().ConfigureAwait(true);
        try
        {
            var options = new SessionOptions(NormalizeProvider(ReadString(payload, "provider")), ReadString(payload, "model"), ReadString(payload, "effort"),
                ReadString(payload, "executable"), ReadString(payload, "apiKey"));
            _card ??= await AgentCardClient.FetchAsync().ConfigureAwait(true);
            if (_cli is null)
            {
                _cli = new CliSession(Publish, Source, options, _mcpServer, _card.SystemPrompt);
                _startedSession = _session;
            }
            else
            {
                _cli.ApplyOptions(options);
            }
        }
        finally
        {
            _assistantLock.Release();
        }
    }
}
