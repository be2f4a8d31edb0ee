/*
 * Runs agent-supplied Python source inside Rhino. It prefers an in-memory engine reached through
 * reflection and falls back to RhinoCommon's PythonScript. RunScriptAsync allows one run at a
 * time, then RunScriptWithIdleTimeout drives a state machine from RhinoApp.Idle on the UI thread.
 * That machine first queues a Rhino command that receives the source through
 * VelreLixRunAgentScriptCommand.PendingScript. It then polls for the command's LastResult or, if
 * the command's CallCount never moves, runs the script directly inside an undo record. Engine
 * discovery runs once on a background worker, and static fields cache the reflected types and
 * context across runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Rhino;
using Rhino.Commands;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Runtime;

using VelreLix.Rhino.Commands;
using Localization;

namespace AgentBridge;

/// <summary>
/// Every member is static, so the cached engine types, context and worker state are shared by all
/// callers in the process.
/// </summary>
internal static class ScriptHost
{
    /// <summary>
    /// Set once by the worker in its finally block, whether initialization succeeded or threw, so
    /// waiters are always released; nothing resets it.
    /// </summary>
    private static readonly ManualResetEventSlim engineReady = new ManualResetEventSlim(false);
    /// <summary>
    /// Filled by TryLoadEngineTypes together with invocationType; the reflected path needs both to
    /// be non-null.
    /// </summary>
    private static Type? hostType;
    private static Type? invocationType;
    /// <summary>
    /// Cached result of GetEngineContext; null results are not cached, so later calls retry the
    /// lookup.
    /// </summary>
    private static object? engineContext;
    /// <summary>
    /// 0/1 flag flipped with Interlocked.Exchange so only the first EnsureWorkerStarted call
    /// creates a thread; it is never cleared.
    /// </summary>
    private static int workerStarted;
    /// <summary>
    /// Holds DescribeException text when initialization throws; RunInMemory folds it into its
    /// failure message when no context is available.
    /// </summary>
    private static string? workerError;
    /// <summary>
    /// Budget used by RunScriptAsync; the timeout text also quotes it when the driver never ran a
    /// pass.
    /// </summary>
    private static readonly TimeSpan DefaultIdleTimeout = TimeSpan.FromSeconds(30);
    /// <summary>
    /// Single permit, so runs are serialized; it is released in RunScriptAsync's finally block even
    /// when a run faults.
    /// </summary>
    private static readonly SemaphoreSlim runGate = new SemaphoreSlim(1, 1);
    /// <summary>
    /// Upper bound on preludeStages before the driver gives up and reports diagnostics.
    /// </summary>
    private const int MaxPollPasses = 2000;
    /// <summary>
    /// Number of post-queue passes that must see CallCount unchanged before the driver runs the
    /// script directly.
    /// </summary>
    private const int DirectRunDelayPasses = 40;

    /// <summary>
    /// Runners return zero object counts; the driver stamps real counts on with a with expression,
    /// which keeps Refused from a posted LastResult.
    /// </summary>
    public sealed record ScriptResult(
        bool Ok,
        string Engine,
        string Output,
        string Error,
        int ObjectsBefore,
        int ObjectsAfter,
        bool Refused = false);

    /// <summary>
    /// Walks every object in the document; the driver calls it before queuing and after completion,
    /// so callers can compare the two counts.
    /// </summary>
    private static int CountObjects(RhinoDoc doc)
    {
        int count = 0;
        foreach (RhinoObject _ in doc.Objects)
        {
            count++;
        }
        return count;
    }

    /// <summary>
    /// Builds a snapshot of command state, prompt, document, views, window handle, thread and
    /// command counters. Every probe goes through SafeInvoke, so one failing probe yields a marker
    /// in its slot instead of an exception. It is used only in failure and timeout messages.
    /// </summary>
    private static string BuildDiagnostics()
    {
        // Captured once so that every document probe below reads the same document.
        RhinoDoc? doc = RhinoDoc.ActiveDoc;
        return string.Join(
            StringTable.bf(),
            StringTable.eH() + SafeInvoke(static () => Rhino.Commands.Command.InCommand().ToString()),
            StringTable.eh() + SafeInvoke(static () =>
            {
                // GetCommandStack can return null, and the check turns that into a placeholder
                // instead of a length.
                Guid[] stack = Rhino.Commands.Command.GetCommandStack();
                return stack is null ? StringTable.GetString811() : stack.Length.ToString();
            }),
            StringTable.eI() + SafeInvoke(static () => Rhino.RhinoApp.CommandPrompt ?? StringTable.x()) + StringTable.ec(),
            StringTable.ei() + SafeInvoke(() => doc is not null ? doc.RuntimeSerialNumber.ToString() : StringTable.GetString811()),
            StringTable.eJ() + SafeInvoke(() => doc is not null ? doc.Views.Count().ToString() : StringTable.GetString811()),
            StringTable.ej() + SafeInvoke(() => doc?.Views.ActiveView?.ActiveViewport.Name ?? StringTable.ba()),
            StringTable.eK() + SafeInvoke(static () => Rhino.RhinoApp.MainWindowHandle() != IntPtr.Zero ? StringTable.GetString783() : StringTable.GetString812()),
            StringTable.ek() + SafeInvoke(static () => (!Rhino.RhinoApp.InvokeRequired).ToString()),
            StringTable.eL() + SafeInvoke(static () => VelreLixRunAgentScriptCommand.CallCount.ToString()),
            StringTable.el() + SafeInvoke(static () => VelreLixRunAgentScriptCommand.PendingScript is null ? StringTable.GetString814() : StringTable.GetString813()),
            StringTable.eM() + SafeInvoke(static () => RhinoDoc.OpenDocuments().Count().ToString()));
    }

    /// <summary>
    /// Either call may run the reflection lookups and cache engineContext as a side effect.
    /// </summary>
    public static string GetEngineStatus() => GetEngineContext() is null ? StringTable.em() : StringTable.eN();

    /// <summary>
    /// Looks the engine up once for the whole session.
    /// </summary>
    internal static void EnsureWorkerStarted()
    {
        // Exchange returns the previous value, so among concurrent callers only the one that sees
        // 0 starts the worker; a failed initialization is not retried here.
        if (Interlocked.Exchange(ref workerStarted, 1) != 0)
        {
            return;
        }

        // InitializeEngine blocks until the work it queues on the UI thread completes, so it runs
        // on its own thread rather than the caller's.
        new Thread(() =>
            {
                try
                {
                    InitializeEngine();
                }
                catch (Exception e)
                {
                    // The failure is kept for later reporting; engineReady is still set in
                    // finally.
                    workerError = DescribeException(e);
                }
                finally
                {
                    engineReady.Set();
                }
            })
        {
            // A background thread does not keep the process alive at shutdown.
            IsBackground = true,
            Name = StringTable.en(),
        }.Start();
    }

    /// <summary>
    /// True means the worker finished (successfully or not) within the budget, not that a context
    /// exists; a cached context returns true at once.
    /// </summary>
    internal static bool WaitForEngine(TimeSpan budget)
    {
        if (engineContext is not null)
        {
            return true;
        }
        EnsureWorkerStarted();
        return engineReady.Wait(budget);
    }

    /// <summary>
    /// Reads a static property on hostType by name; any reflection failure becomes null.
    /// </summary>
    private static object? GetProvider()
    {
        try
        {
            return TryLoadEngineTypes() ? hostType!.GetProperty(StringTable.eO())?.GetValue(null) : null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Looks up a sibling type in hostType's assembly and reads a public static member, trying a
    /// property first and then a field. If hostType is null, the exception is caught and null is
    /// returned.
    /// </summary>
    private static object? GetRuntime()
    {
        try
        {
            Type? scriptType = hostType!.Assembly.GetType(StringTable.eo());
            return scriptType?.GetProperty(StringTable.eP(), BindingFlags.Public | BindingFlags.Static)?.GetValue(null)
                ?? scriptType?.GetField(StringTable.eP(), BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Queues the reflective loading on Rhino's UI thread and carries the Task returned by
    /// ReflectionInvoker.InvokeTaskMethod back through a TaskCompletionSource.
    /// </summary>
    private static void InitializeEngine()
    {
        // RunContinuationsAsynchronously keeps the waiting worker's continuation off the UI thread
        // that completes the source.
        TaskCompletionSource<Task> queuedOnRhinoUiThread = new TaskCompletionSource<Task>(
            TaskCreationOptions.RunContinuationsAsynchronously);
        RhinoApp.InvokeOnUiThread((Action)(() =>
        {
            try
            {
                // Each failure below throws, and the catch forwards it to the
                // TaskCompletionSource, so the worker rethrows it and stores it in workerError.
                if (!TryLoadEngineTypes())
                {
                    throw new InvalidOperationException(StringTable.GetString818());
                }
                object runtime = GetRuntime() ?? throw new InvalidOperationException(StringTable.GetString819());
                // Reuses an already-loaded assembly before loading it by name.
                Assembly rhinoDevAssembly = AppDomain.CurrentDomain
                        .GetAssemblies()
                        .FirstOrDefault(static a => a.GetName().Name == StringTable.GetString815())
                    ?? Assembly.Load(new AssemblyName(StringTable.GetString815()));
                Type taskHostType = rhinoDevAssembly.GetType(StringTable.GetString820())
                    ?? throw new InvalidOperationException(StringTable.GetString821());
                queuedOnRhinoUiThread.TrySetResult(ReflectionInvoker.InvokeTaskMethod(taskHostType, runtime));
            }
            catch (Exception exception)
            {
                queuedOnRhinoUiThread.TrySetException(exception);
            }
        }));
        // Blocks the background worker, never the UI thread, until the queued work finishes.
        // Unwrap surfaces failures from both the UI-thread step and the task returned by
        // ReflectionInvoker.InvokeTaskMethod.
        queuedOnRhinoUiThread.Task.Unwrap().GetAwaiter().GetResult();
    }

    /// <summary>
    /// Finds a one-parameter method by name on the provider whose parameter type accepts the
    /// runtime, invokes it, and caches the result. A missing method or a null result leaves the
    /// cache empty, and exceptions return null without caching.
    /// </summary>
    private static object? GetEngineContext()
    {
        if (engineContext is not null)
        {
            return engineContext;
        }

        try
        {
            object? provider = GetProvider();
            object? runtime = GetRuntime();
            if (provider is null || runtime is null)
            {
                return null;
            }

            // IsInstanceOfType matches any parameter type the runtime is assignable to, not only
            // its exact type.
            MethodInfo? getScriptContext = provider.GetType().GetMethods()
                .FirstOrDefault(m => m.Name == StringTable.GetString822()
                    && m.GetParameters().Length == 1
                    && m.GetParameters()[0].ParameterType.IsInstanceOfType(runtime));
            object? context = getScriptContext?.Invoke(provider, new[] { runtime });
            engineContext = context;
            return context;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Returns true only when both types are present. A partial result (one type found, one
    /// missing) fails the cache check, so the next call searches again. A load exception resets
    /// both fields.
    /// </summary>
    private static bool TryLoadEngineTypes()
    {
        if (hostType is not null && invocationType is not null)
        {
            return true;
        }

        try
        {
            Assembly? asm = AppDomain.CurrentDomain
                    .GetAssemblies()
                    .FirstOrDefault(static a => a.GetName().Name == StringTable.ep())
                ?? Assembly.Load(new AssemblyName(StringTable.ep()));
            hostType = asm?.GetType(StringTable.eQ());
            invocationType = asm?.GetType(StringTable.eq());
        }
        catch
        {
            hostType = null;
            invocationType = null;
        }

        return hostType is not null && invocationType is not null;
    }

    /// <summary>
    /// Async production entry. One run at a time.
    /// </summary>
    public static async Task<ScriptResult> RunScriptAsync(string source)
    {
        // Waits with no timeout, so a second caller waits until the first run's task completes.
        await runGate.WaitAsync().ConfigureAwait(false);
        try
        {
            return await RunScriptWithIdleTimeout(source, DefaultIdleTimeout).ConfigureAwait(false);
        }
        finally
        {
            runGate.Release();
        }
    }

    /// <summary>
    /// Returns a task completed by exactly one of three sources: settle from the driver, a faulted
    /// queue step, or reportTimeout. The locals below are shared by those closures. The driver and
    /// reportTimeout run on the UI thread, and settled is the one flag the timer threads also read.
    /// </summary>
    internal static Task<ScriptResult> RunScriptWithIdleTimeout(string source, TimeSpan idleTimeout)
    {
        TaskCompletionSource<ScriptResult> result = new TaskCompletionSource<ScriptResult>(
            TaskCreationOptions.RunContinuationsAsynchronously);
        EventHandler? driver = null;
        // Flipped from 0 to 1 by Interlocked.Exchange; the first completer wins, and every other
        // completion path backs off.
        int settled = 0;
        Timer? budget = null;
        Timer? wake = null;
        // stages counts queue attempts, preludeStages counts post-queue polls, and driverPasses
        // counts every Idle invocation.
        int stages = 0;
        int preludeStages = 0;
        int objectsBefore = 0;
        bool driverInstalled = false;
        int driverPasses = 0;
        // Baseline CallCount; any later difference means the queued command has started running.
        int backend = VelreLixRunAgentScriptCommand.CallCount;
        // Re-entrancy guard for the Idle handler; reportTimeout also defers while a pass is in
        // progress.
        bool driverBusy = false;

        // Detaches the handler before the race check, so even a losing call unsubscribes. Only the
        // winner disposes timers, clears PendingScript and completes the task.
        void settle(ScriptResult outcome)
        {
            RhinoApp.Idle -= driver!;
            if (Interlocked.Exchange(ref settled, 1) != 0)
            {
                return;
            }
            budget?.Dispose();
            wake?.Dispose();
            VelreLixRunAgentScriptCommand.PendingScript = null;
            result.TrySetResult(outcome);
        }

        driver = new EventHandler(
            (sender, args) =>
            {
                if (driverBusy)
                {
                    return;
                }
                driverBusy = true;
                try
                {
                    driverPasses++;
                    // A pass that arrives after completion just detaches itself.
                    if (Volatile.Read(ref settled) != 0)
                    {
                        RhinoApp.Idle -= driver!;
                        return;
                    }

                    // Once the command is queued, a change of CallCount away from the value captured at
                    // start means the command has switched backend. The pass then waits until the
                    // command posts LastResult, counting prelude stages only toward the pass limit.
                    if (driverInstalled && VelreLixRunAgentScriptCommand.CallCount != backend
                        && VelreLixRunAgentScriptCommand.LastResult is null && ++preludeStages < MaxPollPasses)
                    {
                        return;
                    }

                    // A stop request ends the run before queuing or while no result has been
                    // posted; once LastResult exists it takes priority over the stop.
                    ExecutionStatus checkpoint = StatusProvider.GetStatus();
                    if (checkpoint.StopRequested && (!driverInstalled || VelreLixRunAgentScriptCommand.LastResult is null))
                    {
                        settle(new ScriptResult(false, GetEngineStatus(), StringTable.x(), checkpoint.Reason, 0, 0));
                        return;
                    }

                    // Polling branch, reached on every pass after the command was queued.
                    if (driverInstalled)
                    {
                        preludeStages++;
                        // The command posted a result. Both statics are cleared before settling so
                        // the next run cannot read this one's result.
                        if (VelreLixRunAgentScriptCommand.LastResult is { } refusedEarly)
                        {
                            VelreLixRunAgentScriptCommand.PendingScript = null;
                            VelreLixRunAgentScriptCommand.LastResult = null;
                            RhinoDoc? activeDoc = RhinoDoc.ActiveDoc;
                            activeDoc?.Views.Redraw();
                            settle(refusedEarly with
                            {
                                ObjectsBefore = objectsBefore,
                                ObjectsAfter = activeDoc is null ? objectsBefore : CountObjects(activeDoc),
                            });
                            return;
                        }

                        // Example: if CallCount stays at the baseline, post-queue passes 1 to 39
                        // return below, and the pass where preludeStages reaches 40 runs the
                        // script here on the UI thread.
                        if (VelreLixRunAgentScriptCommand.CallCount == backend && preludeStages >= DirectRunDelayPasses)
                        {
                            VelreLixRunAgentScriptCommand.PendingScript = null;
                            RhinoDoc? doc = RhinoDoc.ActiveDoc;
                            // A serial of 0 means no undo record, so EndUndoRecord runs only for a
                            // real record, and the whole run undoes as one step.
                            uint preludeRecord = doc?.BeginUndoRecord(StringTable.GetString823()) ?? 0;
                            ScriptResult prelude;
                            try
                            {
                                // Any exception that escapes RunScript is turned into a failed
                                // result rather than ending the pass.
                                prelude = RunScript(source);
                            }
                            catch (Exception failure)
                            {
                                prelude = new ScriptResult(
                                    false,
                                    GetEngineStatus(),
                                    StringTable.x(),
                                    failure.GetType().Name + StringTable.CI() + failure.Message,
                                    0,
                                    0);
                            }
                            finally
                            {
                                if (doc is not null && preludeRecord != 0)
                                {
                                    doc.EndUndoRecord(preludeRecord);
                                }
                            }
                            if (doc is not null)
                            {
                                doc.Views.Redraw();
                            }
                            RhinoApp.WriteLine(StringTable.GetString824());
                            // On success, Error carries a notice prefix, with the script's own
                            // error appended when it is not blank; on failure, Error is passed
                            // through unchanged.
                            ScriptResult stamped = prelude with
                            {
                                ObjectsBefore = objectsBefore,
                                ObjectsAfter = doc is null ? objectsBefore : CountObjects(doc),
                                Output = prelude.Output,
                                Error = prelude.Ok
                                    ? StringTable.GetString825() + (string.IsNullOrWhiteSpace(prelude.Error)
                                        ? StringTable.x()
                                        : StringTable.da() + prelude.Error)
                                    : prelude.Error,
                            };
                            settle(stamped);
                            return;
                        }

                        // Example: once CallCount has changed, the earlier check returns until
                        // preludeStages hits 2000. That pass falls through, the increment makes it
                        // 2001, and execution reaches the give-up path below.
                        if (preludeStages < MaxPollPasses)
                        {
                            return;
                        }

                        // Polling limit reached; the result carries the pass count and a
                        // diagnostics snapshot, with both object counts equal.
                        VelreLixRunAgentScriptCommand.PendingScript = null;
                        settle(new ScriptResult(
                            false,
                            GetEngineStatus(),
                            StringTable.x(),
                            StringTable.GetString826()
                                + preludeStages
                                + StringTable.GetString827()
                                + BuildDiagnostics(),
                            objectsBefore,
                            objectsBefore));
                        return;
                    }

                    // Pre-queue pass: runs only while driverInstalled is false.
                    stages++;
                    try
                    {
                        // Throws when there is no active document. That completes the task
                        // faulted, guarded by the same once-only flag as settle.
                        objectsBefore = QueueScriptCommand(source);
                    }
                    catch (Exception failure)
                    {
                        RhinoApp.Idle -= driver!;
                        if (Interlocked.Exchange(ref settled, 1) == 0)
                        {
                            budget?.Dispose();
                            wake?.Dispose();
                            result.TrySetException(failure);
                        }
                        return;
                    }

                    // From here on, every pass takes the polling branch above.
                    driverInstalled = true;
                    // The queued command may already have posted a result by the time
                    // RhinoApp.RunScript returns, so an immediate refusal settles on this same
                    // pass.
                    if (VelreLixRunAgentScriptCommand.LastResult is { } refused)
                    {
                        VelreLixRunAgentScriptCommand.PendingScript = null;
                        VelreLixRunAgentScriptCommand.LastResult = null;
                        RhinoDoc? activeDoc = RhinoDoc.ActiveDoc;
                        activeDoc?.Views.Redraw();
                        settle(refused with
                        {
                            ObjectsBefore = objectsBefore,
                            ObjectsAfter = activeDoc is null ? objectsBefore : CountObjects(activeDoc),
                        });
                    }
                }
                finally
                {
                    driverBusy = false;
                }
            });

        // Runs on the UI thread and defers when a pass is busy or the command has advanced
        // CallCount. The budget timer is one-shot, so after such a deferral the outcome comes from
        // the driver.
        Action reportTimeout = () =>
        {
            if (driverBusy || VelreLixRunAgentScriptCommand.CallCount != backend)
            {
                return;
            }
            if (Interlocked.Exchange(ref settled, 1) != 0)
            {
                return;
            }
            RhinoApp.Idle -= driver!;
            budget?.Dispose();
            wake?.Dispose();
            VelreLixRunAgentScriptCommand.PendingScript = null;
            ExecutionStatus checkpoint = StatusProvider.GetStatus();
            // Picks the stop reason if one was requested. Otherwise it names where the run
            // stalled: no pass ran at all, after queuing, or before queuing.
            string ceiling = checkpoint.StopRequested
                ? checkpoint.Reason
                : driverPasses == 0
                    ? StringTable.EU()
                      + StringTable.GetString834()
                      + DefaultIdleTimeout.TotalSeconds.ToString(StringTable.bn())
                      + StringTable.GetString835()
                    : driverInstalled
                        ? StringTable.EU()
                          + StringTable.GetString828() + driverPasses
                          + StringTable.GetString829() + preludeStages
                          + StringTable.GetString830()
                        : StringTable.EU()
                          + StringTable.GetString831() + driverPasses
                          + StringTable.GetString832() + stages
                          + StringTable.GetString833();
            // Appends the counters and a diagnostics snapshot for post-mortem reading.
            string trace = StringTable.GetString836() + driverPasses
                + StringTable.GetString837() + stages
                + StringTable.GetString838() + driverInstalled
                + StringTable.GetString839() + preludeStages
                + StringTable.bf() + BuildDiagnostics() + StringTable.ed();
            // Completes the task directly, because the cleanup settle would do has already run
            // above.
            result.TrySetResult(new ScriptResult(
                false,
                GetEngineStatus(),
                StringTable.x(),
                ceiling + trace + StringTable.GetString840(),
                objectsBefore,
                objectsBefore));
        };

        // One-shot timer, marshalled to the UI thread so reportTimeout reads driver state on the
        // same thread that mutates it.
        budget = new Timer(_ => RhinoApp.InvokeOnUiThread(reportTimeout), null, idleTimeout, Timeout.InfiniteTimeSpan);
        // The subscription happens on the UI thread, like every later unsubscribe.
        RhinoApp.InvokeOnUiThread((Action)(() => RhinoApp.Idle += driver));
        // Posts an empty action to the UI thread every 120 ms, starting at 30 ms, until settled,
        // keeping the message loop busy between idle passes; posting errors are swallowed.
        wake = new Timer(
            _ =>
            {
                if (Volatile.Read(ref settled) != 0)
                {
                    return;
                }
                try
                {
                    RhinoApp.InvokeOnUiThread((Action)(() => { }));
                }
                catch
                {
                }
            },
            null,
            TimeSpan.FromMilliseconds(30),
            TimeSpan.FromMilliseconds(120));
        return result.Task;
    }

    /// <summary>
    /// Requires an active document. It sets PendingScript and clears LastResult before
    /// RhinoApp.RunScript, because the command may read both during that call; otherwise a stale
    /// result could be mistaken for this run's.
    /// </summary>
    private static int QueueScriptCommand(string source)
    {
        int before = CountObjects(RhinoDoc.ActiveDoc ?? throw new InvalidOperationException(StringTable.BC()));
        VelreLixRunAgentScriptCommand.PendingScript = source;
        VelreLixRunAgentScriptCommand.LastResult = null;
        RhinoApp.RunScript(StringTable.eR(), echo: false);
        return before;
    }

    /// <summary>
    /// Walks at most five exceptions down the InnerException chain. A TargetInvocationException
    /// that has an inner exception becomes a fixed marker line, since the real error follows on the
    /// next line.
    /// </summary>
    private static string DescribeException(Exception ex)
    {
        var lines = new List<string>();
        for (Exception? current = ex; current is not null && lines.Count < 5; current = current.InnerException)
        {
            string detail = current.Message;
            if (current is TargetInvocationException && current.InnerException is not null)
            {
                lines.Add(StringTable.er());
            }
            else
            {
                lines.Add(current.GetType().Name + StringTable.CI() + detail);
            }
        }

        return string.Join(StringTable.Ch(), lines);
    }

    /// <summary>
    /// Uses PythonScript when the engine types cannot be loaded. If the in-memory run fails with an
    /// error carrying a specific prefix, it retries with PythonScript and merges both errors into
    /// one message. Other in-memory failures are returned as they are.
    /// </summary>
    internal static ScriptResult RunScript(string source)
    {
        try
        {
            if (!TryLoadEngineTypes())
            {
                return RunWithPythonScript(source);
            }

            ScriptResult reflected = RunInMemory(source);
            if (!reflected.Ok && reflected.Error.StartsWith(StringTable.eS(), StringComparison.Ordinal))
            {
                ScriptResult fallback = RunWithPythonScript(source);
                return fallback with
                {
                    Error = fallback.Ok
                        ? StringTable.et() + reflected.Error + StringTable.eU()
                        : StringTable.es() + reflected.Error + StringTable.eT() + fallback.Error,
                };
            }

            return reflected;
        }
        catch (Exception ex)
        {
            return new ScriptResult(false, GetEngineStatus(), StringTable.x(), StringTable.eu() + DescribeException(ex), 0, 0);
        }
    }

    /// <summary>
    /// Production path. In memory only, no disk.
    /// </summary>
    private static ScriptResult RunInMemory(string source)
    {
        // path is a breadcrumb updated before each step and reported by the outer catch.
        string path = StringTable.eV();
        try
        {
            path = StringTable.ev();
            // Prepends a prefix unless the source, ignoring leading whitespace, already starts
            // with a marker; only the fallback route below uses the wrapped text.
            string wrapped = source.TrimStart().StartsWith(StringTable.eW(), StringComparison.Ordinal)
                ? source : StringTable.ew() + source;

            path = StringTable.eX();
            object? context = null;
            string chain = StringTable.ex();
            string failure = StringTable.x();
            // Starts the worker without waiting for it, so this run may still take the fallback
            // route.
            if (GetEngineContext() is null)
            {
                EnsureWorkerStarted();
            }

            path = StringTable.eY();
            try
            {
                // Despite the variable's name, this is the cached engine context; it is passed the
                // raw source through a one-string method found by name.
                object? runtime = GetEngineContext();
                if (runtime is null)
                {
                    failure = workerError is null ? StringTable.ey() : StringTable.eZ() + workerError;
                }
                else
                {
                    MethodInfo? contextGetter = runtime.GetType().GetMethods()
                        .FirstOrDefault(m => m.Name == StringTable.GetString816()
                            && m.GetParameters().Length == 1
                            && m.GetParameters()[0].ParameterType == typeof(string));
                    if (contextGetter is null)
                    {
                        failure = StringTable.ez() + runtime.GetType().Name;
                    }
                    else
                    {
                        context = contextGetter.Invoke(runtime, new object[] { source });
                    }
                }
            }
            catch (Exception ex)
            {
                context = null;
                failure = DescribeException(ex);
            }

            // Fallback route: a static host method takes the wrapped source. First throws if the
            // method is missing, and the outer catch reports that with the breadcrumb.
            if (context is null)
            {
                path = StringTable.FA();
                chain = StringTable.Fa() + (failure.Length > 0 ? failure : StringTable.Ci()) + StringTable.ed();
                MethodInfo hostFunction = hostType!.GetMethods().First(a => a.Name == StringTable.GetString816() && a.GetParameters().Length == 1 && a.GetParameters()[0].ParameterType == typeof(string));
                path = StringTable.FB() + (failure.Length > 0 ? failure : StringTable.Ci()) + StringTable.ed();
                context = hostFunction.Invoke(null, new object[] { wrapped });
            }

            path = StringTable.Fb();
            // Constructed with two false arguments; the properties below are set through ?., so a
            // missing property is skipped without error.
            object invocation = Activator.CreateInstance(invocationType!, new object[] { false, false })!;
            using var outStream = new MemoryStream();
            using var errStream = new MemoryStream();
            path = StringTable.FC();
            invocationType!.GetProperty(StringTable.Fc())?.SetValue(invocation, true);
            invocationType.GetProperty(StringTable.FD())?.SetValue(invocation, outStream);
            invocationType.GetProperty(StringTable.Fd())?.SetValue(invocation, errStream);
            invocationType.GetProperty(StringTable.FE())?.SetValue(invocation, true);
            path = StringTable.Fe();
            MethodInfo adapterExecute = context!.GetType().GetMethods()
                .First(m => m.Name == StringTable.GetString817() && m.GetParameters().Length == 1
                    && m.GetParameters()[0].ParameterType == invocationType);
            bool executed = true;
            string error = StringTable.x();
            path = StringTable.FF() + chain + StringTable.ed();
            try
            {
                adapterExecute.Invoke(context, new object[] { invocation });
            }
            catch (Exception ex)
            {
                executed = false;
                error = DescribeException(ex);
            }
            // Anything written to the error stream marks the run failed, even when the invocation
            // did not throw.
            string streamed = Encoding.UTF8.GetString(errStream.ToArray()).Trim();
            if (streamed.Length > 0)
            {
                executed = false;
                error = streamed;
            }
            return new ScriptResult(executed, StringTable.eN(), Encoding.UTF8.GetString(outStream.ToArray()).Trim(), error, 0, 0);
        }
        catch (Exception ex)
        {
            // Reports the breadcrumb step that was reached together with the exception chain.
            return new ScriptResult(
                false,
                StringTable.eN(),
                StringTable.x(),
                StringTable.Ff() + path + StringTable.Bd() + DescribeException(ex),
                0,
                0);
        }
    }

    /// <summary>
    /// Creates a fresh PythonScript per call, collecting output through the Output delegate. A
    /// false return gets a fixed error text, and an exception keeps whatever output was captured
    /// before it.
    /// </summary>
    private static ScriptResult RunWithPythonScript(string source)
    {
        StringBuilder captured = new StringBuilder();
        PythonScript engine = PythonScript.Create();
        engine.Output = s => captured.Append(s);

        try
        {
            bool ok = engine.ExecuteScript(source);
            return new ScriptResult(
                ok,
                StringTable.em(),
                captured.ToString().Trim(),
                ok ? StringTable.x() : StringTable.FG(),
                0,
                0);
        }
        catch (Exception ex)
        {
            return new ScriptResult(false, StringTable.em(), captured.ToString().Trim(), ex.Message, 0, 0);
        }
    }

    /// <summary>
    /// Returns a marker built from only the exception's type name, so a diagnostics probe never
    /// throws.
    /// </summary>
    internal static string SafeInvoke(Func<string> f)
    {
        try
        {
            return f();
        }
        catch (Exception ex)
        {
            return StringTable.Fg() + ex.GetType().Name + StringTable.FH();
        }
    }
}
