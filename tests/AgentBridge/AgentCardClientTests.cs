using System.Net;
using System.Net.Sockets;
using System.Text;
using AgentBridge;
using App.Validation;
using Xunit;

namespace VelreLix.Tests.AgentBridge;

public sealed class AgentCardClientTests : IDisposable
{
    private readonly HttpListener server = new();
    private readonly string baseUrl;
    private int status = 200;
    private string body = "";

    public AgentCardClientTests()
    {
        // Binding port 0 lets the OS pick a free loopback port. The probe is stopped so that
        // HttpListener can bind that same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        baseUrl = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}";
        probe.Stop();
        server.Prefixes.Add(baseUrl + "/");
        server.Start();
        // Answers every request with the status and body the test last set. Both fields are read
        // per request, so a test can change them between calls.
        _ = Task.Run(async () =>
        {
            while (server.IsListening)
            {
                var context = await server.GetContextAsync();
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
            }
        });
        // SiteLinks.BaseUrl and AgentCardClient are static. Both are set here and cleared in
        // Dispose so each test starts from the same state.
        SiteLinks.BaseUrl = baseUrl + "/";
        AgentCardClient.Reset();
    }

    public void Dispose()
    {
        SiteLinks.BaseUrl = null!;
        AgentCardClient.Reset();
        server.Close();
    }

    [Fact]
    public async Task FetchesAndChecksTheCard()
    {
        body = $$"""{"cardSchema":"{{AgentCardClient.SchemaId}}","systemPrompt":"Help.","toolSchemas":[{"name":"bake"}],"cardRevision":"r1","requestId":"q1","expiresAt":"{{DateTimeOffset.UtcNow.AddHours(1):O}}"}""";

        var card = await AgentCardClient.FetchAsync();

        Assert.Equal("Help.", card.SystemPrompt);
        Assert.Single(card.ToolSchemas);
    }

    [Fact]
    public async Task RefusalAndExpiredCardFail()
    {
        // On a refusal, the server's message text becomes the exception message.
        status = 426;
        body = """{"error":"outdated","message":"Update the plug-in.","minimum_plugin_version":"9.0.0"}""";
        var refused = await Assert.ThrowsAsync<AgentCardException>(() => AgentCardClient.FetchAsync());
        Assert.Equal("Update the plug-in.", refused.Message);

        status = 200;
        // A 200 response still fails when expiresAt is already past.
        body = $$"""{"cardSchema":"{{AgentCardClient.SchemaId}}","systemPrompt":"Help.","toolSchemas":[],"cardRevision":"r1","requestId":"q1","expiresAt":"2020-01-01T00:00:00Z"}""";
        await Assert.ThrowsAsync<AgentCardException>(() => AgentCardClient.FetchAsync());
    }
}
