using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace App.Validation;

/// <summary>
/// Tiny JSON-RPC 2.0 HTTP endpoint that exposes the application's tool functions to AI agents.
///
/// Transport:  HTTP POST with body = single JSON-RPC object.
///             Endpoint                  = http://127.0.0.1:{random free port}/
///             Header  X-VelreLix-Agent = per-process random token. Required for all
///                       requests; mismatch / missing → 401.
///             GET                       = health-check (returns 200).
///             DELETE                    = 405.
///
/// Response framing:
///             Requests without an `id` are notifications and get an empty 202.
///             Non-empty responses always carry Content-Length.
///
/// Protocol surface implemented:
///             initialize, notifications/initialized, tools/list, tools/call
///
/// Bookkeeping:
///             - Per-method call counter (CallCounts).
///             - Names of invoked tools (MethodLog).
/// </summary>
public sealed class McpHttpServer : IDisposable
{
  public const string ProtocolVersion = "2025-06-18";
  public const string ServerName = "velrelix";
  public const string AgentHeader = "X-VelreLix-Agent";

  readonly HttpListener _http;
  readonly Func<string, JsonObject, Task<JsonObject>> _callTool;
  readonly Func<JsonArray> _toolCatalog;
  readonly string _appVersion;
  readonly CancellationTokenSource _cts = new();
  readonly int _port;
  readonly string _authToken;
  readonly Dictionary<string,int> _callCounts = new();
  readonly List<string> _methodLog = new();

  public int Port => _port;
  public string AuthToken => _authToken;
  public string Endpoint => $"http://127.0.0.1:{Port}/";
  public Dictionary<string,int> CallCounts => _callCounts;
  public List<string> MethodLog => _methodLog;

  public McpHttpServer(
      Func<string, JsonObject, Task<JsonObject>> callTool,
      string version = "0.0.0",
      Func<JsonArray> tools = null)
  {
    _http = new HttpListener();
    _callTool   = callTool;
    _appVersion = version;
    // Without a catalog, tools/list answers with an empty array.
    _toolCatalog = tools ?? (() => new JsonArray());
    // Binding port 0 lets the OS pick a free loopback port. The probe releases it before
    // HttpListener claims it.
    _port = AllocateFreePort();
    _authToken = Guid.NewGuid().ToString("N");
    _http.Prefixes.Add(Endpoint);
    _http.Start();
    Task.Run(LoopAsync);
  }

  static int AllocateFreePort()
  {
    var probe = new TcpListener(IPAddress.Loopback, 0);
    probe.Start();
    int port = ((IPEndPoint)probe.LocalEndpoint).Port;
    probe.Stop();
    return port;
  }

  /// <summary>
  /// Build the MCP configuration JSON. Includes the bridge entry and, when given,
  /// the rhino-mcp stdio entry.
  /// </summary>
  public string BuildConfigJson(McpToolCatalog rhinoMcp = null)
  {
    var servers = new Dictionary<string, object>
    {
      [ServerName] = new
      {
        type = "http",
        url  = Endpoint,
        headers = new Dictionary<string,string> { [AgentHeader] = AuthToken },
        enabled = true,
      }
    };
    if (rhinoMcp != null)
    {
      servers["rhino-mcp"] = new
      {
        type    = "stdio",
        command = rhinoMcp.GetCommand(),
        args    = new[] { "--connection-type", "tcp" },
        enabled = true,
      };
    }
    // Anonymous-type property names are written as they stand, giving keys such as mcpServers and
    // type.
    return JsonSerializer.Serialize(new { mcpServers = servers });
  }

  async Task LoopAsync()
  {
    while (!_cts.IsCancellationRequested)
    {
      HttpListenerContext ctx;
      // GetContextAsync throws once the listener is stopped, and that ends the loop.
      try { ctx = await _http.GetContextAsync().ConfigureAwait(false); }
      catch { break; }
      // Each request runs on its own task so a slow tool does not block accepting new connections.
      // The shared counters are therefore locked.
      _ = Task.Run(() => HandleAsync(ctx));
    }
  }

