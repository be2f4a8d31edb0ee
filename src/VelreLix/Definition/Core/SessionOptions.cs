namespace VelreLix.Definition.Core;

/// <summary>
/// How the agent CLI session runs: the provider, model and effort, the configured executable and
/// the API key.
/// </summary>
public sealed class SessionOptions(string provider, string model, string effort, string executable, string apiKey)
{
    public readonly string Provider = provider;
    public readonly string Model = model;
    public readonly string Effort = effort;

    public string Executable() => executable;

    public string ApiKey() => apiKey;
}
