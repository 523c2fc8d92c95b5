// Stand-in for MicroStation: the host program. It keeps the session state (design file, workspace
// libraries, selection set, fence, view, active tool), loads the add-in, reads its key-in table and
// runs key-ins on its UI thread, as MicroStation's key-in field does. Tests drive it through Host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bentley.MstnPlatformNET;

namespace MicroStationStandIn
{
    /// <summary>Something that takes the data points and resets: an add-in's DgnElementSetTool or a host tool.</summary>
    internal interface ITool
    {
        void Data(DPoint3d point);
        void Reset();
        void Cleanup();
    }

    /// <summary>The session state.</summary>
    internal static class Runtime
    {
        internal static TextWriter Out;
        internal static readonly Dictionary<string, string> Variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<long> Selection = new List<long>();
        internal static List<DgnFile> Libraries;
        internal static DPoint3d[] Fence;
        internal static Viewport View;
        internal static AddIn AddIn;
        internal static ITool ActiveTool;
        internal static Action<string> KeyinHandler;
        private static readonly object gate = new object();

        internal static DgnFile ActiveFile { get; private set; }

        internal static DgnModel ActiveModel => ActiveFile.Model;

        internal static void Write(string line)
        {
            lock (gate)
            {
                Out.WriteLine(line);
                Out.Flush();
            }
        }

        /// <summary>An empty design file with its active model; the workspace libraries are read again.</summary>
        internal static void NewFile()
        {
            if (ActiveTool != null)
                Uninstall(ActiveTool);
            var file = new DgnFile(Path.Combine(Environment.CurrentDirectory, "Untitled.dgn"));
            file.Model = new DgnModel(file);
            file.ActiveLevelId = file.AddLevel("Default").LevelId;
            ActiveFile = file;
            Fence = null;
            View = new Viewport();
            if (Selection.Count > 0)
            {
                Selection.Clear();
                SelectionChanged();
            }
            Libraries = WorkspaceLibrary.LoadAll();
        }

        internal static void Install(ITool tool)
        {
            var previous = ActiveTool;
            ActiveTool = null;
            previous?.Cleanup();
            ActiveTool = tool;
        }

        internal static void Uninstall(ITool tool)
        {
            if (ActiveTool != tool)
                return;
            ActiveTool = null;
            tool.Cleanup();
        }

        /// <summary>The live elements within the locate tolerance (one master unit) of the point, nearest (then newest) first.</summary>
        internal static List<Element> ElementsAt(DPoint3d point) =>
            ActiveModel.LiveElements().Select(e => new { e, d = e.DistanceTo(point) }).Where(x => x.d <= ModelInfo.UorsPerMaster)
                .OrderBy(x => x.d).ThenByDescending(x => x.e.Id).Select(x => x.e).ToList();

        internal static List<Element> SelectedElements() => Selection.Select(ActiveModel.GetLive).Where(e => e != null).ToList();

        internal static void Unselect(long id)
        {
            if (Selection.Remove(id))
                SelectionChanged();
        }

        internal static void SelectionChanged()
        {
            Write("[Selection] " + Selection.Count + " element(s)");
            AddIn?.RaiseSelectionChanged();
        }

        internal static void ElementChanged(AddIn.ChangeTrackKind change, string function, Element newElement, long oldId) =>
            AddIn?.RaiseElementChanged(new AddIn.ElementChangedEventArgs(change, function, newElement, new IntPtr(oldId)));

        internal static DPoint3d ToMaster(DPoint3d uor) => new DPoint3d(uor.X / ModelInfo.UorsPerMaster, uor.Y / ModelInfo.UorsPerMaster, uor.Z / ModelInfo.UorsPerMaster);

        internal static DPoint3d ToUor(DPoint3d master) => new DPoint3d(master.X * ModelInfo.UorsPerMaster, master.Y * ModelInfo.UorsPerMaster, master.Z * ModelInfo.UorsPerMaster);
    }