  async Task HandleAsync(HttpListenerContext ctx)
  {
    var req = ctx.Request;
    var res = ctx.Response;
    try
    {
      // Reject anything without the per-process bridge token.
      if (req.Headers[AgentHeader] != AuthToken) { await WriteJsonAsync(res, 401, @"{""error"":""missing or invalid Mcp auth""}"); return; }
      if (req.HttpMethod == "DELETE") { res.StatusCode = 405; res.Close(); return; }              // session termination
      if (req.HttpMethod == "GET")    { res.StatusCode = 200; res.Close(); return; }              // health
      if (req.HttpMethod != "POST")   { res.StatusCode = 405; res.Close(); return; }

      string body;
      using (var sr = new System.IO.StreamReader(req.InputStream, req.ContentEncoding))
        body = await sr.ReadToEndAsync().ConfigureAwait(false);

      // Malformed JSON makes Parse throw, which the outer catch turns into a 500. Valid JSON that
      // is not an object, such as an array, gets the 400 below.
      var parsed = JsonNode.Parse(body) as JsonObject;
      if (parsed == null) { await WriteJsonAsync(res, 400, @"{""error"":""invalid JSON-RPC body""}"); return; }

      string method = parsed["method"]?.GetValue<string>() ?? "";

      // Bump the per-method call counter.
      // The counter is bumped before the id check, so notifications and unknown methods are
      // counted too, and a missing method counts under the empty string. CallCounts is exposed
      // publicly, so outside readers should lock the same dictionary.
      lock (_callCounts) { _callCounts[method] = _callCounts.GetValueOrDefault(method) + 1; }

      var id   = parsed["id"];
      // Notifications carry no id and get an empty 202.
      if (id == null) { res.StatusCode = 202; res.Close(); return; }
      // A missing or non-object params field becomes an empty object, so tools/call then sees an
      // empty tool name.
      var args = parsed["params"] as JsonObject ?? new JsonObject();

      JsonNode result;
      try
      {
        result = method switch
        {
          "initialize" => new JsonObject
          {
            ["protocolVersion"] = ProtocolVersion,
            ["capabilities"]    = new JsonObject { ["tools"] = new JsonObject { ["listChanged"] = false } },
            ["serverInfo"]      = new JsonObject { ["name"] = "VelreLix", ["version"] = _appVersion },
            ["instructions"]    = "",
          },
          "notifications/initialized" => new JsonObject(),
          "tools/list" => new JsonObject { ["tools"] = _toolCatalog() },
          "tools/call" => await CallToolAsync(args).ConfigureAwait(false),
          _ => throw new RpcException(-32601, $"Unknown JSON-RPC method: {method}"),
        };
      }
      catch (RpcException me)
      {
        // JSON-RPC errors go out as HTTP 200 with an error object, not as an HTTP error status.
        // The id is cloned because a JsonNode can belong to only one parent.
        await WriteJsonAsync(res, 200, new JsonObject
        {
          ["jsonrpc"] = "2.0",
          ["id"] = id?.DeepClone(),
          ["error"] = new JsonObject { ["code"] = me.Code, ["message"] = me.Message }
        }.ToJsonString());
        return;
      }

      // The id is cloned here too, since it still belongs to the parsed request.
      await WriteJsonAsync(res, 200, new JsonObject
      {
        ["jsonrpc"] = "2.0",
        ["id"] = id?.DeepClone(),
        ["result"] = result,
      }.ToJsonString());
    }
    catch (Exception ex)
    {
      // This write can itself fail if the response was already closed, so that failure is ignored.
      try { await WriteJsonAsync(res, 500, JsonSerializer.Serialize(new { error = ex.Message })); } catch { }
    }
  }

  async Task<JsonNode> CallToolAsync(JsonObject p)
  {
    string name = p["name"]?.GetValue<string>() ?? "";
    var toolArgs = p["arguments"] as JsonObject ?? new JsonObject();

    // Record the invoked tool name.
    lock (_methodLog) { _methodLog.Add(name); }

    bool isError = false;
    JsonObject raw;
    try
    {
      raw = await _callTool(name, toolArgs).ConfigureAwait(false);
    }
    catch (Exception ex)
    {
      // A failing tool is reported inside a normal result with isError set, not as a JSON-RPC
      // error, so the agent still receives the message text.
      raw = new JsonObject { ["error"] = ex.Message };
      isError = true;
    }

    // The tool's whole JSON object is serialized into a single text content item. For example,
    // {"a":1} becomes the string "{\"a\":1}".
    return new JsonObject
    {
      ["content"] = new JsonArray(new JsonNode[]
      {
        new JsonObject { ["type"] = "text", ["text"] = raw.ToJsonString() }
      }),
      ["isError"] = isError,
    };
  }

  /// <summary>
  /// Write a JSON response. Always sets Content-Length explicitly.
  /// </summary>
  static async Task WriteJsonAsync(HttpListenerResponse res, int status, string json)
  {
    var bytes = System.Text.Encoding.UTF8.GetBytes(json);
    res.StatusCode = status;
    res.ContentType = "application/json";
    // Setting an explicit length means the response is sent with Content-Length instead of chunked
    // encoding.
    res.ContentLength64 = bytes.Length;
    await res.OutputStream.WriteAsync(bytes).ConfigureAwait(false);
    res.Close();
  }

  public void Dispose()
  {
    // Cancel comes first so the loop sees cancellation when Stop makes the pending GetContextAsync
    // fail.
    _cts.Cancel();
    try { _http.Stop(); _http.Close(); } catch { }
  }

  sealed class RpcException : Exception
  {
    readonly int _code;
    public int Code => _code;
    public RpcException(int code, string message) : base(message) { _code = code; }
  }
}
