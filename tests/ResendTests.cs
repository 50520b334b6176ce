// GrasshopperToAXISVM: a model sent again with the same inputs, as a user re-running the sender does.
using System;
using System.Linq;
using AxisVM;
using Rhino.Geometry;
using Xunit;

namespace GrassHopperToAxisVM.Tests
{
    public class ResendTests
    {
        /// <summary>What the model holds, with nodes by their coordinates and loads with their values.</summary>
        static string Snapshot(AxisVMModel model)
        {
            string Node(int id) { var p = new RPoint3d(); model.Nodes.GetNodeCoord(id, ref p); return $"({p.x},{p.y},{p.z})"; }
            string Ids(object ids) => string.Join("-", ((Array)ids).Cast<int>());
            var lines = Host.Held(model.Lines).Select(l => (RLineData)l.Args[0]).Select(d => Node(d.NodeId1) + "-" + Node(d.NodeId2));
            var masses = Host.Held(model.Loads).Where(l => l.Kind == "AddNodalMass").Select(l => (RNodalMass)l.Args[0]).Select(m => Node(m.Node) + " " + m.Mz);
            var moving = Host.Held(model.MovingLoads).Select(m => $"{Host.Held(m.Args[0]).Count} items in case {((AxisVMMovingLoadOnBeam)m.Args[0]).LoadCaseId}");
            return Host.Describe(model) + " | nodes: " + string.Join(",", Enumerable.Range(1, model.Nodes.Count).Select(Node))
                + " | lines: " + string.Join(",", lines) + " | masses: " + string.Join(",", masses)
                + " | domains: " + string.Join(",", Enumerable.Range(1, model.Domains.Count).Select(i => Ids(model.Domains[i].ContourLines)))
                + " | surfaces: " + model.Surfaces.Count + " | moving loads: " + string.Join(",", moving)
                + " | steel design members: " + string.Join(",", Host.Held(model.SteelDesignMembers).Select(m => Ids(m.Args[1])))
                + " | timber design members: " + string.Join(",", Host.Held(model.TimberDesignMembers).Select(m => Ids(m.Args[0])));
        }

