// The start: does the host's part and no more. It registers the AxisVM stand-in as an install does,
// before the host runs; loads the plug-in as Grasshopper does (its GH_AssemblyPriority, then every
// object of the assembly), prints the AXISVM tab, wires a small model into GrasshopperToAXISVM, solves it and
// prints what the components put out and what the AxisVM stand-in holds.
// Run after the build: MONO_IOMAP=all xvfb-run -a mono examples/Start/bin/Release/net48/Start.exe
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxisVM;
using AxisVM.Standin;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using GrassHopperToAxisVM;
using Rhino.Geometry;

static class Program
{
    static int Main()
    {
        Console.WriteLine("AxisVM stand-in registered, type library version " + AxisVMApplicationClass.Register());
        // The plug-in is looked up beside the running executable, so the build has to put
        // GrassHopperToAxisVM.dll in the same output folder; LoadFrom throws when it is missing,
        // and the program ends on that exception.
        var plugin = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GrassHopperToAxisVM.dll"));
        PrintTab(plugin);
        // The exit code is 0 only when SendModel found an AxisVM application on the sender's
        // output, and 1 otherwise.
        return SendModel() ? 0 : 1;
    }

    /// <summary>Grasshopper's loading: the priority loaders, then one instance of every object.</summary>
    static void PrintTab(Assembly plugin)
    {
        // Abstract classes and open generic types are dropped, as Activator.CreateInstance cannot
        // make them; non-public classes are left out too.
        var types = plugin.GetTypes().Where(t => t.IsPublic && t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters).ToList();
        // Each priority loader is made and its PriorityLoad result is printed before any document
        // object is created.
        foreach (var t in types.Where(t => typeof(GH_AssemblyPriority).IsAssignableFrom(t)))
            Console.WriteLine($"{t.Name}.PriorityLoad: {((GH_AssemblyPriority)Activator.CreateInstance(t)).PriorityLoad()}");

        var objects = new List<IGH_DocumentObject>();
        // GetConstructor(Type.EmptyTypes) finds only a public parameterless constructor, so
        // objects that need arguments are skipped without a message.
        foreach (var t in types.Where(t => typeof(IGH_DocumentObject).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null))
        {
            // Activator wraps an exception thrown by a constructor in a TargetInvocationException,
            // so the inner message is the one printed; the loop then carries on with the next
            // type.
            try { objects.Add((IGH_DocumentObject)Activator.CreateInstance(t)); }
            catch (Exception ex) { Console.WriteLine($"  {t.Name} could not be created: {(ex.InnerException ?? ex).Message}"); }
        }
        var server = Instances.ComponentServer;
        Console.WriteLine($"{objects.Count} objects created. Tab AXISVM (symbol '{server.GetCategorySymbolName("AXISVM")}', icon {(server.GetCategoryIcon("AXISVM") != null ? "set" : "missing")}):");
        // Groups are formed on the raw subcategory name but sorted and printed by its trimmed
        // form, so names that differ only in surrounding spaces stay separate groups.
        foreach (var sub in objects.Where(o => o.Category == "AXISVM").GroupBy(o => o.SubCategory).OrderBy(g => g.Key.Trim()))
        {
            // Hidden objects are only counted; the rest are listed by their exposure value, then
            // by name.
            var shown = sub.Where(o => o.Exposure != GH_Exposure.hidden).OrderBy(o => o.Exposure).ThenBy(o => o.Name).ToList();
            Console.WriteLine($"  {sub.Key.Trim()} ({shown.Count} shown, {sub.Count() - shown.Count} hidden)");
            foreach (var o in shown) Console.WriteLine($"    {o.Name} [{o.Exposure}]");
        }
    }

    static T Add<T>(GH_Document doc) where T : IGH_DocumentObject, new()
    {
        var obj = new T();
        doc.AddObject(obj, false);
        return obj;
    }

    /// <summary>
    /// Works by index: the output of one component becomes a source of the other's input, and an
    /// index out of range throws.
    /// </summary>
    static void Wire(IGH_Component from, int output, IGH_Component to, int input) => to.Params.Input[input].AddSource(from.Params.Output[output]);

    static void WireList(GH_Document doc, GH_ValueList list, IGH_Component to, int input, string item = null)
    {
        doc.AddObject(list, false);
        // Without an item name, the list keeps the selection it has when created; otherwise the
        // item is looked up by its Name.
        if (item != null) list.SelectItem(list.ListItems.FindIndex(i => i.Name == item));
        to.Params.Input[input].AddSource(list);
    }