    /// <summary>CHOOSE ELEMENT: a data point selects the element there; a point on nothing empties the selection.</summary>
    internal sealed class ChooseElementTool : ITool
    {
        public void Data(DPoint3d point)
        {
            var ids = Runtime.ElementsAt(point).Take(1).Select(e => e.Id).ToList();
            if (Runtime.Selection.SequenceEqual(ids))
                return;
            Runtime.Selection.Clear();
            Runtime.Selection.AddRange(ids);
            Runtime.SelectionChanged();
        }

        public void Reset() { }
        public void Cleanup() { }
    }

    /// <summary>PLACE FENCE BLOCK: two data points span a block fence.</summary>
    internal sealed class PlaceFenceTool : ITool
    {
        private DPoint3d? first;

        public void Data(DPoint3d point)
        {
            if (first == null)
            {
                first = point;
                Runtime.Write("[Prompt] Enter opposite corner");
                return;
            }
            var a = first.Value;
            first = null;
            Runtime.Fence = new[] { a, new DPoint3d(point.X, a.Y, a.Z), new DPoint3d(point.X, point.Y, a.Z), new DPoint3d(a.X, point.Y, a.Z) };
            Runtime.Write("[Fence] block " + Runtime.ToMaster(a) + " - " + Runtime.ToMaster(point));
        }

        public void Reset() => first = null;
        public void Cleanup() { }
    }

    /// <summary>DELETE ELEMENT: a data point deletes the element there and raises the element-changed event.</summary>
    internal sealed class DeleteElementTool : ITool
    {
        public void Data(DPoint3d point)
        {
            var element = Runtime.ElementsAt(point).FirstOrDefault();
            if (element == null)
                Runtime.Write("[Info] No element found");
            else if (element.DeleteFromModel() == StatusInt.Success)
                Runtime.ElementChanged(AddIn.ChangeTrackKind.Delete, "DELETE ELEMENT", null, element.Id);
        }

        public void Reset() { }
        public void Cleanup() { }
    }

    /// <summary>MODIFY ELEMENT: a data point picks an element and its nearest vertex, the next moves that vertex there.</summary>
    internal sealed class ModifyElementTool : ITool
    {
        private Element element;
        private int vertex;

        public void Data(DPoint3d point)
        {
            if (element == null)
            {
                element = Runtime.ElementsAt(point).FirstOrDefault();
                if (element == null)
                {
                    Runtime.Write("[Info] No element found");
                    return;
                }
                vertex = Enumerable.Range(0, element.Points.Length).OrderBy(i => element.Points[i].DistanceXY(point)).First();
                Runtime.Write("[Prompt] Enter new position of vertex " + vertex);
                return;
            }
            var original = element;
            element = null;
            var modified = original.Copy();
            modified.Points[vertex] = point;
            if (modified.ReplaceInModel(original) == StatusInt.Success)
                Runtime.ElementChanged(AddIn.ChangeTrackKind.Modification, "MODIFY ELEMENT", modified, original.Id);
        }

        public void Reset() => element = null;
        public void Cleanup() { }
    }

    /// <summary>The host: a UI thread with a message loop, the loaded add-in and the key-in dispatch.</summary>
    public sealed class Host
    {
        private static string addInFolder;
        private readonly Thread thread;
        private readonly List<KeyValuePair<string[], MethodInfo>> keyins = new List<KeyValuePair<string[], MethodInfo>>();
        private Control invoker;