        /// <summary>A 2 m square plate at height z as an AXISVM mesh of one quad.</summary>
        static GH_AxMesh Plate(Grasshopper.Kernel.GH_Document doc, double z)
        {
            var mesh = new Mesh();
            foreach (var (x, y) in new[] { (0, 0), (2, 0), (2, 2), (0, 2) }) mesh.Vertices.Add(x, y, z);
            mesh.Faces.AddFace(0, 1, 2, 3);
            var plate = doc.Add<GH_AxMesh>();
            plate.Set(0, mesh);
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), plate, 1, "ST_PLATE");
            return plate;
        }

        [Fact]
        public void Sending_again_with_the_same_inputs_leaves_the_model_as_the_first_send_made_it()
        {
            var (doc, sender, line) = DesignTests.SentBeam();
            var points = doc.Add<GH_AxPoint>();
            points.Set(0, new Point3d(0, 0, 0), new Point3d(6, 0, 0));
            var masses = doc.Add<GH_XYZ>();
            masses.Set(2, 30.0);
            var mass = doc.Add<GH_NM>();
            points.Wire(0, mass, 0);
            masses.Wire(0, mass, 1);
            var loadCase = doc.Add<GH_LC>();
            loadCase.Set(0, "Masses");
            doc.WireList(new GH_ENUM_LoadCaseType_ValueList(), loadCase, 1);
            mass.Wire(0, loadCase, 4);
            // Two bundles of supports: one on the beam's ends, one on a point of its own.
            var top = doc.Add<GH_AxPoint>();
            top.Set(0, new Point3d(3, 0, 3));
            var stiffness = doc.Add<GH_XYZXXYYZZ>();
            for (int i = 0; i < 6; i++) stiffness.Set(i, 1e10);
            foreach (var on in new[] { points, top })
            {
                var support = doc.Add<GH_NS>();
                on.Wire(0, support, 0);
                stiffness.Wire(0, support, 1);
                var bundle = doc.Add<GH_Supports>();
                support.Wire(0, bundle, 0);
                bundle.Wire(0, sender, 10);
            }
            // A domain, a mesh sent as surfaces and one as domains, and a moving load on the beam in its own case.
            var concrete = doc.Add<GH_mat_Text>();
            concrete.Set(1, "C25/30");
            var domain = doc.Add<GH_AxDomain>();
            domain.Set(0, new PolylineCurve(new[] { new Point3d(0, 0, 3), new Point3d(4, 0, 3), new Point3d(4, 3, 3), new Point3d(0, 3, 3), new Point3d(0, 0, 3) }));
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), domain, 1, "ST_SHELL");
            domain.Set(2, 0.2);
            concrete.Wire(0, domain, 3);
            var axle = doc.Add<GH_ML_BEAM_CONC>();
            doc.WireList(new GH_ENUM_System_ValueList(), axle, 0, "S_GLOBAL");
            axle.Set(3, 0.0);
            masses.Wire(0, axle, 4);
            var moving = doc.Add<GH_ML_BEAM>();
            line.Wire(0, moving, 0);
            moving.Set(1, new Point3d(0, 0, 0));
            moving.Set(2, new Point3d(6, 0, 0));
            axle.Wire(0, moving, 3);
            moving.Set(6, 4);
            doc.WireList(new GH_ENUM_StructureMode_ValueList(), moving, 8);
            doc.WireList(new GH_ENUM_RunningMode_ValueList(), moving, 9);
            var movingGroup = doc.Add<GH_LG>();
            movingGroup.Set(0, "Vehicles");
            doc.WireList(new GH_ENUM_LoadGroupType_ValueList(), movingGroup, 1, "LG_TYPE_MOVING");
            var movingCase = doc.Add<GH_LC>();
            movingCase.Set(0, "Traffic");
            doc.WireList(new GH_ENUM_LoadCaseType_ValueList(), movingCase, 1, "LC_TYPE_MOVING");
            movingGroup.Wire(0, movingCase, 2);
            moving.Wire(0, movingCase, 10);
            doc.Solve(() => line.Out(0).Count > 0 && domain.Out(0).Count > 0);
            points.Wire(0, sender, 1);
            top.Wire(0, sender, 1);
            loadCase.Wire(0, sender, 7);
            movingCase.Wire(0, sender, 7);
            movingGroup.Wire(0, sender, 8);
            Plate(doc, 6).Wire(0, sender, 4);
            Plate(doc, 9).Wire(0, sender, 5);
            domain.Wire(0, sender, 6);

            var model = doc.Send(sender);
            // Steel and timber design members on the beam.
            var sd = DesignTests.SteelMember(doc, sender, line);
            var td = doc.Add<GH_TD1>();
            sender.Wire(1, td, 0);
            line.Wire(0, td, 1);
            doc.Add<GH_TD_ULS_Settings>().Wire(0, td, 3);
            doc.Add<GH_TD_SLS_Settings>().Wire(0, td, 5);
            td.Set(6, true);
            DesignTests.SolveUntilDone(doc, td, 2);
            string first = Snapshot(model);
            Assert.True(model.Nodes.Count == 3 + 4 + 4 + 4 && model.Lines.Count == 1 + 4 + 4 + 4 && model.Members.Count == 1 && Host.Held(model.Loads).Count == 2 && model.NodalSupports.Count == 3, first);
            Assert.True(model.Domains.Count == 2 && model.Surfaces.Count == 1 && Host.Held(model.MovingLoads).Count == 1, first);
            Assert.True(Host.Held(model.SteelDesignMembers).Count == 1 && Host.Held(model.TimberDesignMembers).Count == 1, first);
            // The user runs the sender again (or the document solves again): what was sent is deleted and sent anew.
            var again = doc.Send(sender);
            DesignTests.SolveUntilDone(doc, sd, 2);
            DesignTests.SolveUntilDone(doc, td, 2);

            Assert.Same(model, again);
            Assert.Empty(sender.Out(0));
            Assert.Equal(first, Snapshot(again));

            // With Remove all nodes (ClearAxs) in the settings, what was drawn in AxisVM by hand goes too.
            var corners = new[] { model.Nodes.Add(20, 0, 0), model.Nodes.Add(22, 0, 0), model.Nodes.Add(22, 2, 0), model.Nodes.Add(20, 2, 0) };
            var geometry = new RLineGeomData();
            Array edges = Enumerable.Range(0, 4).Select(i => model.Lines.Add(corners[i], corners[(i + 1) % 4], ELineGeomType.lgtStraightLine, ref geometry)).ToArray();
            var attr = new RSurfaceAttr();
            model.Domains.Add(edges, ref attr);
            var settings = doc.Objects.OfType<GH_AxisSettings>().Single();
            settings.Set(7, true);
            settings.ExpireSolution(false);
            Assert.Same(model, doc.Send(sender));
            DesignTests.SolveUntilDone(doc, sd, 2);
            DesignTests.SolveUntilDone(doc, td, 2);
            Assert.Equal(first, Snapshot(model));
        }

        /// <summary>Just point coordinates moves the ends of a sent beam, also when a curve beside it (a line joined to an arc) is not sent.</summary>
        [Fact]
        public void Sending_just_point_coordinates_again_moves_the_beam_past_a_curve_that_is_not_sent()
        {
            var (doc, sender, line) = DesignTests.SentBeam();
            var joined = new PolyCurve();
            joined.Append(new Line(new Point3d(0, 0, 3), new Point3d(2, 0, 3)));
            joined.Append(new Arc(new Point3d(2, 0, 3), new Point3d(3, 0, 4), new Point3d(4, 0, 3)));
            line.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(6, 0, 0))), joined);
            var model = doc.Send(sender);
            // Just point coordinates (JPC) on, and the beam made 8 m long.
            line.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(8, 0, 0))), joined);
            line.ExpireSolution(false);
            var settings = doc.Objects.OfType<GH_AxisSettings>().Single();
            settings.Set(4, true);
            settings.ExpireSolution(false);
            Assert.Same(model, doc.Send(sender));
            string after = Snapshot(model);
            Assert.True(after.Contains("| nodes: (0,0,0),(8,0,0) | lines: (0,0,0)-(8,0,0) |"), after + string.Join("; ", sender.Out(0)));
        }

        /// <summary>
        /// The V5p0 and V5p1 senders with Send only properties (V5p0 settings) delete the supports
        /// of every bundle sent before and draw them anew, so a re-send leaves one support per node.
        /// </summary>
        [Fact]
        public void Older_senders_sending_only_changes_again_leave_one_support_per_node()
        {
            Host.RegisterAxisVM();
            foreach (var sender in new Grasshopper.Kernel.GH_Component[] { new GrassHopperToAxisVMComponent_OBSOLETE_V5p0(), new GrassHopperToAxisVMComponent_OBSOLETE_V5p1() })
            {
                var doc = Host.NewDocument();
                var settings = doc.Add<GH_AxisSettings_OBSOLETE_V5p0>();
                settings.Set(0, true);
                settings.Set(3, true);
                var stiffness = doc.Add<GH_XYZXXYYZZ>();
                for (int i = 0; i < 6; i++) stiffness.Set(i, 1e10);
                doc.Add(sender);
                settings.Wire(0, sender, 0);
                // Two bundles: one on two points, one on a point of its own.
                foreach (var at in new[] { new[] { new Point3d(0, 0, 0), new Point3d(6, 0, 0) }, new[] { new Point3d(3, 0, 3) } })
                {
                    var points = doc.Add<GH_AxPoint_OBSOLETE_V5p0>();
                    points.Set(0, at.Cast<object>().ToArray());
                    var support = doc.Add<GH_NS_OBSOLETE_V5p0>();
                    points.Wire(0, support, 0);
                    stiffness.Wire(0, support, 1);
                    var bundle = doc.Add<GH_Supports_OBSOLETE_V5p0>();
                    support.Wire(0, bundle, 0);
                    bundle.Wire(0, sender, 10);
                    points.Wire(0, sender, 1);
                }
                sender.ExpireSolution(false);
                doc.Solve(() => sender.KeptModel() is AxisVMModel m && m.NodalSupports.Count == 3);
                var model = sender.KeptModel();
                var supports = Host.Held(model.NodalSupports);
                int last = supports.Max(i => i.Uid);

                sender.ExpireSolution(false);
                doc.Solve(() => supports.Count(i => i.Uid > last) == 3);
                Assert.True(supports.Count == 3 && supports.All(i => i.Uid > last), sender.Name + " holds supports " + string.Join(",", supports.Select(i => i.Uid)) + " after the re-send | errors: " + string.Join("; ", sender.Out(0)));
            }
        }

        /// <summary>
        /// The V8p0 and V8p2 senders sending only changes delete the supports of every bundle sent
        /// before, from the highest index down, and draw them anew, so a re-send leaves one support
        /// per node. GH_AxisSettings never sets Send only changes, so the settings are given as a value.
        /// </summary>
        [Fact]
        public void V8p0_and_V8p2_senders_sending_only_changes_again_leave_one_support_per_node()
        {
            Host.RegisterAxisVM();
            foreach (var sender in new Grasshopper.Kernel.GH_Component[] { new GrassHopperToAxisVMComponent_OBSOLETE_V8p0(), new GrassHopperToAxisVMComponent_OBSOLETE_V8p2() })
            {
                var doc = Host.NewDocument();
                doc.Add(sender);
                sender.Set(0, new AxisData(true, null, null, false, true, false, false, null, false));
                var stiffness = doc.Add<GH_XYZXXYYZZ>();
                for (int i = 0; i < 6; i++) stiffness.Set(i, 1e10);
                // Two bundles: one on two points, one on a point of its own.
                foreach (var at in new[] { new[] { new Point3d(0, 0, 0), new Point3d(6, 0, 0) }, new[] { new Point3d(3, 0, 3) } })
                {
                    var points = doc.Add<GH_AxPoint>();
                    points.Set(0, at.Cast<object>().ToArray());
                    var support = doc.Add<GH_NS>();
                    points.Wire(0, support, 0);
                    stiffness.Wire(0, support, 1);
                    var bundle = doc.Add<GH_Supports>();
                    support.Wire(0, bundle, 0);
                    bundle.Wire(0, sender, 10);
                    points.Wire(0, sender, 1);
                }
                sender.ExpireSolution(false);
                doc.Solve(() => sender.Out(1).Count > 0);
                var supports = Host.Held(sender.Out<AxisAppData>(1).Value.axApp.Models[1].NodalSupports);
                int last = supports.Max(i => i.Uid);

                sender.ExpireSolution(false);
                doc.Solve(() => supports.Count(i => i.Uid > last) == 3);
                Assert.True(supports.Count == 3 && supports.All(i => i.Uid > last), sender.Name + " holds supports " + string.Join(",", supports.Select(i => i.Uid)) + " after the re-send | errors: " + string.Join("; ", sender.Out(0)));
            }
        }

        /// <summary>
        /// The senders sending only changes with Check double rebuild the stored node ids after the merge
        /// renumbers the nodes, so a point moved in the next send deletes its own old node, not another point's.
        /// </summary>
        [Fact]
        public void Senders_sending_only_changes_with_check_double_delete_the_old_node_of_a_moved_point_only()
        {
            Host.RegisterAxisVM();
            var data = new AxisData(true, null, null, false, true, true, false, null, false);
            var v5 = new AxisData_OBSOLETE_V5p0(true, null, false, true, true, false, false);
            foreach (var (sender, settings) in new (Grasshopper.Kernel.GH_Component, object)[] { (new GrassHopperToAxisVMComponent(), data),
                (new GrassHopperToAxisVMComponent_OBSOLETE_V8p2(), data), (new GrassHopperToAxisVMComponent_OBSOLETE_V8p0(), data),
                (new GrassHopperToAxisVMComponent_OBSOLETE_V7p2(), new AxisData_OBSOLETE_V7p2(true, null, false, true, true, false, null, false)),
                (new GrassHopperToAxisVMComponent_OBSOLETE_V6p2(), new AxisData_OBSOLETE_V7p0(true, null, false, true, true, false, null)),
                (new GrassHopperToAxisVMComponent_OBSOLETE_V5p1(), v5), (new GrassHopperToAxisVMComponent_OBSOLETE_V5p0(), v5) })
            {
                var doc = Host.NewDocument();
                doc.Add(sender);
                sender.Set(0, settings);
                // Two points 0.5 mm apart, which Check double merges, then two points of their own.
                var points = new[] { new object[] { new Point3d(0, 0, 0), new Point3d(0.0005, 0, 0) }, new object[] { new Point3d(5, 0, 0) }, new object[] { new Point3d(7, 0, 0) } }
                    .Select(at => { var p = doc.Add(settings == v5 ? new GH_AxPoint_OBSOLETE_V5p0() : (Grasshopper.Kernel.GH_Component)new GH_AxPoint()); p.Set(0, at); p.Wire(0, sender, 1); return p; }).ToList();
                sender.ExpireSolution(false);
                doc.Solve(() => sender.KeptModel() is AxisVMModel m && m.Nodes.Count == 3);
                var model = sender.KeptModel();
                string Nodes() => string.Join(",", Enumerable.Range(1, model.Nodes.Count).Select(i => { var p = new RPoint3d(); model.Nodes.GetNodeCoord(i, ref p); return $"({p.x},{p.y},{p.z})"; }));

                points[1].Set(0, new Point3d(6, 0, 0));
                points[1].ExpireSolution(false);
                doc.Solve(() => Nodes().Contains("(6,0,0)"));
                Assert.True(Nodes() == "(0,0,0),(7,0,0),(6,0,0)", sender.Name + " holds nodes " + Nodes() + " | errors: " + string.Join("; ", sender.Out(0)));
            }
        }

        /// <summary>The V7p2 sender sending only changes holds a point whose degree of freedom changed once, not again beside the old one.</summary>
        [Fact]
        public void V7p2_sender_sending_only_changes_holds_a_point_with_a_new_dof_once()
        {
            Host.RegisterAxisVM();
            var doc = Host.NewDocument();
            var sender = doc.Add(new GrassHopperToAxisVMComponent_OBSOLETE_V7p2());
            sender.Set(0, new AxisData_OBSOLETE_V7p2(true, null, false, true, false, false, null, false));
            var point = doc.Add<GH_AxPoint>();
            point.Set(0, new Point3d(5, 0, 0));
            point.Set(1, "DOF_PLATEXY");
            point.Wire(0, sender, 1);
            sender.ExpireSolution(false);
            doc.Solve(() => sender.Out<AxisAppData>(1) != null);
            string Sent() => string.Join(",", sender.Out<AxisAppData>(1).Value.points_sent.Select(p => string.Join(" ", p.point) + " " + p.dof.t));
            point.Set(1, "DOF_PLATEXZ");
            point.ExpireSolution(false);
            doc.Solve(() => Sent().Contains("DOF_PLATEXZ"));
            Assert.Equal("5,0,0 DOF_PLATEXZ", Sent());
        }

        /// <summary>The current, V8p2, V8p0 and V7p2 senders sending only changes give the points they hold in the model to the components that read their application data.</summary>
        [Fact]
        public void Senders_sending_only_changes_share_the_moved_point()
        {
            Host.RegisterAxisVM();
            var data = new AxisData(true, null, null, false, true, false, false, null, false);
            foreach (var (sender, settings) in new (Grasshopper.Kernel.GH_Component, object)[] { (new GrassHopperToAxisVMComponent(), data),
                (new GrassHopperToAxisVMComponent_OBSOLETE_V8p2(), data), (new GrassHopperToAxisVMComponent_OBSOLETE_V8p0(), data),
                (new GrassHopperToAxisVMComponent_OBSOLETE_V7p2(), new AxisData_OBSOLETE_V7p2(true, null, false, true, false, false, null, false)) })
            {
                var doc = Host.NewDocument();
                doc.Add(sender);
                sender.Set(0, settings);
                var point = doc.Add<GH_AxPoint>();
                point.Set(0, new Point3d(5, 0, 0));
                point.Wire(0, sender, 1);
                sender.ExpireSolution(false);
                doc.Solve(() => sender.Out<AxisAppData>(1) != null);
                point.Set(0, new Point3d(6, 0, 0));
                point.ExpireSolution(false);
                var at = new RPoint3d();
                doc.Solve(() => sender.KeptModel() is AxisVMModel m && m.Nodes.Count == 1 && m.Nodes.GetNodeCoord(1, ref at) == 1 && at.x == 6);
                Assert.True(string.Join(",", sender.Out<AxisAppData>(1).Value.points_sent.Select(p => string.Join(" ", p.point))) == "6,0,0",
                    sender.Name + " shares points " + string.Join(",", sender.Out<AxisAppData>(1).Value.points_sent.Select(p => string.Join(" ", p.point))));
            }
        }
    }
}
