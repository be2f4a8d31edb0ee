using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace AgentBridge;

/// <summary>
/// Registers an event callback with the message router for its lifetime
/// and forwards requests to the router.
/// </summary>
public sealed class EventSubscription : IDisposable
{
    private readonly Action _unsubscribe;

    public EventSubscription(Action<string, object> postEvent)
    {
        // The router keeps the callback until the returned delegate runs, so Dispose must be
        // called to stop events reaching a dead owner.
        _unsubscribe = MessageRouter.Instance.Subscribe(postEvent);
    }

    public Task<object> SendMessage(string type, JsonElement payload)
    {
        return MessageRouter.Instance.SendMessage(type, payload);
    }

    public void Dispose()
    {
        // Calling Dispose twice runs the unsubscribe delegate twice; the shown code doesn't guard
        // against that.
        _unsubscribe();
    }
}
