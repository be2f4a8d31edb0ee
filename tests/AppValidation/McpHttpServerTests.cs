using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using App.Validation;
using Xunit;

namespace VelreLix.Tests.AppValidation;

public sealed class McpHttpServerTests : IDisposable
{
    /// <summary>
    /// The handler throws for "fail" to exercise the error path. Otherwise it returns a+b. "1.2.3"
    /// is reported as the server version.
    /// </summary>
    private readonly McpHttpServer server = new(
        (name, args) => name == "fail"
            ? throw new InvalidOperationException("tool broke")
            : Task.FromResult(new JsonObject { ["tool"] = name, ["sum"] = args["a"]!.GetValue<int>() + args["b"]!.GetValue<int>() }),
        "1.2.3",
        () => new JsonArray(new JsonObject { ["name"] = "add" }));

    private readonly HttpClient client = new();

    public void Dispose()
    {
        client.Dispose();
        server.Dispose();
    }

    private async Task<HttpResponseMessage> SendAsync(HttpMethod method, string? body, string? token)
    {
        var request = new HttpRequestMessage(method, server.Endpoint);
        if (body is not null) request.Content = new StringContent(body, Encoding.UTF8, "application/json");
        if (token is not null) request.Headers.Add(McpHttpServer.AgentHeader, token);
        return await client.SendAsync(request);
    }

    private async Task<JsonObject> RpcAsync(string method, JsonObject? parameters = null)
    {
        // A JSON-RPC 2.0 request with id 7, sent with the auth header. The reply must echo id 7.
        var body = new JsonObject { ["jsonrpc"] = "2.0", ["id"] = 7, ["method"] = method, ["params"] = parameters };
        var response = await SendAsync(HttpMethod.Post, body.ToJsonString(), server.AuthToken);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        var reply = JsonNode.Parse(await response.Content.ReadAsStringAsync())!.AsObject();
        Assert.Equal(7, reply["id"]!.GetValue<int>());
        return reply;
    }

    [Fact]
    public async Task AnswersInitializeListAndCall()
    {
        var init = await RpcAsync("initialize");
        Assert.Equal(McpHttpServer.ProtocolVersion, init["result"]!["protocolVersion"]!.GetValue<string>());
        Assert.Equal("1.2.3", init["result"]!["serverInfo"]!["version"]!.GetValue<string>());
        Assert.False(string.IsNullOrEmpty(init["result"]!["serverInfo"]!["name"]!.GetValue<string>()));

        var list = await RpcAsync("tools/list");
        Assert.Equal("add", list["result"]!["tools"]![0]!["name"]!.GetValue<string>());

        var call = await RpcAsync("tools/call", new JsonObject { ["name"] = "add", ["arguments"] = new JsonObject { ["a"] = 2, ["b"] = 3 } });
        Assert.False(call["result"]!["isError"]!.GetValue<bool>());
        // The tool's JSON result comes back as text inside content[0], so it is parsed a second
        // time.
        var text = JsonNode.Parse(call["result"]!["content"]![0]!["text"]!.GetValue<string>())!;
        Assert.Equal(5, text["sum"]!.GetValue<int>());
        // MethodLog records tool names, not RPC methods. After initialize, list and call it holds
        // only "add". CallCounts is keyed by RPC method.
        Assert.Equal(new[] { "add" }, server.MethodLog);
        Assert.Equal(1, server.CallCounts["tools/call"]);
    }

    [Fact]
    public async Task ToolFailureAndUnknownMethodAreReported()
    {
        var failed = await RpcAsync("tools/call", new JsonObject { ["name"] = "fail" });
        // A throwing tool gives a normal result with isError true and the exception message as
        // text, not a JSON-RPC error.
        Assert.True(failed["result"]!["isError"]!.GetValue<bool>());
        Assert.Contains("tool broke", failed["result"]!["content"]![0]!["text"]!.GetValue<string>());

        var unknown = await RpcAsync("no/such");
        // An unknown method gets JSON-RPC error -32601 (method not found) and no result, still
        // over HTTP 200.
        Assert.Equal(-32601, unknown["error"]!["code"]!.GetValue<int>());
        Assert.Null(unknown["result"]);
    }

    [Fact]
    public async Task TransportRules()
    {
        const string call = """{"jsonrpc":"2.0","id":1,"method":"tools/list"}""";
        // A missing or wrong agent header gives 401 before the body is looked at.
        Assert.Equal(HttpStatusCode.Unauthorized, (await SendAsync(HttpMethod.Post, call, null)).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await SendAsync(HttpMethod.Post, call, "wrong")).StatusCode);
        // A notification has no id and is answered with 202.
        Assert.Equal(HttpStatusCode.Accepted, (await SendAsync(HttpMethod.Post, """{"jsonrpc":"2.0","method":"notifications/initialized"}""", server.AuthToken)).StatusCode);
        // A body that is not a JSON object gives 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await SendAsync(HttpMethod.Post, "[1]", server.AuthToken)).StatusCode);
        // GET with the token gives 200, while DELETE gives 405.
        Assert.Equal(HttpStatusCode.OK, (await SendAsync(HttpMethod.Get, null, server.AuthToken)).StatusCode);
        Assert.Equal(HttpStatusCode.MethodNotAllowed, (await SendAsync(HttpMethod.Delete, null, server.AuthToken)).StatusCode);
    }

    [Fact]
    public void ConfigNamesEndpointHeaderAndOptionalSecondServer()
    {
        // Without a catalog there is exactly one entry. It carries the endpoint URL and the token
        // under the agent header.
        var plain = JsonNode.Parse(server.BuildConfigJson())!["mcpServers"]!.AsObject();
        var own = Assert.Single(plain).Value!;
        Assert.Equal(server.Endpoint, own["url"]!.GetValue<string>());
        Assert.Equal(server.AuthToken, own["headers"]![McpHttpServer.AgentHeader]!.GetValue<string>());

        // Passing a catalog adds a second, command-based entry.
        var both = JsonNode.Parse(server.BuildConfigJson(new McpToolCatalog("/opt/mcp/server", "http://127.0.0.1:1/")))!["mcpServers"]!.AsObject();
        Assert.Equal(2, both.Count);
        Assert.Contains(both, entry => entry.Value!["command"]?.GetValue<string>() == "/opt/mcp/server");
    }
}
