// Stand-in for the Rhino host API (RhinoCommon): the application, plug-ins, commands, panels, prompts and the
// script engine, written from the plug-in's calls. There is no user interface here: panels only keep their state,
// dialogs and prompts answer "cancelled", and the script engine runs nothing. A host program (the example)
// drives it through LoadPlugIn, RunScript and RaiseIdle.
using System.Drawing;
using System.Reflection;
using Rhino.Commands;
using Rhino.PlugIns;
using Rhino.UI;

namespace Rhino
{
    public static class RhinoApp
    {
        public static event EventHandler? Idle;

        public static Version Version { get; } = new(8, 0);

        public static string? CommandPrompt { get; set; }

        public static bool InvokeRequired => false;

        public static ToolbarFileCollection ToolbarFiles { get; } = new();

        public static void WriteLine(string message) => Console.WriteLine(message);

        public static IntPtr MainWindowHandle() => IntPtr.Zero;

        /// <summary>The caller's thread stands for the host's user interface thread, so the call runs at once.</summary>
        public static void InvokeOnUiThread(Delegate method, params object[] args) => method.DynamicInvoke(args);

        /// <summary>Runs a command by its English name, as the command line does.</summary>
        public static bool RunScript(string script, bool echo)
        {
            var command = Command.Registered.FirstOrDefault(c => c.EnglishName == script.Trim().TrimStart('_', '-'));
            if (command is null) return false;
            return command.Run(RhinoDoc.ActiveDoc) == Result.Success;
        }

        /// <summary>Raises Idle, as the host does when it has nothing else to do.</summary>
        public static void RaiseIdle() => Idle?.Invoke(null, EventArgs.Empty);
    }
}

namespace Rhino.Commands
{
    public enum Result { Success = 0, Cancel = 1, Nothing = 2, Failure = 3 }

    public enum RunMode { Interactive = 0, Scripted = 1 }

    [Flags]
    public enum Style { None = 0, Hidden = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CommandStyleAttribute(Style styles) : Attribute;

    public sealed class CommandEventArgs : EventArgs;

    public abstract class Command
    {
        internal static readonly List<Command> Registered = new();
        private static readonly Stack<Guid> Running = new();

        /// <summary>Each command is made once and registered, as the host does for every command class it loads.</summary>
        protected Command() => Registered.Add(this);

        public abstract string EnglishName { get; }

        public Guid Id => GetType().GUID;

        public static event EventHandler<CommandEventArgs>? EndCommand;

        public static bool InCommand() => Running.Count > 0;

        public static Guid[] GetCommandStack() => Running.ToArray();

        protected abstract Result RunCommand(RhinoDoc doc, RunMode mode);

        internal Result Run(RhinoDoc? doc)
        {
            Running.Push(Id);
            Result result;
            try { result = RunCommand(doc!, RunMode.Scripted); }
            finally { Running.Pop(); }
            EndCommand?.Invoke(this, new CommandEventArgs());
            return result;
        }
    }
}

namespace Rhino.PlugIns
{
    public enum PlugInLoadTime { Disabled = 0, AtStartup = 1, WhenNeeded = 2 }

    public enum LoadReturnCode { Success = 0, ErrorShowDialog = 1, ErrorNoDialog = 2 }

    /// <summary>Named values a plug-in keeps between sessions, here for the life of the process.</summary>
    public sealed class PersistentSettings
    {
        private readonly Dictionary<string, object> values = new(StringComparer.Ordinal);

        public string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public bool GetBool(string key, bool defaultValue) => values.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;
        public void SetString(string key, string value) => values[key] = value;
        public void SetBool(string key, bool value) => values[key] = value;
    }

    public abstract class PlugIn
    {
        public PersistentSettings Settings { get; } = new();

        public virtual PlugInLoadTime LoadTime => PlugInLoadTime.WhenNeeded;

        protected virtual LoadReturnCode OnLoad(ref string errorMessage) => LoadReturnCode.Success;

        protected virtual void OnShutdown() { }

        public void SaveSettings() { }

