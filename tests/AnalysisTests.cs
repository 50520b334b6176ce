// The mesh settings, the import/send helpers (custom parts,
// storeys, selecting and deconstructing items) and the FEA settings with the Analysis Control.
using System.Linq;
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Xunit;

namespace GrassHopperToAxisVM.Tests
{
    public class AnalysisTests
    {
        /// <summary>A beam line, sent by the sender of <paramref name="doc"/>.</summary>
        static GH_AxLine Beam(GH_Document doc, GrassHopperToAxisVMComponent sender)
        {
            // Material enters input 1 of the line, section input 2, and the line type list input
            // 3, as in the start program; the line's output reaches the sender's input 2.
            var material = doc.Add<GH_mat_Text>();
            material.Set(1, "S 235");
            var section = doc.Add<GH_sec_Text>();
            section.Set(2, "I 120");
            var line = doc.Add<GH_AxLine>();
            line.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(6, 0, 0))));
            material.Wire(0, line, 1);
            section.Wire(0, line, 2);
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_BEAM");
            line.Wire(0, sender, 2);
            return line;
        }

        /// <summary>A 4 x 3 m plate domain of C25/30, sent by the sender of <paramref name="doc"/>.</summary>
        static GH_AxDomain Plate(GH_Document doc, IGH_Component sender)
        {
            var material = doc.Add<GH_mat_Text>();
            material.Set(1, "C25/30");
            var domain = doc.Add<GH_AxDomain>();
            // Five points, with the first repeated at the end, close the 4 x 3 m rectangle.
            domain.Set(0, new PolylineCurve(new[] { new Point3d(0, 0, 0), new Point3d(4, 0, 0), new Point3d(4, 3, 0), new Point3d(0, 3, 0), new Point3d(0, 0, 0) }));
            // Input 1 takes the domain type by its enum name, input 2 the value 0.2, and input 3
            // the material; the domain's output goes to the sender's input 6.
            domain.Set(1, "ST_PLATE");
            domain.Set(2, 0.2);
            material.Wire(0, domain, 3);
            domain.Wire(0, sender, 6);
            return domain;
        }

        [Fact]
        public void Domain_and_Member_Mesh_under_Mesh_Control_mesh_the_sent_items_in_AxisVM()
        {
            // SendTests.Sender gives a document that already holds a sender; Beam and Plate wire
            // their items into that sender.
            var (doc, sender) = SendTests.Sender();
            var beam = Beam(doc, sender);
            var plate = Plate(doc, sender);
            var domainMesh = doc.Add<GH_AxisMeshDomain>();
            plate.Wire(0, domainMesh, 0);
            // Input 1 takes the geometry type by name, input 2 the value 0.5 and input 10 the mesh
            // type; the asserts below read these back as meshType, elementSize and
            // contourDivision.
            domainMesh.Set(1, "mgtQuad");
            domainMesh.Set(2, 0.5);
            domainMesh.Set(10, "mtAdaptive");
            var memberMesh = doc.Add<GH_AxisMeshMember>();
            beam.Wire(0, memberMesh, 0);
            memberMesh.Set(1, "mmtNumberOfElement");
            memberMesh.Set(2, 4.0);
            var control = doc.Add<GH_AxisMeshControl>();
            // Both mesh settings go into input 0 of one control. Its input 1, set true, turns
            // startMeshing on for everything it puts out, and the control feeds the sender's input
            // 16.
            domainMesh.Wire(0, control, 0);
            memberMesh.Wire(0, control, 0);
            control.Set(1, true);
            control.Wire(0, sender, 16);

            var model = doc.Send(sender);

            // Value reads the single settings item put out, which is then cast to the domain's own
            // settings type.
            var domainSettings = (AxDomainMeshSettings)domainMesh.Value<Structs.AxMeshSettings>();
            Assert.Equal((EMeshGeometryType.mgtQuad, 0.5, EMeshType.mtAdaptive), (domainSettings.meshType.t, domainSettings.elementSize, domainSettings.contourDivision.t));
            var memberSettings = (AxMemberMeshSettings)memberMesh.Value<Structs.AxMeshSettings>();
            Assert.Equal((EMemberMeshType.mmtNumberOfElement, 4.0), (memberSettings.meshType.t, memberSettings.meshParam));
            Assert.All(control.Values<Structs.AxMeshSettings>(), s => Assert.True(s.startMeshing));
            // The sender meshed both: each settings item found its item in the model.
            var sent = sender.Out<AxisAppData>(1).Value.meshSettings_sent;
            // The member settings come first in meshSettings_sent, although the domain settings
            // were wired into the control first.
            Assert.Equal("member,domain", string.Join(",", sent.Select(s => s.Type)));
            // Each entry has one id: the beam's one line and the plate's one domain.
            Assert.All(sent, s => Assert.Single(s.IdList));
            // The domain with that id is selected in the model after the send.
            Assert.Equal(ELongBoolean.lbTrue, model.Domains.get_Selected(sent.Single(s => s.Type.ToString() == "domain").IdList.Single()));
        }

        /// <summary>
        /// After the sender meshes a domain, the domain's node lists hold the ends of its contour lines,
        /// ids and UIDs alike, and not its nodes from before once more.
        /// </summary>
        [Fact]
        public void Domain_Mesh_leaves_the_meshed_domain_the_nodes_of_its_contour_lines_and_no_more()
        {
            Host.RegisterAxisVM();
            // The same check runs for the current sender and both obsolete ones, each in a
            // document of its own.
            foreach (var sender in new GH_Component[] { new GrassHopperToAxisVMComponent(), new GrassHopperToAxisVMComponent_OBSOLETE_V8p2(), new GrassHopperToAxisVMComponent_OBSOLETE_V8p0() })
            {
                var doc = Host.NewDocument();
                doc.Add(sender);
                // Input 0 takes an AxisData directly, with no settings component in between, and
                // its first argument is true.
                sender.Set(0, new AxisData(true, null, null, false, false, false, false, null, false));
                var domainMesh = doc.Add<GH_AxisMeshDomain>();
                Plate(doc, sender).Wire(0, domainMesh, 0);
                domainMesh.Set(1, "mgtQuad");
                domainMesh.Set(2, 0.5);
                var control = doc.Add<GH_AxisMeshControl>();
                domainMesh.Wire(0, control, 0);
                control.Set(1, true);
                control.Wire(0, sender, 16);
                // The sender is expired so the next Solve runs it with the new wiring; Solve
                // returns once output 1 has an item.
                sender.ExpireSolution(false);
                doc.Solve(() => sender.Out(1).Count > 0);

                var model = sender.Out<AxisAppData>(1).Value.axApp.Models[1];
                var domain = sender.Out<AxisAppData>(1).Value.domains_sent.Single();
                // Each contour line gives its start node and then its end node, so the list holds
                // two ids per contour line in contour order. Both the ids and their UIDs must
                // equal the domain's lists in that same order.
                var ends = ((System.Array)model.Domains[1].ContourLines).Cast<int>().SelectMany(l => new[] { model.Lines[l].StartNode, model.Lines[l].EndNode }).ToList();
                // The message names the sender and its lists, so a failure shows which of the
                // three senders held which nodes.
                Assert.True(ends.SequenceEqual(domain.axisid_point) && ends.Select(n => model.Nodes.get_UID(n)).SequenceEqual(domain.axisUID_point),
                    sender.Name + " holds nodes " + string.Join(",", domain.axisid_point) + " with UIDs " + string.Join(",", domain.axisUID_point));
            }
        }

        [Fact]
        public void Mesh_settings_without_Start_meshing_are_not_sent_and_a_segment_count_below_two_makes_none()
        {
            var (doc, sender) = SendTests.Sender();
            var beam = Beam(doc, sender);
            var memberMesh = doc.Add<GH_AxisMeshMember>();
            beam.Wire(0, memberMesh, 0);
            memberMesh.Set(1, "mmtNumberOfElement");
            memberMesh.Set(2, 4.0);
            var control = doc.Add<GH_AxisMeshControl>();
            memberMesh.Wire(0, control, 0);
            // Input 1 of the control is left empty, so startMeshing stays false.
            control.Wire(0, sender, 16);

            doc.Send(sender);
            Assert.False(control.Value<Structs.AxMeshSettings>().startMeshing);
            // Without startMeshing, the sender sends no mesh settings at all.
            Assert.Empty(sender.Out<AxisAppData>(1).Value.meshSettings_sent);

            // A segment count of 1 is below two; the expiry makes the next Solve take the new
            // value.
            memberMesh.Set(2, 1.0);
            memberMesh.ExpireSolution(false);
            doc.Solve();
            // The member mesh then puts out nothing and gives a warning instead.
            Assert.Empty(memberMesh.Out(0));
            Assert.Contains("User-defined number of segments is less than two. Mesh cannot be created.", memberMesh.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
        }

        /// <summary>Two Mesh Controls on the same mesh settings each put out their own start flag and leave the settings as they came.</summary>
        [Fact]
        public void Two_Mesh_Controls_on_the_same_mesh_settings_each_keep_their_own_start_flag()
        {
            var doc = Host.NewDocument();
            var line = doc.Add<GH_AxLine>();
            line.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(6, 0, 0))));
            // A simple line with no material or section is enough for the member mesh here, and no
            // sender is involved.
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_SIMPLELINE");
            var memberMesh = doc.Add<GH_AxisMeshMember>();
            line.Wire(0, memberMesh, 0);
            memberMesh.Set(1, "mmtNumberOfElement");
            memberMesh.Set(2, 4.0);
            var on = doc.Add<GH_AxisMeshControl>();
            var off = doc.Add<GH_AxisMeshControl>();
            // Both controls take the same settings output, but only the one named on gets input 1.
            memberMesh.Wire(0, on, 0);
            memberMesh.Wire(0, off, 0);
            on.Set(1, true);
            doc.Solve();

            // The member mesh's output reads true, on reads true and off reads false, so each
            // control kept its own flag although both came from one settings output.
            Assert.Equal((true, true, false), (memberMesh.Value<Structs.AxMeshSettings>().startMeshing, on.Value<Structs.AxMeshSettings>().startMeshing, off.Value<Structs.AxMeshSettings>().startMeshing));
        }

        [Fact]
        public void Storey_is_created_in_AxisVM_at_its_height()
        {
            var (doc, sender) = SendTests.Sender();
            var storey = doc.Add<GH_AxStorey>();
            storey.Set(0, "First floor");
            // Input 0 names the storey and input 1 gives its height; the sender takes storeys on
            // input 17.
            storey.Set(1, 3.5);
            storey.Wire(0, sender, 17);

            var model = doc.Send(sender);

            Assert.Equal(("First floor", 3.5), (storey.Value<Structs.AxStorey>().name, storey.Value<Structs.AxStorey>().z));
            Assert.Equal(1, model.Storeys.Count);
            string name = null; int id = 0; double height = 0, z = 0;
            // GetItem fills name, id, height and z by reference for storey 1; only name and z are
            // compared.
            model.Storeys.GetItem(1, ref name, ref id, ref height, ref z);
            Assert.Equal(("First floor", 3.5), (name, z));
        }

        [Fact]
        public void Custom_Part_in_a_Custom_Part_Folder_is_created_in_AxisVM()
        {
            var (doc, sender) = SendTests.Sender();
            var points = doc.Add<GH_AxPoint>();
            // The two points go into both the sender's input 1 and the part's input 1.
            points.Set(0, new Point3d(0, 0, 0), new Point3d(1, 0, 0));
            points.Wire(0, sender, 1);
            var part = doc.Add<GH_CustomPart>();
            part.Set(0, "Supports");
            points.Wire(0, part, 1);
            var plate = Plate(doc, sender);
            // The plate goes into the same part input as the points.
            plate.Wire(0, part, 1);
            var folder = doc.Add<GH_CustomPartFolder>();
            folder.Set(0, "Level 1");
            // The part enters the folder's input 2, and input 0 names the folder.
            part.Wire(0, folder, 2);
            // The plate is solved before the folder is wired, so that only the send below makes the folder.
            doc.Solve(() => plate.Out(0).Count > 0);
            folder.Wire(0, sender, 18);

            var model = doc.Send(sender);

            var axPart = part.Value<Structs.AxisPart>();
            Assert.Equal("Supports", axPart.name);
            // The part has two entries, while AxisVM gets three part items below.
            Assert.Equal(2, axPart.axItems.Count);
            var axFolder = folder.Value<Structs.AxisPartFolder>();
            // The folder holds exactly that part.
            Assert.Equal(("Level 1", axPart), (axFolder.name, axFolder.parts.Single()));
            var root = model.CustomParts.RootFolder;
            Assert.Equal(1, root.SubFolderCount);
            Assert.Equal(("\tLevel 1", 1), (root.get_SubFolder(1).Name, root.get_SubFolder(1).PartCount));
            System.Array items = null;
            // GetPart fills items by reference with part 1 of the folder.
            root.get_SubFolder(1).GetPart(1, ref items);
            // The points go in as points, the plate as a domain.
            var domainId = plate.Value<Structs.AxisDomain>().axisid_domain.Single();
            // The two points are nodes 1 and 2 of the model; the plate is the domain whose id the
            // plate component recorded after the send.
            Assert.Equal(new[] { (EPartItemType.epitpoint, 1), (EPartItemType.epitpoint, 2), (EPartItemType.epitdomain, domainId) },
                items.Cast<RPartItem>().Select(i => (i.ItemType, i.Id)));
        }

        /// <summary>
        /// The senders of now, V8p2 and V8p0 make the custom part folders given beside an item that
        /// is no folder (a text, which comes in as null).
        /// </summary>
        [Fact]
        public void Senders_make_the_custom_part_folders_given_beside_an_item_that_is_no_folder()
        {
            Host.RegisterAxisVM();
            foreach (var sender in new GH_Component[] { new GrassHopperToAxisVMComponent(), new GrassHopperToAxisVMComponent_OBSOLETE_V8p2(), new GrassHopperToAxisVMComponent_OBSOLETE_V8p0() })
            {
                var doc = Host.NewDocument();
                doc.Add(sender);
                // This is the same direct AxisData on input 0 as in the domain mesh test.
                sender.Set(0, new AxisData(true, null, null, false, false, false, false, null, false));
                var folder = doc.Add<GH_CustomPartFolder>();
                folder.Set(0, "Level 1");
                folder.Wire(0, sender, 18);
                // A panel holding text is added as a second source of input 18, beside the folder.
                var text = doc.Add(new Grasshopper.Kernel.Special.GH_Panel());
                text.SetUserText("Level 2");
                sender.Params.Input[18].AddSource(text);
                sender.ExpireSolution(false);
                doc.Solve(() => sender.Out(1).Count > 0);

                var root = sender.KeptModel().CustomParts.RootFolder;
                // Exactly one subfolder must exist, the one named by the folder component; the
                // message carries the folder count and the errors on output 0.
                Assert.True(root.SubFolderCount == 1 && root.get_SubFolder(1).Name == "\tLevel 1", sender.Name + " made " + root.SubFolderCount + " folders | errors: " + string.Join("; ", sender.Out(0)));
            }
        }

        [Fact]
        public void Custom_Part_refuses_an_empty_name_and_items_of_other_types()
        {
            var doc = Host.NewDocument();
            var part = doc.Add<GH_CustomPart>();
            part.Set(0, "");
            // An empty name and the output of GH_XYZ as item: both errors are reported in the same
            // solution, and nothing is put out.
            var xyz = doc.Add<GH_XYZ>();
            xyz.Wire(0, part, 1);
            doc.Solve();
            Assert.Empty(part.Out(0));
            Assert.Contains("Null or empty name is not accepted.", part.RuntimeMessages(GH_RuntimeMessageLevel.Error));
            Assert.Contains("The AxItems may be AXISVM Point, Line, Mesh, Domain, Spring, Gap, Link, Rigid Element, Diaphragm. Remove other types of inputs from the list.", part.RuntimeMessages(GH_RuntimeMessageLevel.Error));
        }

        [Fact]
        public void Select_Items_selects_lines_by_their_ids_in_AxisVM()
        {
            var (doc, sender) = SendTests.Sender();
            var line = doc.Add<GH_AxLine>();
            line.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(2, 0, 0))));
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_SIMPLELINE");
            line.Wire(0, sender, 2);
            var select = doc.Add<GH_AxSelectItems>();
            // The selector takes the sender's output 1 on input 0, the item type by name on input
            // 1, and ids on input 2.
            sender.Wire(1, select, 0);
            select.Set(1, "sitLine");
            // A plain integer parameter with persistent data 1 serves as the id source.
            var id = doc.Add(new Grasshopper.Kernel.Parameters.Param_Integer());
            id.SetPersistentData(1);
            select.Params.Input[2].AddSource(id);
            // A truss given as item is found (as its lines, as the item type says).
            var material = doc.Add<GH_mat_Text>();
            material.Set(1, "S 235");
            var section = doc.Add<GH_sec_Text>();
            section.Set(2, "I 120");
            var truss = doc.Add<GH_AxLine>();
            truss.Set(0, new LineCurve(new Line(new Point3d(0, 1, 0), new Point3d(2, 1, 0))));
            material.Wire(0, truss, 1);
            section.Wire(0, truss, 2);
            doc.WireList(new GH_ENUM_LineType_ValueList(), truss, 3, "LT_TRUSS");
            // The truss is solved until it puts out an item, and only then is it wired on to the
            // sender and the second selector.
            doc.Solve(() => truss.Out(0).Count > 0);
            truss.Wire(0, sender, 2);
            var selectTruss = doc.Add<GH_AxSelectItems>();
            sender.Wire(1, selectTruss, 0);
            selectTruss.Set(1, "sitLine");
            // Here input 2 takes the truss item itself rather than an id.
            truss.Wire(0, selectTruss, 2);

            var model = doc.Send(sender);
            // Solves until both selectors put out a true boolean.
            doc.Solve(() => new[] { select, selectTruss }.All(s => s.Out(0).OfType<Grasshopper.Kernel.Types.GH_Boolean>().Any(b => b.Value)));

            Assert.True(model.Lines.get_Selected(1) == ELongBoolean.lbTrue, string.Join("; ", select.Problems()));
            // The truss's line id is the one recorded on its item after the send; Single demands
            // exactly one.
            int trussLine = truss.Value<Structs.AxisLine>().axisid_line.Single();
            Assert.True(model.Lines.get_Selected(trussLine) == ELongBoolean.lbTrue, "line " + trussLine + " not selected; " + string.Join("; ", selectTruss.Problems()));
        }

        [Fact]
        public void Deconstruct_Items_gives_back_the_inputs_an_item_was_made_of()
        {
            var doc = Host.NewDocument();
            var point = doc.Add<GH_AxPoint>();
            point.Set(0, new Point3d(1, 2, 3));
            // Input 1 takes the DOF by its enum name.
            point.Set(1, "DOF_PLATEXY");
            var deconstruct = doc.Add<GH_AxDeconstructItems>();
            point.Wire(0, deconstruct, 0);
            doc.Solve();

            // The first two outputs are named after the point component's inputs.
            Assert.Equal(new[] { "Points", "DOF" }, deconstruct.Params.Output.Take(2).Select(o => o.Name));
            Assert.Equal(new Point3d(1, 2, 3), ((Grasshopper.Kernel.Types.GH_Point)deconstruct.Out(0).Single()).Value);
            Assert.Equal(EDegreeOfFreedom.DOF_PLATEXY, ((ENUM_DegreeOfFreedom)deconstruct.Out(1).Single()).Value.t);
            // Solved again, the point keeps the DOF set on its input.
            point.ExpireSolution(false);
            doc.Solve();
            // Deconstructing did not change the DOF held on the point's item.
            Assert.Equal(EDegreeOfFreedom.DOF_PLATEXY, point.Value<Structs.AxisPoint>().dof.t);

            // A rib of the line component gives back that component's inputs; with a beam of the
            // extended line beside a truss of the line component, both give back the extended ones.
            var material = doc.Add<GH_mat_Text>();
            material.Set(1, "S 235");
            var section = doc.Add<GH_sec_Text>();
            section.Set(2, "I 120");
            // Material always goes to input 1. GH_AxLine takes the section on input 2 and the type
            // on input 3, while GH_LineExtended takes them on inputs 4 and 6.
            GH_Component Line(GH_Component line, string type)
            {
                doc.Add(line).Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(6, 0, 0))));
                material.Wire(0, line, 1);
                section.Wire(0, line, line is GH_AxLine ? 2 : 4);
                doc.WireList(new GH_ENUM_LineType_ValueList(), line, line is GH_AxLine ? 3 : 6, type);
                return line;
            }
            var rib = Line(new GH_AxLine(), "LT_RIB");
            var truss = Line(new GH_AxLine(), "LT_TRUSS");
            var beam = Line(new GH_LineExtended(), "LT_BEAM");
            var ribParts = doc.Add<GH_AxDeconstructItems>();
            rib.Wire(0, ribParts, 0);
            var mixedParts = doc.Add<GH_AxDeconstructItems>();
            truss.Wire(0, mixedParts, 0);
            // One deconstruct component takes items from both line components on its input 0.
            beam.Wire(0, mixedParts, 0);
            // The catalog lookups of material and section come back first.
            doc.Solve(() => new[] { rib, truss, beam }.All(l => l.Out(0).Count > 0));
            foreach (var parts in new[] { ribParts, mixedParts })
            {
                // The Match outputs item comes from the component's own context menu. Single fails
                // unless exactly one item has that text, and PerformClick runs its handler as a
                // click would.
                var menu = new System.Windows.Forms.ToolStripDropDown();
                parts.AppendAdditionalMenuItems(menu);
                menu.Items.OfType<System.Windows.Forms.ToolStripItem>().Single(i => i.Text == "Match outputs").PerformClick();
            }
            // Solved again so the outputs set up by the menu get their data.
            doc.Solve();
            // A fresh GH_AxLine supplies the expected output names and their order.
            Assert.True(new GH_AxLine().Params.Input.Select(i => i.Name).SequenceEqual(ribParts.Params.Output.Select(o => o.Name)), string.Join(", ", ribParts.Params.Output.Select(o => o.Name)) + " " + string.Join("; ", ribParts.Problems()));
            // Output 3 matches the line type input of GH_AxLine and gives back LT_RIB.
            Assert.Equal(ELineType.LT_RIB, ((ENUM_LineType)ribParts.Out(3).Single()).Value.t);
            // With items from both components, the extended component's input names are the ones
            // used.
            Assert.True(new GH_LineExtended().Params.Input.Select(i => i.Name).SequenceEqual(mixedParts.Params.Output.Select(o => o.Name)), string.Join(", ", mixedParts.Params.Output.Select(o => o.Name)));
        }

        /// <summary>A concentrated load on the line in a load case of this name.</summary>
        static GH_LC LoadCase(GH_Document doc, string name, GH_AxLine line = null)
        {
            // Without a given line, a 4 m simple line is made here; it is wired only to the load,
            // not to any sender.
            if (line == null)
            {
                line = doc.Add<GH_AxLine>();
                line.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(4, 0, 0))));
                doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_SIMPLELINE");
            }
            var force = doc.Add<GH_XYZ>();
            // Input 2 of GH_XYZ gets -10, as in the start program.
            force.Set(2, -10.0);
            var load = doc.Add<GH_CLL>();
            line.Wire(0, load, 0);
            // The load takes the line on input 0, the system on input 2, 0.5 on input 3 and the
            // force on input 4.
            doc.WireList(new GH_ENUM_System_ValueList(), load, 2, "S_GLOBAL");
            load.Set(3, 0.5);
            force.Wire(0, load, 4);
            var loadCase = doc.Add<GH_LC>();
            loadCase.Set(0, name);
            // The load case type list keeps its first selection; the name sits on input 0 and the
            // loads on input 6.
            doc.WireList(new GH_ENUM_LoadCaseType_ValueList(), loadCase, 1);
            load.Wire(0, loadCase, 6);
            return loadCase;
        }

        /// <summary>A beam loaded in the load case Dead, wired to the sender of a new document.</summary>
        static (GH_Document doc, GrassHopperToAxisVMComponent sender, GH_LC loadCase) LoadedBeam()
        {
            var (doc, sender) = SendTests.Sender();
            // The load sits on the beam that Beam wired to the sender, and the load case goes to
            // the sender's input 7.
            var loadCase = LoadCase(doc, "Dead", Beam(doc, sender));
            loadCase.Wire(0, sender, 7);
            return (doc, sender, loadCase);
        }

        /// <summary>Wires a file path into an Analysis Control, as a panel would.</summary>
        static void FilePath(GH_Document doc, GH_AxFEA_Control control)
        {
            var path = doc.Add(new Grasshopper.Kernel.Parameters.Param_String());
            // A new GUID, formatted N, gives every call its own file in the temp folder.
            path.SetPersistentData(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "analysis-tests-" + System.Guid.NewGuid().ToString("N") + ".axs"));
            control.Params.Input[1].AddSource(path);
        }

        /// <summary>Wires an Analysis Control to the sender and the settings, starts it and waits until it is done.</summary>
        static GH_AxFEA_Control Analyse(GH_Document doc, GrassHopperToAxisVMComponent sender, IGH_Component first, IGH_Component second)
        {
            var control = doc.Add<GH_AxFEA_Control>();
            // Input 0 takes the sender's output 1, input 1 the path and input 2 the start flag.
            // The two settings enter inputs 3 and 4, and a null second leaves input 4 unwired.
            sender.Wire(1, control, 0);
            FilePath(doc, control);
            control.Set(2, true);
            first.Wire(0, control, 3);
            second?.Wire(0, control, 4);
            // Solves until output 2 contains true, with 120 as Solve's second argument; if that
            // never comes, the assert after it fails with the problems of the control and the
            // sender.
            doc.Solve(() => control.Values<bool>(2).Contains(true), 120);
            Assert.True(control.Values<bool>(2).Contains(true), "Analysis Control not done: " + string.Join("; ", control.Problems()) + string.Join("; ", sender.Problems()));
            // Output 1 holds the analysis errors and must be empty.
            Assert.True(control.Out(1).Count == 0, "Analysis errors: " + string.Join("; ", control.Out(1)));
            return control;
        }

        /// <summary>What the AxisVM stand-in keeps of a model: its calculation and the parameters of the analyses it ran.</summary>
        static System.Collections.Generic.Dictionary<string, object> Kept(AxisVMModel model) => ((AxisVM.Standin.StandinObject)model).StdValues;

        [Fact]
        public void Analysis_Control_runs_linear_static_and_buckling_in_AxisVM_and_puts_out_their_result_cases()
        {
            var (doc, sender, loadCase) = LoadedBeam();
            // Adds a second load case, Live, on the same beam; Single requires the document to
            // hold just one GH_AxLine.
            LoadCase(doc, "Live", doc.Objects.OfType<GH_AxLine>().Single()).Wire(0, sender, 7);
            var combination = doc.Add<GH_LCO>();
            // The combination is named ULS on input 0, keeps the type list's first selection, and
            // takes Dead on input 2 with factor 1.35 on input 3; it reaches the sender's input 9.
            combination.Set(0, "ULS");
            doc.WireList(new GH_ENUM_CombinationType_ValueList(), combination, 1);
            loadCase.Wire(0, combination, 2);
            combination.Set(3, 1.35);
            combination.Wire(0, sender, 9);
            var linear = doc.Add<GH_AxLinST_Settings>();
            var criteria = doc.Add<GH_AxConvergenceCriteria_VB>();
            // Input 0 of the criteria gives 30, which is read back as Iterations.
            criteria.Set(0, 30);
            var buckling = doc.Add<GH_AxBuckling_Settings>();
            loadCase.Wire(0, buckling, 0);
            // Buckling runs on Dead with 4 on input 2, which is read back as ModeShapes.
            buckling.Set(2, 4);
            criteria.Wire(0, buckling, 4);

            var control = Analyse(doc, sender, linear, buckling);

            var model = sender.Out<AxisAppData>(1).Value.axApp.Models[1];
            Assert.True(Kept(model).ContainsKey("Calculated"));
            var run = (RBuckling_V162)Kept(model)["Buckling_V162"];
            // None of the inputs above sets 1e-10, and LoadCase reads 1 for Dead.
            Assert.Equal((4, 30, 1e-10, 1), (run.ModeShapes, run.Iterations, run.EigenValueConvergence, run.LoadCase));
            // The linear static settings on input 3 give the result cases of output 3.
            Assert.Equal(GHAxAnalysisType.linearStatic, control.Values<Structs.AxResultCase>(3).First().axAnalysisSettings.Type);
            // Each result case is named after its own load case or combination.
            Assert.Equal(new[] { "Dead", "Live", "ULS" }, control.Values<Structs.AxResultCase>(3).Select(rc => rc.loadCaseName + rc.loadCombName));
            var bucklingCase = control.Values<Structs.AxResultCase>(4).First();
            Assert.Equal(("Dead", GHAxAnalysisType.buckling), (bucklingCase.loadCaseName, bucklingCase.axAnalysisSettings.Type));
        }

        /// <summary>First-order vibration settings on the masses only (mX, mY, mZ, all of them), default criteria.</summary>
        static GH_AxVibration_Settings Vibration(GH_Document doc, int modeShapes)
        {
            var vibration = doc.Add<GH_AxVibration_Settings>();
            // Inputs 2 and 4 are false, meaning first order with masses not from loads; the
            // second-order test sets these same inputs true.
            vibration.Set(2, false); vibration.Set(3, modeShapes); vibration.Set(4, false);
            doc.Add<GH_AxConvergenceCriteria_VB>().Wire(0, vibration, 9);
            for (int i = 10; i <= 14; i++) vibration.Set(i, i >= 12);   // no stiffer supports, no diaphragms; mX, mY, mZ
            vibration.Set(16, "GMTIA_All");
            return vibration;
        }

        [Fact]
        public void Analysis_Control_runs_vibration_and_nonlinear_static_analyses_with_their_criteria_and_iteration_control()
        {
            var (doc, sender, loadCase) = LoadedBeam();
            var vibration = Vibration(doc, 6);
            var criteria = doc.Add<GH_AxConvergenceCriteria_NLST>();
            // Criteria inputs 0, 3 and 4 give 50, true and 0.01, which are read back as
            // Iterations, EnableForceConvergence and ForceConvergenceValue.
            criteria.Set(0, 50); criteria.Set(3, true); criteria.Set(4, 0.01);
            var iteration = doc.Add<GH_AxIterationControl>();
            // Iteration control inputs 1 and 2 come back as DisplacemetIncConstraint and
            // DIC_Displacement.
            iteration.Set(1, true); iteration.Set(2, 0.002);
            var nonlinear = doc.Add<GH_AxNonlinST_Settings>();
            loadCase.Wire(0, nonlinear, 0);
            // Force control with node 1 on input 3 and 10 increments on input 6.
            nonlinear.Set(2, "eSCForce"); nonlinear.Set(3, 1); nonlinear.Set(6, 10);
            criteria.Wire(0, nonlinear, 8);
            nonlinear.Set(9, false);
            iteration.Wire(0, nonlinear, 10);
            nonlinear.Set(16, true);
            var displacement = doc.Add<GH_AxNonlinST_Settings>();
            loadCase.Wire(0, displacement, 0);
            // The displacement settings add 0.01 on input 5; they are not wired to the control,
            // and only their own output is checked.
            displacement.Set(2, "SCFixedNodeDisplacement"); displacement.Set(3, 1); displacement.Set(5, 0.01); displacement.Set(6, 10);
            criteria.Wire(0, displacement, 8); displacement.Set(9, false); iteration.Wire(0, displacement, 10); displacement.Set(16, true);

            var control = Analyse(doc, sender, vibration, nonlinear);

            var model = sender.Out<AxisAppData>(1).Value.axApp.Models[1];
            var vib = (RVibration_V162)Kept(model)["Vibration_V162"];
            // None of the inputs here sets the 20 iterations.
            Assert.Equal((6, 20, EMassControl.EMassControl_Masses), (vib.ModeShapes, vib.Iterations, vib.MassControl));
            // Started again with another mode shape count, the vibration on the masses only is run again and puts out its result cases.
            vibration.Set(3, 8); vibration.ExpireSolution(false);
            // The start flag goes false and the document is solved until output 2 no longer holds
            // true; then the flag goes true again, so the control runs a second time.
            control.Set(2, false); control.ExpireSolution(false);
            doc.Solve(() => !control.Values<bool>(2).Contains(true));
            control.Set(2, true); control.ExpireSolution(false);
            doc.Solve(() => control.Values<bool>(2).Contains(true), 120);
            Assert.Equal(8, ((RVibration_V162)Kept(model)["Vibration_V162"]).ModeShapes);
            Assert.NotEmpty(control.Values<Structs.AxResultCase>(3));
            // The nonlinear record is read after the second run.
            var nl = (RNonLinearAnalysis_V162)Kept(model)["NonLinearAnalysis_V162"];
            Assert.Equal((ESolutionControl.eSCForce, 10, ELongBoolean.lbTrue), (nl.SolutionControl, nl.Increments, nl.GeometricNonLinearity));
            Assert.Equal((50, ELongBoolean.lbTrue, 0.01), (nl.Iterations, nl.EnableForceConvergence, nl.ForceConvergenceValue));
            Assert.Equal((ELongBoolean.lbTrue, 0.002), (nl.DisplacemetIncConstraint, nl.DIC_Displacement));
            // Force control tracks its node, displacement control drives its node.
            Assert.Contains("Tracked node: 1", nonlinear.Value<AxNonlinSTSettings>().ToString());
            Assert.DoesNotContain("Currently only force and displacement control are valid inputs for Solution Control.", displacement.RuntimeMessages(GH_RuntimeMessageLevel.Error));
            Assert.Contains("Control node: 1", displacement.Value<AxNonlinSTSettings>().ToString());
            // Displacement control without a node to drive puts out no settings.
            displacement.Set(3); displacement.ExpireSolution(false);
            doc.Solve();
            Assert.Empty(displacement.Out(0));
        }

        [Fact]
        public void Analysis_Control_finds_the_result_cases_of_a_second_order_vibration_with_masses_from_loads()
        {
            var (doc, sender, loadCase) = LoadedBeam();
            var vibration = Vibration(doc, 3);
            loadCase.Wire(0, vibration, 0);
            vibration.Set(2, true); vibration.Set(4, true); vibration.Set(7, true);   // second order, masses from loads, element masses

            var control = Analyse(doc, sender, doc.Add<GH_AxLinST_Settings>(), vibration);

            var vibrationCase = control.Values<Structs.AxResultCase>(4).Single();
            // There is one vibration result case, on Dead, and its levelShapeOrTimeCount reads 1.
            Assert.Equal(("Dead", GHAxAnalysisType.vibration, 1), (vibrationCase.loadCaseName, vibrationCase.axAnalysisSettings.Type, vibrationCase.levelShapeOrTimeCount));

            // Result Display Settings show the second-order vibration case as a vibration, and the linear static case,
            // internalised into its input (which holds a copy), as a static.
            foreach (int output in new[] { 4, 3 })
            {
                var display = doc.Add<GH_AxResultsDisplaySettings>();
                sender.Wire(1, display, 0);
                // Output 4 is wired in, while the single case of output 3 is set directly as the
                // input's own data.
                if (output == 4) control.Wire(4, display, 1); else display.Set(1, control.Out(3).Single());
                doc.WireList(new GH_ENUM_View_ValueList(), display, 2);
                doc.WireList(new GH_ENUM_Display_ValueList(), display, 3);
                // The view and display lists keep their first selection and input 14 is true;
                // Solve waits for true on output 1.
                display.Set(14, true);
                doc.Solve(() => display.Values<bool>(1).Contains(true));
            }
            var window = (AxisVM.Standin.StandinObject)sender.Out<AxisAppData>(1).Value.axApp.Models[1].Windows[1];
            // The window's records are keyed by prefix, and at least one vibration display record
            // must exist.
            Assert.Contains(window.StdValues.Keys, k => k.StartsWith("#VibrationDisplayParameters_V153"));
            // Each static record is an object array whose first element holds the parameters, and
            // exactly one static record is expected.
            var statics = window.StdValues.Where(v => v.Key.StartsWith("#StaticDisplayParameters_V181")).Select(v => ((RExtendedDisplayParameters_V181)((object[])v.Value)[0]).DisplayAnalysisType);
            Assert.Equal(EDisplayAnalysisType.datStatic, statics.Single());
        }

        [Fact]
        public void Analysis_Control_asks_for_a_file_path_and_refuses_seismic_settings_without_the_process()
        {
            var (doc2, sender, loadCase) = LoadedBeam();
            var control = doc2.Add<GH_AxFEA_Control>();
            sender.Wire(1, control, 0);
            Seismic(doc2, loadCase).Wire(0, control, 3);
            // With no path wired yet, the send reports the missing path.
            doc2.Send(sender);
            Assert.Contains("File path must be defined to be able to save the model before and after FEA.", control.RuntimeMessages(GH_RuntimeMessageLevel.Error));

            // With a path wired and the control expired, the next solve gives the seismic error
            // for settings sent straight to input 3.
            FilePath(doc2, control);
            control.ExpireSolution(false);
            doc2.Solve();
            Assert.Contains("Seismic Analysis Settings need to be connected to the AXISVM Seismic Analysis Process component, not directly to the Analysis Control component.", control.RuntimeMessages(GH_RuntimeMessageLevel.Error));
        }

        /// <summary>Seismic Load Settings for a load case, with a parametric spectrum.</summary>
        static GH_AxSeismic_Settings Seismic(GH_Document doc, GH_LC loadCase)
        {
            var spectrum = doc.Add<GH_AxSeismic_Spectrum_Parametric>();
            // The process test reads these back: input 1 as subsoil class, 2 as agr, 4 as qX, 6 as
            // s and 8 as tC.
            spectrum.Set(1, "SSC_B"); spectrum.Set(2, 2.5); spectrum.Set(4, 1.5); spectrum.Set(6, 1.2); spectrum.Set(8, 0.5);
            var seismic = doc.Add<GH_AxSeismic_Settings>();
            // The prefix goes on input 0, the load case on 1, the horizontal spectrum on 3, 1.5 on
            // 6 (read back as qd), the modal combination on 10 and the type on 12.
            seismic.Set(0, "EQ");
            loadCase.Wire(0, seismic, 1);
            spectrum.Wire(0, seismic, 3);
            seismic.Set(6, 1.5);
            seismic.Set(10, "mctCQC");
            seismic.Set(12, "sctQuadratic");
            return seismic;
        }

        /// <summary>One spectrum wired into the horizontal and the vertical input: only the vertical spectrum of the settings is flagged, and the spectrum itself is left as it came (current and V6p2 Seismic Load Settings).</summary>
        [Fact]
        public void Seismic_Settings_flag_only_their_own_copy_of_a_spectrum_wired_in_as_horizontal_and_vertical()
        {
            var doc = Host.NewDocument();
            var loadCase = LoadCase(doc, "Dead");
            var spectrum = doc.Add<GH_AxSeismic_Spectrum_Parametric>();
            spectrum.Set(1, "SSC_B"); spectrum.Set(2, 2.5); spectrum.Set(4, 1.5); spectrum.Set(6, 1.2); spectrum.Set(8, 0.5);
            var seismic = doc.Add<GH_AxSeismic_Settings>();
            var old = doc.Add<GH_AxSeismic_Settings_OBSOLETE_V6p2>();
            foreach (var c in new IGH_Component[] { seismic, old })
            {
                c.Set(0, "EQ");
                loadCase.Wire(0, c, 1);
                spectrum.Wire(0, c, 3);
                // Input 4 set true enables the vertical spectrum on input 5, which here is the
                // same spectrum as on input 3.
                c.Set(4, true);
                spectrum.Wire(0, c, 5);
                c.Set(6, 1.5); c.Set(10, "mctCQC"); c.Set(12, "sctQuadratic");
            }
            doc.Solve();

            var now = (AxSeismicSettings)seismic.Value<Structs.AxAnalysisSettings>();
            var then = (AxSeismicSettings_OBSOLETE_V6p2)old.Value<Structs.AxAnalysisSettings_OBSOLETE_V6p2>();
            // Each settings object flags only its vertical copy, and the spectrum component's own
            // output stays unflagged.
            Assert.Equal((false, true), (now.horizontalSpectrum.isVerticalSpectrum, now.verticalSpectrum.isVerticalSpectrum));
            Assert.Equal((false, true), (then.horizontalSpectrum.isVerticalSpectrum, then.verticalSpectrum.isVerticalSpectrum));
            Assert.False(spectrum.Value<Structs.AxSeismicSpectrum>().isVerticalSpectrum);
        }

        [Fact]
        public void Seismic_Analysis_Process_joins_vibration_storeys_seismic_loads_and_linear_static_settings_and_runs_in_AxisVM()
        {
            var (doc, sender, loadCase) = LoadedBeam();
            var seismic = Seismic(doc, loadCase);
            var custom = doc.Add<GH_AxSeismic_Spectrum_Custom>();
            // Input 0 gives the X values and input 1 the Y values, which are read back as pointsX
            // and pointsY.
            custom.Set(0, 0.0, 0.5, 2.0); custom.Set(1, 1.0, 2.5, 0.8);
            seismic.Set(4, true);
            custom.Wire(0, seismic, 5);
            var vibration = Vibration(doc, 12);
            loadCase.Wire(0, vibration, 0); vibration.Set(4, true);   // masses from the loads of the seismic load case
            var storey = doc.Add<GH_AxSeismicStorey>();
            storey.Set(0, "Roof"); storey.Set(1, 6.0);
            var process = doc.Add<GH_AxAssySeismic>();
            // The process inputs are 0 vibration, 1 storeys, 2 seismic loads and 3 linear static.
            vibration.Wire(0, process, 0);
            storey.Wire(0, process, 1);
            seismic.Wire(0, process, 2);
            doc.Add<GH_AxLinST_Settings>().Wire(0, process, 3);
            doc.Solve();

            // One settings item must come out; the message collects the problems of both the
            // process and the seismic settings.
            Assert.True(process.Out(0).Count == 1, string.Join("; ", process.Problems().Concat(seismic.Problems())));
            var assy = (AxSeismicAssy)process.Value<Structs.AxAnalysisSettings>();
            Assert.Equal(12, assy.vibrationSettings.modeShapes);
            Assert.Equal(("Roof", 6.0), (assy.seismicStoreys.Single().name, assy.seismicStoreys.Single().z));
            var load = assy.seismicSettings.Single();
            Assert.Equal(("EQ", "Dead", 1.5, EModalCombType.mctCQC), (load.prefix, load.loadCase.lcName, load.qd, load.modalCombType.t));
            Assert.Equal((ESubsoilClass.SSC_B, 2.5, 1.5, 1.2, 0.5), (load.horizontalSpectrum.subsoilClass.t, load.horizontalSpectrum.agr, load.horizontalSpectrum.qX, load.horizontalSpectrum.s, load.horizontalSpectrum.tC));
            Assert.True(load.enableVerticalSpectrum && load.verticalSpectrum.isVerticalSpectrum);
            Assert.Equal(new[] { 0.0, 0.5, 2.0 }, load.verticalSpectrum.pointsX);
            Assert.Equal(new[] { 1.0, 2.5, 0.8 }, load.verticalSpectrum.pointsY);
            Assert.Equal(GHAxAnalysisType.linearStatic, assy.linST_Settings.Type);

            // Run by the Analysis Control, the process gives its result cases without errors.
            var control = Analyse(doc, sender, process, null);
            // Distinct keeps the order of first appearance: vibration cases, then linear static.
            Assert.Equal(new[] { EAnalysisType.EAT_Vibration, EAnalysisType.EAT_LinearStatic }, control.Values<Structs.AxResultCase>(3).Select(rc => rc.GetAnalysisType().t).Distinct().ToArray());
        }

        [Fact]
        public void Analysis_settings_without_load_cases_or_with_the_wrong_criteria_give_no_settings()
        {
            var doc = Host.NewDocument();
            var buckling = doc.Add<GH_AxBuckling_Settings>();
            // Buckling gets criteria but no load case on input 0.
            doc.Add<GH_AxConvergenceCriteria_VB>().Wire(0, buckling, 4);
            var loadCase = LoadCase(doc, "Dead");
            var nonlinear = doc.Add<GH_AxNonlinST_Settings>();
            loadCase.Wire(0, nonlinear, 0);
            nonlinear.Set(2, "eSCForce"); nonlinear.Set(6, 10); nonlinear.Set(9, false); nonlinear.Set(16, true);
            // The nonlinear settings get the GH_AxConvergenceCriteria_VB criteria on input 8, the
            // kind that buckling and vibration take above, instead of the NLST ones.
            doc.Add<GH_AxConvergenceCriteria_VB>().Wire(0, nonlinear, 8);
            doc.Add<GH_AxIterationControl>().Wire(0, nonlinear, 10);
            var process = doc.Add<GH_AxAssySeismic>();
            // The process gets linear static settings on its vibration input 0, the only wrong
            // input it has.
            doc.Add<GH_AxLinST_Settings>().Wire(0, process, 0);
            Seismic(doc, loadCase).Wire(0, process, 2);
            doc.Add<GH_AxLinST_Settings>().Wire(0, process, 3);
            doc.Solve();

            Assert.Empty(buckling.Out(0));
            Assert.Contains("Define loadcases or load combinations to be analysed.", buckling.RuntimeMessages(GH_RuntimeMessageLevel.Error));
            Assert.Empty(nonlinear.Out(0));
            Assert.Contains("Invalid convergence criteria; criteria belong to another analysis type.", nonlinear.RuntimeMessages(GH_RuntimeMessageLevel.Error));
            Assert.Empty(process.Out(0));
            // The process reports this as a warning, not an error.
            Assert.Contains("Input is not vibration setting.", process.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
        }
    }
}