        private Host()
        {
            Runtime.KeyinHandler = Dispatch;
            // A reference the add-in was built against in another version loads from the add-in's folder.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                var name = new AssemblyName(e.Name).Name;
                var file = Path.Combine(addInFolder, name + ".dll");
                return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name)
                    ?? (File.Exists(file) ? Assembly.LoadFrom(file) : null);
            };
            var ready = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                try { Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException); }
                catch (InvalidOperationException) { }
                Application.ThreadException += (sender, e) => Runtime.Write("[Host] Exception: " + e.Exception);
                invoker = new Control();
                invoker.CreateControl();
                GC.KeepAlive(invoker.Handle);
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        /// <summary>True after the EXIT key-in.</summary>
        public bool Exited { get; private set; }

        /// <summary>The stored elements of the active model (copies), in the order they were added.</summary>
        public IList<Element> Elements => Invoke(() => Runtime.ActiveModel.LiveElements().ToList());

        /// <summary>
        /// Starts the host (one per process): an empty design file, the add-in loaded, created through its
        /// (IntPtr) constructor and run, its key-in table read. Everything shown goes to output.
        /// </summary>
        public static Host Start(string addInPath, TextWriter output)
        {
            Runtime.Out = output;
            addInFolder = Path.GetDirectoryName(Path.GetFullPath(addInPath));
            var host = new Host();
            host.Invoke(() => host.Load(addInPath));
            return host;
        }

        /// <summary>Runs a key-in (the add-in's or the host's) on the UI thread and waits; exceptions propagate.</summary>
        public void Keyin(string text) => Invoke(() => Dispatch(text));

        /// <summary>Runs a key-in on the UI thread without waiting (for key-ins that open a modal dialog).</summary>
        public Task KeyinAsync(string text) => Post(() => { Dispatch(text); return true; });

        public void Invoke(Action action) => Invoke<object>(() => { action(); return null; });

        public T Invoke<T>(Func<T> func) => Thread.CurrentThread == thread ? func() : Post(func).GetAwaiter().GetResult();

        /// <summary>Starts over with an empty design file (the active tool ends, selection and fence are emptied).</summary>
        public void NewFile() => Invoke(Runtime.NewFile);

        internal void Stop()
        {
            invoker.BeginInvoke((Action)Application.ExitThread);
            thread.Join(5000);
        }

        private Task<T> Post<T>(Func<T> func)
        {
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            invoker.BeginInvoke((Action)(() =>
            {
                try { done.SetResult(func()); }
                catch (Exception e) { done.SetException(e); }
            }));
            return done.Task;
        }

        private void Load(string addInPath)
        {
            Runtime.NewFile();
            var path = Path.GetFullPath(addInPath);
            var name = AssemblyName.GetAssemblyName(path).Name;
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name) ?? Assembly.LoadFrom(path);
            var type = assembly.GetTypes().FirstOrDefault(t => typeof(AddIn).IsAssignableFrom(t) && !t.IsAbstract)
                       ?? throw new InvalidOperationException("No AddIn class in " + path);
            var constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr) }, null)
                              ?? throw new InvalidOperationException(type.FullName + " has no (IntPtr) constructor");
            var addIn = (AddIn)Unwrap(() => constructor.Invoke(new object[] { IntPtr.Zero }));
            Runtime.Write("[Host] Loaded " + type.FullName + " from " + path);
            addIn.InvokeRun(new string[0]);
            ReadKeyinTable(assembly, type.GetCustomAttribute<AddInAttribute>().KeyinTree);
        }

        /// <summary>Reads the KeyinHandlers of a MicroStation key-in tree (Keyin = words, Function = Namespace.Class.Method).</summary>
        private void ReadKeyinTable(Assembly assembly, string resource)
        {
            using (var stream = assembly.GetManifestResourceStream(resource))
                foreach (var handler in XDocument.Load(stream).Descendants().Where(e => e.Name.LocalName == "KeyinHandler"))
                {
                    string keyin = (string)handler.Attribute("Keyin"), function = (string)handler.Attribute("Function");
                    int dot = function.LastIndexOf('.');
                    var method = assembly.GetType(function.Substring(0, dot)).GetMethod(function.Substring(dot + 1),
                        BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(string) }, null);
                    keyins.Add(new KeyValuePair<string[], MethodInfo>(Words(keyin), method));
                }
            Runtime.Write("[Host] " + keyins.Count + " key-ins read from " + resource);
        }

        private void Dispatch(string text)
        {
            var line = (text ?? "").Trim();
            if (line.Length == 0)
                return;
            Runtime.Write("[Keyin] " + line);
            var words = Words(line);
            if (line.StartsWith("XY=", StringComparison.OrdinalIgnoreCase))
            {
                var values = line.Substring(3).Split(',').Select(v => double.TryParse(v.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : double.NaN).ToList();
                if (values.Count < 2 || values.Count > 3 || values.Any(double.IsNaN))
                    Runtime.Write("[Host] Bad point: " + line + " (XY=x,y[,z] in master units)");
                else if (Runtime.ActiveTool == null)
                    Runtime.Write("[Host] No active tool");
                else
                    Runtime.ActiveTool.Data(Runtime.ToUor(new DPoint3d(values[0], values[1], values.Count > 2 ? values[2] : 0)));
                return;
            }
            switch (string.Join(" ", words))
            {
                case "RESET":
                    Runtime.ActiveTool?.Reset();
                    return;
                case "PLACE FENCE BLOCK":
                    StartHostTool(new PlaceFenceTool(), "Enter first corner of fence");
                    return;
                case "DELETE ELEMENT":
                    StartHostTool(new DeleteElementTool(), "Identify element to delete");
                    return;
                case "MODIFY ELEMENT":
                    StartHostTool(new ModifyElementTool(), "Identify element to modify");
                    return;
                case "CHOOSE ELEMENT":
                    StartHostTool(new ChooseElementTool(), "Identify element to select");
                    return;
                case "NULL":
                    return;
                case "FIT VIEW":
                    var elements = Runtime.ActiveModel.LiveElements().ToList();
                    if (elements.Count == 0)
                        return;
                    var range = DRange3d.Of(elements.SelectMany(e => new[] { e.Range.Low, e.Range.High }));
                    var margin = Math.Max(range.DiagonalVector.Magnitude * 0.1, ModelInfo.UorsPerMaster);
                    Runtime.View.GetViewInformation().SetGeometry(new DPoint3d(range.Low.X - margin, range.Low.Y - margin, 0),
                        new DPoint3d(range.High.X - range.Low.X + 2 * margin, range.High.Y - range.Low.Y + 2 * margin, 0), DMatrix3d.Identity);
                    return;
                // Only the before and after save events are raised and a message is written;
                // nothing goes to disk, whereas MicroStation's FILEDESIGN writes the design file.
                case "FILEDESIGN":
                    Runtime.AddIn?.RaiseFileSave(AddIn.FileSaveEventArgs.When.Before);
                    Runtime.Write("[File] Saved " + Runtime.ActiveFile.GetFileName());
                    Runtime.AddIn?.RaiseFileSave(AddIn.FileSaveEventArgs.When.After);
                    return;
                // Only the active tool is ended and Exited is set; Program's input loop stops on
                // that flag, whereas MicroStation itself closes the session.
                case "EXIT":
                    if (Runtime.ActiveTool != null)
                        Runtime.Uninstall(Runtime.ActiveTool);
                    Exited = true;
                    return;
            }
            // Each key-in word must be typed in full (case aside). MicroStation also accepts
            // abbreviated key-in words, but this prefix match on whole words does not; of the
            // matching key-ins, the one with the most words wins.
            var match = keyins.Where(k => k.Key.Length <= words.Length && k.Key.SequenceEqual(words.Take(k.Key.Length)))
                              .OrderByDescending(k => k.Key.Length).FirstOrDefault();
            if (match.Value == null)
            {
                Runtime.Write("[Host] Unknown key-in: " + line);
                return;
            }
            var unparsed = line.Substring(Regex.Match(line, @"^(?:\S+(?:\s+|$)){" + match.Key.Length + "}").Length).Trim();
            Unwrap(() => match.Value.Invoke(null, new object[] { unparsed }));
        }

        private static void StartHostTool(ITool tool, string prompt)
        {
            Runtime.Install(tool);
            Runtime.Write("[Prompt] " + prompt);
        }

        private static string[] Words(string text) =>
            text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(w => w.ToUpperInvariant()).ToArray();

        private static object Unwrap(Func<object> call)
        {
            try { return call(); }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }

    internal static class Program
    {
        /// <summary>MicroStation.exe &lt;add-in assembly&gt;: loads the add-in, then runs the key-ins typed on standard input.</summary>
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: MicroStation.exe <add-in assembly>");
                return 2;
            }
            var host = Host.Start(args[0], Console.Out);
            while (!host.Exited)
            {
                if (!Console.IsInputRedirected)
                    Console.Write("MicroStation> ");
                var line = Console.ReadLine();
                if (line == null)
                    break;
                try { host.Keyin(line); }
                catch (Exception e) { Runtime.Write("[Host] Exception: " + e); }
            }
            host.Stop();
            return 0;
        }
    }
}
