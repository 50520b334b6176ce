// GrasshopperToAXISVM: a small model wired as a user would, sent, and checked in the AxisVM stand-in.
using System.Linq;
using AxisVM;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry;
using Xunit;

namespace GrassHopperToAxisVM.Tests
{
    /// <summary>
    /// Each test builds a Grasshopper document through the Host helpers, wires components by input
    /// and output index, solves or sends, and checks the model the sender wrote into; failed
    /// assertions carry a description of that model and the sender's output 0 as their message.
    /// </summary>
    public class SendTests
    {
        /// <summary>Settings with Start on, and the sender wired to them.</summary>
        internal static (Grasshopper.Kernel.GH_Document doc, GrassHopperToAxisVMComponent sender) Sender()
        {
            Host.RegisterAxisVM();
            var doc = Host.NewDocument();
            var settings = doc.Add<GH_AxisSettings>();
            // Input 0 set to true is the Start switch the summary names; settings output 0 feeds
            // sender input 0, which every test here uses for settings.
            settings.Set(0, true);
            var sender = doc.Add<GrassHopperToAxisVMComponent>();
            settings.Wire(0, sender, 0);
            return (doc, sender);
        }

        /// <summary>
        /// A minimal model of one beam on two supported points with one concentrated load, checked
        /// count by count in the model after one send.
        /// </summary>
        [Fact]
        public void Sends_points_a_beam_with_material_and_section_a_support_and_a_load()
        {
            var (doc, sender) = Sender();
            var points = doc.Add<GH_AxPoint>();
            // Both points lie on the beam's ends, so the beam and the points should share nodes;
            // the node count check below relies on that.
            points.Set(0, new Point3d(0, 0, 0), new Point3d(6, 0, 0));
            var material = doc.Add<GH_mat_Text>();
            material.Set(1, "S 235");
            var section = doc.Add<GH_sec_Text>();
            section.Set(2, "I 120");
            var line = doc.Add<GH_AxLine>();
            line.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(6, 0, 0))));
            material.Wire(0, line, 1);
            section.Wire(0, line, 2);
            // The enum value list is wired into line input 3 and set to LT_BEAM, the line type the
            // beam is sent as.
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_BEAM");
            var stiffness = doc.Add<GH_XYZXXYYZZ>();
            // All six stiffness components set to 1e10, the same values the other support tests
            // use.
            for (int i = 0; i < 6; i++) stiffness.Set(i, 1e10);
            var support = doc.Add<GH_NS>();
            points.Wire(0, support, 0);
            stiffness.Wire(0, support, 1);
            var supports = doc.Add<GH_Supports>();
            support.Wire(0, supports, 0);
            var force = doc.Add<GH_XYZ>();
            force.Set(2, -10.0);
            var load = doc.Add<GH_CLL>();
            line.Wire(0, load, 0);
            doc.WireList(new GH_ENUM_System_ValueList(), load, 2, "S_GLOBAL");
            load.Set(3, 0.5);
            force.Wire(0, load, 4);
            var loadCase = doc.Add<GH_LC>();
            loadCase.Set(0, "Dead");
            doc.WireList(new GH_ENUM_LoadCaseType_ValueList(), loadCase, 1);
            // The load enters the model only through the load case, wired into its input 6; the
            // sender receives the load case, not the load.
            load.Wire(0, loadCase, 6);
            // The catalog lookups of material and section come back first, as they do before a user sends.
            doc.Solve(() => line.Out(0).Count > 0);
            points.Wire(0, sender, 1);
            line.Wire(0, sender, 2);
            loadCase.Wire(0, sender, 7);
            supports.Wire(0, sender, 10);

            var model = doc.Send(sender);
            // Built once and passed as the message of each assertion, so a failure shows what the
            // model holds and any errors the sender reported.
            string held = Host.Describe(model) + " | errors: " + string.Join("; ", sender.Out(0));

            var a = new RPoint3d(); var b = new RPoint3d();
            // Node ids start at 1, so ids 1 and 2 are the only nodes when the count is 2.
            model.Nodes.GetNodeCoord(1, ref a);
            model.Nodes.GetNodeCoord(2, ref b);
            // With ends at x = 0 and x = 6, b.x - a.x is 6; a count of 2 also shows the line's
            // ends and the points were not sent as separate nodes.
            Assert.True(model.Nodes.Count == 2 && b.x - a.x == 6, held);
            Assert.True(model.Lines.Count == 1, held);
            Assert.True(Host.Held(model.NodalSupports).Count == 2, held);   // the support stands on each point of the AxPoint
            Assert.True(model.LoadCases.Count == 1 && model.LoadCases.get_Name(1) == "Dead", held);
            Assert.True(model.LoadCases.get_LoadCount(1) == 1 && Host.Held(model.Loads).Single().Kind.Contains("Concentrated"), held);
            Assert.True(Host.Held(model.Materials).Select(i => i.Name).SequenceEqual(new[] { "S 235" }), held);
            Assert.True(Host.Held(model.CrossSections).Select(i => i.Name).SequenceEqual(new[] { "I 120" }), held);
        }

        /// <summary>
        /// The older senders of V5p0, V5p1, V6p2, V7p2, V8p0 and V8p2, each with its own settings and
        /// (V5p0, V5p1) the V5p0 line, mesh, material and section components, send a beam, a rib, a
        /// truss and a cable from the line components as lines of those types, the truss's
        /// lines as one member each, and truss mesh edges as trusses, as the current sender does.
        /// </summary>
        [Fact]
        public void Older_senders_send_beams_ribs_trusses_and_cables_as_their_types()
        {
            Host.RegisterAxisVM();
            // The order of this array is the order of the lines built below, and lines[2] is the
            // truss because LT_TRUSS has index 2.
            var types = new[] { ELineType.LT_BEAM, ELineType.LT_RIB, ELineType.LT_TRUSS, ELineType.LT_CABLE };
            foreach (var (settings, sender) in new (Grasshopper.Kernel.GH_Component, Grasshopper.Kernel.GH_Component)[] {
                (new GH_AxisSettings_OBSOLETE_V5p0(), new GrassHopperToAxisVMComponent_OBSOLETE_V5p0()),
                (new GH_AxisSettings_OBSOLETE_V5p0(), new GrassHopperToAxisVMComponent_OBSOLETE_V5p1()),
                (new GH_AxisSettings_OBSOLETE_V7p0(), new GrassHopperToAxisVMComponent_OBSOLETE_V6p2()),
                (new GH_AxisSettings_OBSOLETE_V7p2(), new GrassHopperToAxisVMComponent_OBSOLETE_V7p2()),
                (new GH_AxisSettings(), new GrassHopperToAxisVMComponent_OBSOLETE_V8p0()),
                (new GH_AxisSettings(), new GrassHopperToAxisVMComponent_OBSOLETE_V8p2()) })
            {
                // Only the two V5 senders take the V5p0 line, mesh, material and section
                // components, whose inputs differ.
                bool v5 = sender is GrassHopperToAxisVMComponent_OBSOLETE_V5p0 || sender is GrassHopperToAxisVMComponent_OBSOLETE_V5p1;
                var doc = Host.NewDocument();
                doc.Add(settings).Set(0, true);
                // Material and section are shared by every line and the mesh.
                var material = doc.Add(v5 ? (Grasshopper.Kernel.GH_Component)new GH_mat_Text_OBSOLETE_V5p0() : new GH_mat_Text());
                material.Set(1, "S 235");
                var section = doc.Add(v5 ? (Grasshopper.Kernel.GH_Component)new GH_sec_Text_OBSOLETE_V5p0() : new GH_sec_Text());
                section.Set(2, "I 120");
                var lines = types.Select((type, i) =>
                {
                    // The line component refuses a cable; the extended line passes it on with a message.
                    bool extended = type == ELineType.LT_CABLE;
                    var line = doc.Add(extended ? (v5 ? new GH_LineExtended_OBSOLETE_V5p0() : (Grasshopper.Kernel.GH_Component)new GH_LineExtended())
                        : v5 ? new GH_AxLine_OBSOLETE_V5p0() : (Grasshopper.Kernel.GH_Component)new GH_AxLine());
                    // The truss is two lines, each of its own member.
                    var points = (type == ELineType.LT_TRUSS ? new[] { 0, 3, 6 } : new[] { 0, 6 }).Select(x => new Point3d(x, 3 * i, 0)).ToList();
                    // Pairs each point with the one before it: for the truss, (0→3) and (3→6); for
                    // the others a single 0→6 segment.
                    var segments = points.Skip(1).Select((p, k) => new Line(points[k], p)).ToList();
                    // The V5p0 line component takes the segments as separate lines, the others one
                    // polyline.
                    if (v5) line.Set(0, segments.Cast<object>().ToArray()); else line.Set(0, new PolylineCurve(points));
                    material.Wire(0, line, 1);
                    // The extended line component takes its section at input 4 and its line type
                    // at input 6, where the plain one uses 2 and 3.
                    section.Wire(0, line, extended ? 4 : 2);
                    doc.WireList(new GH_ENUM_LineType_ValueList(), line, extended ? 6 : 3, type.ToString());
                    return line;
                }).ToList();
                // A mesh whose edges are trusses, as its line type says.
                var mesh = doc.Add(v5 ? (Grasshopper.Kernel.GH_Component)new GH_AxMesh_OBSOLETE_V5p0() : new GH_AxMesh());
                // The mesh's material, section and line-type inputs sit at 2, 3 and 4 on the V5p0
                // mesh and at 3, 6 and 7 on the current one.
                material.Wire(0, mesh, v5 ? 2 : 3);
                section.Wire(0, mesh, v5 ? 3 : 6);
                doc.WireList(new GH_ENUM_LineType_ValueList(), mesh, v5 ? 4 : 7, "LT_TRUSS");
                var square = new Mesh();
                square.Vertices.Add(0.0, 20.0, 0.0); square.Vertices.Add(1.0, 20.0, 0.0); square.Vertices.Add(1.0, 21.0, 0.0); square.Vertices.Add(0.0, 21.0, 0.0);
                square.Faces.AddFace(0, 1, 2, 3);
                mesh.Set(0, square);
                // Every line and the mesh must have output before the sender is added, so the
                // sender's first run sees complete inputs.
                doc.Solve(() => lines.All(l => l.Out(0).Count > 0) && mesh.Out(0).Count > 0);
                doc.Add(sender);
                settings.Wire(0, sender, 0);
                foreach (var line in lines) line.Wire(0, sender, 2);
                mesh.Wire(0, sender, 3);

                sender.ExpireSolution(false);
                // The V5p0 sender has no application output; it keeps the model it sent to.
                doc.Solve(() => v5 ? lines.All(l => l.Value<Structs.AxisMember>().axisid_line.Count > 0) : sender.Out(1).Count > 0);
                var model = v5 ? sender.KeptModel()
                    : sender.Out<AxisAppData>(1).Value.axApp.Models[1];

                // The first line id of each component stands for it; compared in order against the
                // types array.
                var sent = lines.Select(l => model.Lines[l.Value<Structs.AxisMember>().axisid_line.First()].LineType);
                Assert.True(types.SequenceEqual(sent), sender.Name + " sent " + string.Join(", ", sent) + " | errors: " + string.Join("; ", sender.Out(0)));
                var trussLines = lines[2].Value<Structs.AxisMember>().axisid_line;
                // A member id is read for each truss line; two distinct positive ids mean each of
                // the two lines became a member of its own.
                model.Lines.BulkGetMemberIds(trussLines.ToArray(), out System.Array members);
                var trussMembers = members.Cast<int>().ToList();
                Assert.True(trussLines.Count == 2 && trussMembers.Distinct().Count(m => m > 0) == 2, sender.Name + " sent the truss's " + trussLines.Count + " lines as members " + string.Join(", ", trussMembers));
                var edges = mesh.Value<Structs.AxisMember>().axisid_line.Select(id => model.Lines[id].LineType).ToList();
                // A quad has four edges, all expected as trusses from the mesh's LT_TRUSS input.
                Assert.True(edges.Count == 4 && edges.All(t => t == ELineType.LT_TRUSS), sender.Name + " sent the mesh edges as " + string.Join(", ", edges));
            }
        }

        /// <summary>
        /// The V5p0 sender sending again a beam of a thick polygon section, which it puts in anew,
        /// and a beam of a catalog section gives the second beam its catalog section still.
        /// </summary>
        [Fact]
        public void V5p0_sender_sending_a_thick_polygon_section_again_keeps_the_catalog_section_of_another_beam()
        {
            Host.RegisterAxisVM();
            var doc = Host.NewDocument();
            var settings = doc.Add<GH_AxisSettings_OBSOLETE_V5p0>();
            settings.Set(0, true);
            var material = doc.Add<GH_mat_Text_OBSOLETE_V5p0>();
            material.Set(1, "S 235");
            var catalog = doc.Add<GH_sec_Text_OBSOLETE_V5p0>();
            catalog.Set(2, "I 120");
            var polygon = doc.Add<GH_CRS_D_OBSOLETE_V5p0>();
            polygon.Set(0, "Plate");
            // A closed 0.2 by 0.1 rectangle, the thick polygon section named Plate.
            polygon.Set(1, new PolylineCurve(new[] { new Point3d(0, 0, 0), new Point3d(0.2, 0, 0), new Point3d(0.2, 0.1, 0), new Point3d(0, 0.1, 0), new Point3d(0, 0, 0) }));
            // The polygon beam is at y = 0 (i = 0), the catalog beam at y = 3 (i = 1).
            var lines = new Grasshopper.Kernel.GH_Component[] { polygon, catalog }.Select((section, i) =>
            {
                var line = doc.Add<GH_AxLine_OBSOLETE_V5p0>();
                line.Set(0, new Line(new Point3d(0, 3 * i, 0), new Point3d(6, 3 * i, 0)));
                material.Wire(0, line, 1);
                section.Wire(0, line, 2);
                doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_BEAM");
                return line;
            }).ToList();
            doc.Solve(() => lines.All(l => l.Out(0).Count > 0));
            var sender = doc.Add<GrassHopperToAxisVMComponent_OBSOLETE_V5p0>();
            settings.Wire(0, sender, 0);
            foreach (var line in lines) line.Wire(0, sender, 2);
            sender.ExpireSolution(false);
            doc.Solve(() => sender.KeptModel() is AxisVMModel m && m.Lines.Count == 2);
            var model = sender.KeptModel();
            // Uids grow with each new item, so lines with a Uid above this maximum were drawn in
            // the second send.
            int last = Host.Held(model.Lines).Max(i => i.Uid);

            sender.ExpireSolution(false);
            // Both lines having a higher Uid shows the re-send drew both beams anew before the
            // section is read.
            doc.Solve(() => Host.Held(model.Lines).Count(i => i.Uid > last) == 2);
            System.Array attrs = null;
            // The catalog beam's single line id gives its member index, whose attributes are read
            // through the V161 call.
            model.Members.BulkGetMembers_V161(new[] { model.Members.IndexOf(new[] { lines[1].Value<Structs.AxisMember>().axisid_line.Single() }) }, ref attrs);
            // The start cross-section index picks the section; a null section makes the assertion
            // fail with a blank name.
            var section = model.CrossSections[((RLineAttr_V161)attrs.GetValue(0)).StartCrossSectionIndex];
            Assert.True(section?.Name == "I 120", "the catalog beam has section " + section?.Name + " | errors: " + string.Join("; ", sender.Out(0)));
        }

        /// <summary>Solves the sender once and gives back what its background worker threw, or null.</summary>
        internal static System.Exception WorkerError(Grasshopper.Kernel.GH_Document doc, Grasshopper.Kernel.GH_Component sender)
        {
            // The worker is found by reflection on a private instance field named bw1, so each
            // sender passed here must declare that field.
            var worker = (System.ComponentModel.BackgroundWorker)sender.GetType().GetField("bw1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(sender);
            System.Exception error = null;
            bool done = false;
            // error ?? e.Error keeps the first error reported even if the worker completes again
            // during the solve.
            worker.RunWorkerCompleted += (o, e) => { error = error ?? e.Error; done = true; };
            sender.ExpireSolution(false);
            doc.Solve(() => done);
            // Fails when the solve ends without the worker reporting completion.
            Assert.True(done, sender.Name + " never finished its work");
            return error;
        }

        /// <summary>The V5p0 sender given a settings input that holds no settings (a text) ends its work without an exception.</summary>
        [Fact]
        public void V5p0_sender_given_no_settings_ends_its_work_without_an_exception()
        {
            Host.RegisterAxisVM();
            var doc = Host.NewDocument();
            var sender = doc.Add<GrassHopperToAxisVMComponent_OBSOLETE_V5p0>();
            // A panel holding plain text stands in as input 0, so the sender gets a value that is
            // not settings.
            var text = doc.Add(new Grasshopper.Kernel.Special.GH_Panel());
            text.SetUserText("start");
            sender.Params.Input[0].AddSource(text);
            var error = WorkerError(doc, sender);
            Assert.True(error == null, sender.Name + " threw " + error);
        }

        /// <summary>
        /// The senders of V8p0, V8p2 and now, finding no registered AxisVM type library, report it
        /// and end their work without an exception.
        /// </summary>
        [Fact]
        public void Senders_finding_no_AxisVM_type_library_report_it_and_end_their_work_without_an_exception()
        {
            // The host is set up first, so the check that follows reports to the sender and opens no message box.
            Host.RegisterAxisVM();
            try
            {
                foreach (var sender in new Grasshopper.Kernel.GH_Component[] { new GrassHopperToAxisVMComponent(),
                    new GrassHopperToAxisVMComponent_OBSOLETE_V8p2(), new GrassHopperToAxisVMComponent_OBSOLETE_V8p0() })
                {
                    // Unregistered and the check reset on each pass, so every sender runs the
                    // library check afresh.
                    AxisVMApplicationClass.Unregister();
                    Host.ResetTypeLibraryCheck();
                    var doc = Host.NewDocument();
                    doc.Add(sender);
                    sender.Set(0, new AxisData(true, null, null, false, false, false, false, null, false));
                    var error = WorkerError(doc, sender);
                    Assert.True(error == null, sender.Name + " threw " + error);
                    // The sender reports the missing library on its output 0 instead of throwing.
                    Assert.Contains(sender.Out(0), e => e.ToString().Contains("Registered type library is incompatible"));
                }
            }
            finally
            {
                Host.RegisterAxisVM();
            }
        }

        [Fact]
        public void Settings_complete_a_path_without_extension_and_refuse_a_file_that_is_not_axs()
        {
            var doc = Host.NewDocument();
            var settings = doc.Add<GH_AxisSettings>();
            settings.Set(0, true);
            // A path with no extension; the settings should append .axs.
            settings.Set(1, System.IO.Path.Combine(System.IO.Path.GetTempPath(), "beam"));
            doc.Solve();
            Assert.Equal(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "beam.axs"), settings.Value<Structs.AxisData>().filePath);

            // The second run with a .txt path should give no settings output and an error message.
            settings.Set(1, System.IO.Path.Combine(System.IO.Path.GetTempPath(), "beam.txt"));
            settings.ExpireSolution(false);
            doc.Solve();
            Assert.Empty(settings.Out(0));
            Assert.Contains("The specified file is not valid, it is not an *.axs file.", settings.RuntimeMessages(Grasshopper.Kernel.GH_RuntimeMessageLevel.Error));
        }

        [Fact]
        public void Sends_to_the_file_given_in_the_settings_and_saves_it_there()
        {
            var (doc, sender) = Sender();
            // A fresh GUID in the name keeps runs from finding a file left by an earlier run.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "start-tests-" + System.Guid.NewGuid().ToString("N") + ".axs");
            doc.Objects.OfType<GH_AxisSettings>().Single().Set(1, path);
            var points = doc.Add<GH_AxPoint>();
            points.Set(0, new Point3d(1, 2, 3));
            points.Wire(0, sender, 1);

            var model = doc.Send(sender);

            Assert.Equal(1, model.Nodes.Count);
            Assert.True(System.IO.File.Exists(path), "no file saved at " + path);
            // The model's file name matches the path given, not a default one.
            Assert.Equal(path, model.FileName);
            // The saved file is removed so the temp folder does not fill across runs.
            System.IO.File.Delete(path);
        }
    }
}
