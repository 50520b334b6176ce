// GrasshopperToAXISVM: a model sent again with the same inputs, as a user re-running the sender does.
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
            var lines = Host.Held(model.Lines).Select(l => (RLineData)l.Args[0]).Select(d => Node(d.NodeId1) + "-" + Node(d.NodeId2));
            var masses = Host.Held(model.Loads).Where(l => l.Kind == "AddNodalMass").Select(l => (RNodalMass)l.Args[0]).Select(m => Node(m.Node) + " " + m.Mz);
            return Host.Describe(model) + " | nodes: " + string.Join(",", Enumerable.Range(1, model.Nodes.Count).Select(Node))
                + " | lines: " + string.Join(",", lines) + " | masses: " + string.Join(",", masses);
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
            doc.Solve(() => line.Out(0).Count > 0);
            points.Wire(0, sender, 1);
            top.Wire(0, sender, 1);
            loadCase.Wire(0, sender, 7);

            var model = doc.Send(sender);
            string first = Snapshot(model);
            Assert.True(model.Nodes.Count == 3 && model.Lines.Count == 1 && model.Members.Count == 1 && Host.Held(model.Loads).Count == 2 && model.NodalSupports.Count == 3, first);
            // The user runs the sender again (or the document solves again): what was sent is deleted and sent anew.
            var again = doc.Send(sender);

            Assert.Same(model, again);
            Assert.Empty(sender.Out(0));
            Assert.Equal(first, Snapshot(again));
        }
    }
}
