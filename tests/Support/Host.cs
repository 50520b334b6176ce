// Test support: does the host's part for the tests (loads the plug-in as Grasshopper does, keeps a
// canvas showing the document) and builds, wires and solves documents of the plug-in's objects.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AxisVM;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM;
using Xunit;

// The plug-in keeps static state (the type library check, the catalog): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GrassHopperToAxisVM.Tests
{
    public static class Host
    {
        public static readonly System.Reflection.Assembly Plugin = typeof(GH_AxisSettings).Assembly;
        public static readonly GH_Canvas Canvas;

        static Host()
        {
            foreach (var t in Plugin.GetTypes().Where(t => !t.IsAbstract && typeof(GH_AssemblyPriority).IsAssignableFrom(t)))
                ((GH_AssemblyPriority)Activator.CreateInstance(t)).PriorityLoad();
            Canvas = new GH_Canvas();
            Instances.ActiveCanvas = Canvas;
            // A mismatch would open a modal message box, which nobody closes in a test run.
            CheckAPIVersion.WarningToShow = false;
        }

        /// <summary>Every object Grasshopper would list: public, concrete, with a parameterless constructor.</summary>
        public static IEnumerable<Type> ObjectTypes => Plugin.GetTypes().Where(t => t.IsPublic && t.IsClass && !t.IsAbstract
            && !t.ContainsGenericParameters && typeof(IGH_DocumentObject).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null);

        /// <summary>A new document that the canvas shows, as the one the user works on.</summary>
        public static GH_Document NewDocument()
        {
            var doc = new GH_Document();
            Canvas.Document = doc;
            return doc;
        }

        public static T Add<T>(this GH_Document doc, T obj) where T : IGH_DocumentObject
        {
            doc.AddObject(obj, false);
            return obj;
        }

        public static T Add<T>(this GH_Document doc) where T : IGH_DocumentObject, new() => doc.Add(new T());

        /// <summary>Wires an output of one component into an input of another.</summary>
        public static void Wire(this IGH_Component from, int output, IGH_Component to, int input)
            => to.Params.Input[input].AddSource(from.Params.Output[output]);

        /// <summary>Puts a value list on the document and wires it into an input; selects an item by its name when given.</summary>
        public static GH_ValueList WireList(this GH_Document doc, GH_ValueList list, IGH_Component to, int input, string item = null)
        {
            doc.AddObject(list, false);
            if (item != null)
            {
                int index = list.ListItems.FindIndex(i => i.Name == item);
                Assert.True(index >= 0, $"{list.Name} offers no {item}: {string.Join(", ", list.ListItems.Select(i => i.Name))}");
                list.SelectItem(index);
            }
            to.Params.Input[input].AddSource(list);
            return list;
        }

        /// <summary>Sets an input's own values, as the user does through its menu ("Set ...").</summary>
        public static void Set(this IGH_Component c, int input, params object[] values)
        {
            var p = c.Params.Input[input];
            p.GetType().GetMethod("SetPersistentData", new[] { typeof(object[]) }).Invoke(p, new object[] { values });
        }

        /// <summary>The items of an output (nulls left out).</summary>
        public static List<IGH_Goo> Out(this IGH_Component c, int output) => c.Params.Output[output].VolatileData.AllData(true).ToList();

        public static T Out<T>(this IGH_Component c, int output) where T : class => c.Out(output).OfType<T>().FirstOrDefault();

        /// <summary>What the goo items of an output hold.</summary>
        public static List<T> Values<T>(this IGH_Component c, int output = 0) => c.Out(output).Select(g => g.ScriptVariable()).OfType<T>().ToList();

        /// <summary>What the one goo item of an output holds.</summary>
        public static T Value<T>(this IGH_Component c, int output = 0)
        {
            var items = c.Values<T>(output);
            Assert.True(items.Count == 1, $"{c.Name} put out {items.Count} {typeof(T).Name} ({c.Params.Output[output].VolatileDataCount} items). {string.Join("; ", c.Problems())}");
            return items[0];
        }

        public static IList<string> Problems(this IGH_ActiveObject c)
            => c.RuntimeMessages(GH_RuntimeMessageLevel.Warning).Concat(c.RuntimeMessages(GH_RuntimeMessageLevel.Error)).ToList();

        /// <summary>
        /// Solves the document, then keeps the host's message loop running while components that
        /// work in the background (the catalog lookups, the sender) finish and solve again: until
        /// <paramref name="done"/> holds and no solution ran for a second, or the timeout.
        /// </summary>
        public static void Solve(this GH_Document doc, Func<bool> done = null, int timeoutSeconds = 60)
        {
            int solutions = 0;
            GH_Document.SolutionEndEventHandler count = (o, e) => Interlocked.Increment(ref solutions);
            doc.SolutionEnd += count;
            // Like Grasshopper's canvas thread: background work reports back through this thread's message loop.
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                doc.NewSolution(false);
                if (done == null) return;
                var clock = Stopwatch.StartNew();
                var quiet = Stopwatch.StartNew();
                for (int seen = solutions; clock.Elapsed < TimeSpan.FromSeconds(timeoutSeconds);)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                    if (seen != Volatile.Read(ref solutions)) { seen = solutions; quiet.Restart(); }
                    if (quiet.Elapsed > TimeSpan.FromSeconds(1) && done()) return;
                }
            }
            finally
            {
                doc.SolutionEnd -= count;
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>The AxisVM model a sender keeps in its axModel field (null before it sends); the older senders have no application output.</summary>
        public static AxisVMModel KeptModel(this IGH_Component sender)
            => (AxisVMModel)sender.GetType().GetField("axModel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(sender);

        /// <summary>Solves a document whose last step is the sender, and gives back the AxisVM model it filled (null if none).</summary>
        public static AxisVMModel Send(this GH_Document doc, GrassHopperToAxisVMComponent sender)
        {
            // Wires drawn since the last solution expire the sender, as on the canvas.
            sender.ExpireSolution(false);
            doc.Solve(() => sender.Out(0).Count + sender.Out(1).Count > 0);
            var app = sender.Out<GrassHopperToAxisVM.AxisAppData>(1)?.Value?.axApp;
            Assert.True(app != null, "The sender gave no AxisVM application back. Errors: " + string.Join("; ", sender.Out(0)) + " " + string.Join("; ", sender.Problems()));
            return app.Models[1];
        }

        /// <summary>What a stand-in collection holds: one item per object added.</summary>
        public static List<AxisVM.Standin.StandinItem> Held(object collection) => ((AxisVM.Standin.StandinObject)collection).StdItems;

        /// <summary>Registers the AxisVM stand-in as an install does, and lets the type library check look again.</summary>
        public static void RegisterAxisVM()
        {
            AxisVMApplicationClass.Register();
            ResetTypeLibraryCheck();
        }

        /// <summary>Forgets what the type library check found, so that its next call looks at the registry again.</summary>
        public static void ResetTypeLibraryCheck()
        {
            CheckAPIVersion.Checked = false;
            CheckAPIVersion.apiVersions.Clear();
            CheckAPIVersion.mainVersions.Clear();
            CheckAPIVersion.axisRegKeys.Clear();
            CheckAPIVersion.apiFilePaths.Clear();
            CheckAPIVersion.filePathCount = 0;
        }

        /// <summary>The public fields of a value, recursively (lists item by item), as text: equal text, equal value.</summary>
        public static string Fingerprint(object value, int depth = 0)
        {
            if (value == null) return "null";
            var type = value.GetType();
            if (depth > 5 || type.IsPrimitive || type.IsEnum || value is string || value is decimal) return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            if (value is System.Collections.IEnumerable list) return "[" + string.Join(",", list.Cast<object>().Select(i => Fingerprint(i, depth + 1))) + "]";
            var fields = type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            if (fields.Length == 0) return value.ToString();
            return type.Name + "{" + string.Join(" ", fields.Select(f => f.Name + "=" + Fingerprint(f.GetValue(value), depth + 1))) + "}";
        }

        /// <summary>What a stand-in model holds, part by part, for failure messages.</summary>
        public static string Describe(AxisVMModel model)
            => string.Join("; ", new (string, object)[] { ("nodes", model.Nodes), ("lines", model.Lines), ("members", model.Members), ("materials", model.Materials),
                ("cross-sections", model.CrossSections), ("nodal supports", model.NodalSupports), ("load cases", model.LoadCases), ("loads", model.Loads) }
                .Select(p => $"{p.Item1}: " + string.Join(",", Held(p.Item2).Select(i => i.Kind + (i.Name != "" ? " " + i.Name : "")))));
    }
}