        /// <summary>
        /// Loads a plug-in the way the host does: makes the plug-in object, makes each command class of its
        /// assembly, then calls OnLoad. Gives null, with the reason, when any step fails.
        /// </summary>
        public static PlugIn? LoadPlugIn(Type plugInType, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                var plugIn = (PlugIn)Activator.CreateInstance(plugInType)!;
                Type?[] types;
                // Types whose dependencies this machine lacks (such as panels of a UI framework) are passed over.
                try { types = plugInType.Assembly.GetTypes(); } catch (ReflectionTypeLoadException partial) { types = partial.Types; }
                foreach (var type in types.Where(t => t is not null && t.IsSubclassOf(typeof(Command)) && !t.IsAbstract))
                    Activator.CreateInstance(type!);
                var code = plugIn.OnLoad(ref errorMessage);
                return code == LoadReturnCode.Success ? plugIn : null;
            }
            catch (Exception ex)
            {
                var inner = ex is TargetInvocationException { InnerException: { } cause } ? cause : ex;
                errorMessage = inner.GetType().Name + ": " + inner.Message;
                return null;
            }
        }
    }
}

namespace Rhino.UI
{
    public enum PanelType { PerDoc = 0, System = 1 }

    public static class PanelIds
    {
        public static Guid Layers { get; } = new("3610bf83-047d-4f7f-93fd-163ea305b493");
    }

    /// <summary>Panels by id: registered, open or closed, docked or floating. Nothing is drawn.</summary>
    public static class Panels
    {
        public enum FloatPanelMode { Show, Hide, Toggle }

        private static readonly Dictionary<Guid, Type> registered = new();
        private static readonly HashSet<Guid> open = new();
        private static readonly Dictionary<Guid, Guid> dockBars = new();

        public static void RegisterPanel(PlugIn plugIn, Type panelType, string caption, Icon icon, PanelType panelType2) =>
            registered[panelType.GUID] = panelType;

        public static bool IsPanelVisible(Guid panelId) => open.Contains(panelId);

        public static void OpenPanel(Guid panelId) => OpenPanel(panelId, true);

        public static void OpenPanel(Guid panelId, bool makeSelectedPanel)
        {
            open.Add(panelId);
            dockBars.TryAdd(panelId, panelId);
        }

        public static bool OpenPanelAsSibling(Guid panelId, Guid siblingPanelId, bool makeSelectedPanel)
        {
            open.Add(panelId);
            dockBars[panelId] = dockBars.TryGetValue(siblingPanelId, out var bar) ? bar : siblingPanelId;
            return true;
        }

        public static void ClosePanel(Guid panelId) => open.Remove(panelId);

        public static Guid PanelDockBar(Guid panelId) => dockBars.TryGetValue(panelId, out var bar) ? bar : Guid.Empty;

        public static bool FloatPanel(Guid panelId, FloatPanelMode mode)
        {
            dockBars[panelId] = Guid.NewGuid();
            return true;
        }
    }

    public sealed class ToolbarGroup
    {
        public bool Visible { get; set; }
    }

    public sealed class ToolbarFile(string path)
    {
        private readonly List<ToolbarGroup> groups = new();

        public string Path => path;
        public int GroupCount => groups.Count;
        public ToolbarGroup? GetGroup(int index) => index >= 0 && index < groups.Count ? groups[index] : null;
    }

    public sealed class ToolbarFileCollection : IEnumerable<ToolbarFile>
    {
        private readonly List<ToolbarFile> files = new();

        public ToolbarFile? Open(string path)
        {
            if (!File.Exists(path)) return null;
            var file = new ToolbarFile(path);
            files.Add(file);
            return file;
        }

        public IEnumerator<ToolbarFile> GetEnumerator() => files.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>There is no one to answer a dialog here, so it is always cancelled.</summary>
    public sealed class SaveFileDialog
    {
        public string? Title { get; set; }
        public string? FileName { get; set; }
        public string? DefaultExt { get; set; }
        public string? Filter { get; set; }
        public bool ShowSaveDialog() => false;
    }
}

namespace Rhino.Input
{
    public static class RhinoGet
    {
        /// <summary>There is no command line to type at here, so the prompt is cancelled.</summary>
        public static Result GetString(string prompt, bool acceptNothing, ref string outputString) => Result.Cancel;
    }
}

namespace Rhino.Runtime
{
    /// <summary>The host's script engine is not rebuilt: no script runs, and ExecuteScript says so.</summary>
    public sealed class PythonScript
    {
        public Action<string>? Output { get; set; }

        public static PythonScript Create() => new();

        public bool ExecuteScript(string script) => false;
    }
}
