namespace VelreLix.Definition.Core;

/// <summary>
/// How the agent CLI session runs: the provider, model and effort, the configured executable and
/// the API key.
/// </summary>
public sealed class q(string provider, string model, string effort, string executable, string apiKey)
{
    public readonly string a = provider;
    public readonly string B = model;
    public readonly string i_ = effort;

    public string c() => executable;

    public string d() => apiKey;
}