    static bool SendModel()
    {
        // Grasshopper runs on a WinForms thread with a canvas that shows the document.
        System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        var doc = new GH_Document();
        // Components that look for Instances.ActiveCanvas find one that shows this document.
        Instances.ActiveCanvas = new GH_Canvas { Document = doc };

        var settings = Add<GH_AxisSettings>(doc);
        ((Param_Boolean)settings.Params.Input[0]).SetPersistentData(true);                  // Start

        // The two points are the ends of the 6 m beam below, and both are supported.
        var points = Add<GH_AxPoint>(doc);
        ((Param_Point)points.Params.Input[0]).SetPersistentData(new Point3d(0, 0, 0), new Point3d(6, 0, 0));

        var material = Add<GH_mat_Text>(doc);
        ((Param_String)material.Params.Input[1]).SetPersistentData("S 235");
        var section = Add<GH_sec_Text>(doc);
        ((Param_String)section.Params.Input[2]).SetPersistentData("I 120");

        var line = Add<GH_AxLine>(doc);
        ((Param_Curve)line.Params.Input[0]).SetPersistentData(new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(6, 0, 0))));
        // Material enters input 1 of the line, section input 2, and the line type list input 3.
        Wire(material, 0, line, 1);
        Wire(section, 0, line, 2);
        WireList(doc, new GH_ENUM_LineType_ValueList(), line, 3, "LT_BEAM");

        var stiffness = Add<GH_XYZXXYYZZ>(doc);
        // Every input of the stiffness component gets 1e10.
        foreach (var p in stiffness.Params.Input) ((Param_Number)p).SetPersistentData(1e10);
        var support = Add<GH_NS>(doc);
        Wire(points, 0, support, 0);
        Wire(stiffness, 0, support, 1);
        var supports = Add<GH_Supports>(doc);
        Wire(support, 0, supports, 0);

        var force = Add<GH_XYZ>(doc);
        ((Param_Number)force.Params.Input[2]).SetPersistentData(-10.0);
        var load = Add<GH_CLL>(doc);
        Wire(line, 0, load, 0);
        WireList(doc, new GH_ENUM_System_ValueList(), load, 2, "S_GLOBAL");
        ((Param_Number)load.Params.Input[3]).SetPersistentData(0.5);
        Wire(force, 0, load, 4);
        var loadCase = Add<GH_LC>(doc);
        // No item name is given, so the load case type is whatever the list selects on creation.
        WireList(doc, new GH_ENUM_LoadCaseType_ValueList(), loadCase, 1);
        Wire(load, 0, loadCase, 6);

        // The sender inputs used are 0 settings, 1 points, 2 lines, 7 load cases and 10 supports;
        // the others stay empty.
        var sender = Add<GrassHopperToAxisVMComponent>(doc);
        Wire(settings, 0, sender, 0);
        Wire(points, 0, sender, 1);
        Wire(line, 0, sender, 2);
        Wire(loadCase, 0, sender, 7);
        Wire(supports, 0, sender, 10);

        // The catalog components and the sender work in the background and solve again when done,
        // as on Grasshopper's canvas: the host keeps its message loop running meanwhile.
        int solutions = 0;
        // Counting every finished solution lets the wait loop below see when the document has
        // settled.
        doc.SolutionEnd += (o, e) => solutions++;
        doc.NewSolution(false);
        var clock = Stopwatch.StartNew();
        var quiet = Stopwatch.StartNew();
        // Waits at most 60 s and pumps messages every 50 ms. The quiet clock restarts whenever a
        // solution has ended, and the loop leaves once the sender has output and 2 s have passed
        // with no new solution. If the last solution ends at 5.1 s with output present, the loop
        // stops near 7.1 s.
        for (int seen = solutions; clock.Elapsed < TimeSpan.FromSeconds(60); )
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(50);
            if (seen != solutions) { seen = solutions; quiet.Restart(); }
            // AllData(true) skips nulls, so a null the sender left in a gap does not count as
            // output.
            bool sent = sender.Params.Output.Any(o => o.VolatileData.AllData(true).Any());
            if (sent && quiet.Elapsed > TimeSpan.FromSeconds(2)) break;
        }

        Console.WriteLine("Outputs:");
        foreach (var obj in doc.Objects.OfType<IGH_Component>())
        {
            foreach (var o in obj.Params.Output)
                Console.WriteLine($"  {obj.NickName}.{o.NickName}: {string.Join(" | ", o.VolatileData.AllData(true).Select(g => g.ToString()))}");
            foreach (var m in obj.RuntimeMessages(GH_RuntimeMessageLevel.Warning).Concat(obj.RuntimeMessages(GH_RuntimeMessageLevel.Error)))
                Console.WriteLine($"  {obj.NickName} says: {m}");
        }

        // Output 1 carries the AxisAppData; the null-conditional chain yields null when that
        // output is empty, when the goo has no value, or when the value has no application.
        var app = sender.Params.Output[1].VolatileData.AllData(true).OfType<GrassHopperToAxisVM.AxisAppData>().FirstOrDefault()?.Value?.axApp;
        if (app == null)
        {
            Console.WriteLine("The sender gave back no AxisVM application: nothing was sent.");
            return false;
        }
        // Models is indexed from 1 here.
        var model = app.Models[1];
        Console.WriteLine("The AxisVM stand-in holds:");
        foreach (var (name, part) in new (string, object)[] { ("nodes", model.Nodes), ("lines", model.Lines), ("materials", model.Materials),
                     ("cross-sections", model.CrossSections), ("nodal supports", model.NodalSupports), ("load cases", model.LoadCases), ("loads", model.Loads) })
        {
            var items = ((StandinObject)part).StdItems;
            Console.WriteLine($"  {items.Count} {name}");
            foreach (var item in items)
                Console.WriteLine($"    #{item.Uid} {item.Kind} {item.Name} {string.Join(", ", (item.Args ?? new object[0]).Select(Show))}");
        }
        return true;
    }

    /// <summary>A record's fields (x=0, y=0, ...), or the value itself.</summary>
    static string Show(object value)
    {
        // Structs such as RPoint3d are printed field by field, so a point at (6, 0, 0) with double
        // fields gives {x=6 y=0 z=0}; everything else goes through Convert.ToString.
        if (value == null || value.GetType().IsPrimitive || value is string || value is Enum || !value.GetType().IsValueType) return Convert.ToString(value);
        return "{" + string.Join(" ", value.GetType().GetFields().Select(f => f.Name + "=" + f.GetValue(value))) + "}";
    }
}
