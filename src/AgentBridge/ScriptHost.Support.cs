using System.Reflection;

namespace AgentBridge;

/// <summary>Whether a running script must stop, and why.</summary>
internal sealed record ExecutionStatus(bool StopRequested, string Reason);

internal static class StatusProvider
{
    /// <summary>A script stops while the agent is running but paused.</summary>
    public static ExecutionStatus GetStatus()
    {
        var router = MessageRouter.Instance;
        return new ExecutionStatus(router.IsRunning && !router.IsReady, "The agent is paused.");
    }
}

internal static class ReflectionInvoker
{
    /// <summary>Calls the type's public static method that takes the runtime and returns a task.</summary>
    public static Task InvokeTaskMethod(Type type, object runtime)
    {
        var method = type.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m =>
                m.GetParameters() is [var only] && only.ParameterType.IsInstanceOfType(runtime) && typeof(Task).IsAssignableFrom(m.ReturnType))
            ?? throw new MissingMethodException(type.FullName, nameof(Task));
        return (Task)method.Invoke(null, [runtime])!;
    }
}
