// The "2. Loads" components: each load component wired as a user would, the load item it puts out
// checked, and a load case of them sent through GrasshopperToAXISVM.
using System;
using System.Linq;
using AxisVM;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Rhino.Geometry;
using Xunit;

namespace GrassHopperToAxisVM.Tests
{
    /// <summary>
    /// Checks the load components by building Grasshopper documents in code: each test adds
    /// components, feeds their numbered inputs with set values, value lists and upstream
    /// components, solves the document, and then compares the struct a component puts out or the
    /// problem messages it raises. Helpers above the tests make the recurring inputs, such as a
    /// catalogued beam, a two-quad plate mesh, a 6 by 4 load panel and enum picks. Documents
    /// holding structural lines must be solved through SolveLines, so that the material and section
    /// lookups have answered before anything is read. The last group wires loads into load cases
    /// and a sender, sends, and reads back the calls recorded on the resulting model through
    /// Host.Held.
    /// </summary>
    public class LoadsTests
    {
        /// <summary>Wires a value list into an input with the item of this enum value selected.</summary>
        static void Pick(GH_Document doc, GH_ValueList list, IGH_Component to, int input, Enum value)
        {
            // The value list's items carry the enum's integer as their expression text, so the
            // enum is turned into its number and then into a string. An enum member whose integer
            // is 3 is matched against the item whose Expression is "3".
            string expression = Convert.ToInt32(value).ToString();
            // FindIndex gives -1 when no item matches. The assertion turns that into a failure
            // that names the list and the missing value, instead of letting SelectItem fail on a
            // bad index.
            var index = list.ListItems.FindIndex(i => i.Expression == expression);
            Assert.True(index >= 0, $"{list.Name} offers no {value}");
            // The list is put on the canvas before an item is selected and before it becomes a
            // source. Each Pick call gets a fresh list from its caller, so no two inputs share a
            // list.
            doc.AddObject(list, false);
            // Selecting by index leaves exactly this one item chosen, and that item is what the
            // target input reads when the document solves.
            list.SelectItem(index);
            // AddSource wires the list into the target input by its position. A wrong input index
            // therefore feeds the value to a different parameter rather than raising an error.
            to.Params.Input[input].AddSource(list);
        }

        /// <summary>
        /// Joins the component's problem messages with "; " into one string. Tests pass it as the
        /// failure text of asserts that expect no problems, so a failing run shows what the
        /// component complained about.
        /// </summary>
        static string Problems(IGH_ActiveObject c) => string.Join("; ", c.Problems());

        /// <summary>
        /// A structural line of this type, with S 235 and I 120 from the catalog (the line component
        /// requires both for beams, ribs and trusses). Solve such a document with <see cref="SolveLines"/>.
        /// </summary>
        static GH_AxLine Beam(GH_Document doc, Point3d from, Point3d to, ELineType type = ELineType.LT_BEAM)
        {
            // The line component takes a curve on input 0, so the two points are wrapped into a
            // LineCurve; the line type goes to input 3.
            var line = doc.Add<GH_AxLine>();
            line.Set(0, new LineCurve(new Line(from, to)));
            Pick(doc, new GH_ENUM_LineType_ValueList(), line, 3, type);
            // The AxisVM registration is done before the catalog-backed material and section
            // components are looked up or added.
            Host.RegisterAxisVM();
            // The material and section components are shared. The first Beam call in a document
            // adds them, and later calls reuse the first one found, so every line of a document is
            // fed from the same material and section outputs.
            var material = doc.Objects.OfType<GH_mat_Text>().FirstOrDefault();
            // Input 1 of the material component and input 2 of the section component take the
            // catalog names. On reuse the names are not set again, so the first call's values hold
            // for all lines.
            if (material == null) { material = doc.Add<GH_mat_Text>(); material.Set(1, "S 235"); }
            var section = doc.Objects.OfType<GH_sec_Text>().FirstOrDefault();
            if (section == null) { section = doc.Add<GH_sec_Text>(); section.Set(2, "I 120"); }
            // Output 0 of the material goes to line input 1 and output 0 of the section goes to
            // line input 2. A reused material or section component gains one more target on each
            // call.
            material.Wire(0, line, 1);
            section.Wire(0, line, 2);
            return line;
        }

        /// <summary>Solves until the catalog lookups of the lines' material and section came back.</summary>
        static void SolveLines(GH_Document doc)
        {
            // The lines are listed once, before solving, so the wait condition checks only the
            // lines already present.
            var lines = doc.Objects.OfType<GH_AxLine>().ToList();
            // Solve keeps going until every listed line has at least one item on output 0, which
            // happens once the catalog lookups have come back. With no lines in the document, All
            // is true at once and one pass is enough.
            doc.Solve(() => lines.All(l => l.Out(0).Count > 0));
        }

        /// <summary>A number parameter on the canvas holding this value, wired into an input (which then counts a source).</summary>
        static void WireNumber(GH_Document doc, double value, IGH_Component to, int input)
        {
            // A standalone number parameter holds the value as persistent data. Wiring it in,
            // instead of setting the input itself, is what makes the input count a source; the
            // wind substructure test relies on this.
            var number = new Grasshopper.Kernel.Parameters.Param_Number();
            number.SetPersistentData(value);
            doc.AddObject(number, false);
            to.Params.Input[input].AddSource(number);
        }

        /// <summary>
        /// Inputs 0 to 2 of the component take X, Y and Z. Tests wire its output 0 into force,
        /// mass, displacement and intensity inputs.
        /// </summary>
        static GH_XYZ Xyz(GH_Document doc, double x, double y, double z)
        {
            var xyz = doc.Add<GH_XYZ>();
            xyz.Set(0, x); xyz.Set(1, y); xyz.Set(2, z);
            return xyz;
        }

        /// <summary>A 4 m x 2 m plate in the XY plane as an AXISVM mesh of two quads.</summary>
        static GH_AxMesh Plate(GH_Document doc)
        {
            var mesh = new Mesh();
            // Six vertices on a 2 m grid: indices 0 to 2 lie along y = 0 at x = 0, 2 and 4, and
            // indices 3 to 5 lie along y = 2.
            foreach (var (x, y) in new[] { (0, 0), (2, 0), (4, 0), (0, 2), (2, 2), (4, 2) }) mesh.Vertices.Add(x, y, 0.0);
            // Face 0-1-4-3 is the left square from x = 0 to 2, and face 1-2-5-4 is the right
            // square from x = 2 to 4. Both run counterclockwise seen from +Z, and the middle edge
            // 1-4 is shared.
            mesh.Faces.AddFace(0, 1, 4, 3);
            mesh.Faces.AddFace(1, 2, 5, 4);
            var axMesh = doc.Add<GH_AxMesh>();
            axMesh.Set(0, mesh);
            // Input 1 of the mesh component selects the surface type, here a plate.
            Pick(doc, new GH_ENUM_SurfaceType_ValueList(), axMesh, 1, ESurfaceType.ST_PLATE);
            return axMesh;
        }

        /// <summary>
        /// The last point repeats the first, so the polyline is closed with four sides and a
        /// perimeter of 2x + 2y. For 6 by 4 that is 20, which the load panel test checks.
        /// </summary>
        static PolylineCurve Rectangle(double x, double y) =>
            new PolylineCurve(new[] { new Point3d(0, 0, 0), new Point3d(x, 0, 0), new Point3d(x, y, 0), new Point3d(0, y, 0), new Point3d(0, 0, 0) });

        /// <summary>A 6 m x 4 m load panel in the XY plane, drawn by its contour.</summary>
        static GH_LP Panel(GH_Document doc, ELoadPanelEdgeType edgeType = ELoadPanelEdgeType.lpUndefined)
        {
            var panel = doc.Add<GH_LP>();
            // Input 3 takes the contour and input 7 takes the edge type, which is lpUndefined
            // unless a caller picks another.
            panel.Set(3, Rectangle(6, 4));
            Pick(doc, new GH_ENUM_LoadPanelEdgeType_ValueList(), panel, 7, edgeType);
            return panel;
        }

        // ---- Loads on lines ----

        [Fact]
        public void Distributed_line_load_holds_its_segment_and_intensities()
        {
            var doc = Host.NewDocument();
            // The 5 m beam needs SolveLines, not a plain Solve, because it waits on its catalog
            // lookups.
            var line = Beam(doc, new Point3d(0, 0, 0), new Point3d(5, 0, 0));
            var load = doc.Add<GH_DLL_Extended>();
            line.Wire(0, load, 0);
            // The load takes the beam on input 0, the coordinate system on input 2 and the
            // distribution type on input 3.
            Pick(doc, new GH_ENUM_System_ValueList(), load, 2, ESystem.S_GLOBAL);
            Pick(doc, new GH_ENUM_BeamRibDistrType_ValueList(), load, 3, EBeamRibDistributionType.LENGTH);
            // Inputs 4 and 5 are the start and end positions 0.2 and 0.8. No input sets ByRatio,
            // yet the assertion expects byRatio to be true.
            load.Set(4, 0.2); load.Set(5, 0.8);
            // Each intensity component has only its Z entry (input 2) set, -3 at the start and -6
            // at the end. They go to load inputs 6 and 7 respectively.
            var int1 = doc.Add<GH_XYZXXYYZZ>(); int1.Set(2, -3.0);
            var int2 = doc.Add<GH_XYZXXYYZZ>(); int2.Set(2, -6.0);
            int1.Wire(0, load, 6); int2.Wire(0, load, 7);
            SolveLines(doc);

            var dll = load.Value<Structs.AxDistributedLineLoad>();
            Assert.Equal((ESystem.S_GLOBAL, 0.2, 0.8, true), (dll.system.t, dll.start, dll.end, dll.byRatio));
            Assert.Equal((-3.0, -6.0), (dll.forcemoment1.z, dll.forcemoment2.z));
            // Assert.Same requires the load to hold the very AxisLine object the line component
            // put out, not an equal copy.
            Assert.Same(line.Value<Structs.AxisLine>(), dll.lines);
        }

        [Fact]
        public void V5p0_distributed_line_loads_on_a_line_alone_can_be_cloned()
        {
            var doc = Host.NewDocument();
            // The obsolete line component takes a Line directly and needs no material or section,
            // so a plain Solve is enough here.
            var line = doc.Add<GH_AxLine_OBSOLETE_V5p0>();
            line.Set(0, new Line(new Point3d(0, 0, 0), new Point3d(5, 0, 0)));
            // Without an edge input both keep the default mesh, whose Mesh is null; the
            // force-moment form leaves its direction null.
            var simple = doc.Add<GH_DLL_OBSOLETE_V5p0>();
            // Only the extended form gets intensities. The simple form is wired to the line alone,
            // so its struct keeps whatever defaults the component gives.
            var extended = doc.Add<GH_DLL_Extended_OBSOLETE_V5p0>();
            line.Wire(0, simple, 0); line.Wire(0, extended, 0);
            var force = doc.Add<GH_XYZXXYYZZ>(); force.Set(2, -3.0);
            // The same force component feeds both intensity inputs, 6 and 7, so the start and end
            // values are equal.
            force.Wire(0, extended, 6); force.Wire(0, extended, 7);
            doc.Solve();

            foreach (var load in new IGH_Component[] { simple, extended })
            {
                var dll = load.Value<Structs.AxDistributedLineLoad_OBSOLETE_V5p0>();
                // The equality check passes only if Clone copes with the null fields named in the
                // comment above and gives back a struct equal to the original.
                Assert.Equal(dll, dll.Clone());
            }
        }

        [Fact]
        public void Distributed_line_load_refuses_a_reversed_segment_and_a_reference_system()
        {
            var doc = Host.NewDocument();
            var line = Beam(doc, new Point3d(0, 0, 0), new Point3d(5, 0, 0));
            var load = doc.Add<GH_DLL_Extended>();
            line.Wire(0, load, 0);
            // The reference system is picked here on purpose; the assertions expect it to be
            // refused.
            Pick(doc, new GH_ENUM_System_ValueList(), load, 2, ESystem.S_REFERENCE);
            Pick(doc, new GH_ENUM_BeamRibDistrType_ValueList(), load, 3, EBeamRibDistributionType.LENGTH);
            // Start 0.8 and end 0.2 are reversed on purpose. Both faults are reported together, so
            // the component does not stop at the first error.
            load.Set(4, 0.8); load.Set(5, 0.2);
            var int1 = doc.Add<GH_XYZXXYYZZ>(); int1.Set(2, -3.0);
            // One intensity component is wired into both intensity inputs, so only the system and
            // the position order are wrong.
            int1.Wire(0, load, 6); int1.Wire(0, load, 7);
            SolveLines(doc);

            // A refused load puts out nothing on output 0, not a partial struct.
            Assert.Empty(load.Out(0));
            Assert.Contains("Position1 must be smaller than Position2.", load.Problems());
            Assert.Contains("This CSys is not valid for this component. Select Global or Local.", load.Problems());
        }

        [Fact]
        public void Influence_line_on_a_beam_and_on_a_truss_whose_position_is_its_start()
        {
            // SendTests.Sender gives a document together with the sender component that later
            // tests wire their load cases into.
            var (doc, sender) = SendTests.Sender();
            var beam = Beam(doc, new Point3d(0, 0, 0), new Point3d(6, 0, 0));
            // The truss lies on the same points as the beam and uses the same shared material and
            // section.
            var truss = Beam(doc, new Point3d(0, 0, 0), new Point3d(6, 0, 0), ELineType.LT_TRUSS);
            var onBeam = doc.Add<GH_IL>();
            var onTruss = doc.Add<GH_IL>();
            // Each line gets its own influence line with position 2.5 on input 2, the X axis on
            // input 3 and a value of 1.0 on input 4. ByRatio on input 1 stays unset, and the
            // assertion expects it false.
            foreach (var (line, il) in new[] { (beam, onBeam), (truss, onTruss) })
            {
                line.Wire(0, il, 0);
                il.Set(2, 2.5);
                Pick(doc, new GH_ENUM_Axis_ValueList(), il, 3, EAxis.A_X);
                il.Set(4, 1.0);
            }
            SolveLines(doc);

            var a = onBeam.Value<Structs.AxInfluenceLine>();
            Assert.Equal((EAxis.A_X, 1.0, false, 2.5), (a.dir.t, a.value, a.byRatio, a.position));
            Assert.Same(beam.Value<Structs.AxisLine>(), a.lines);
            // The truss was given 2.5 like the beam, yet its influence line reports position 0,
            // the start of the line.
            Assert.Equal(0.0, onTruss.Value<Structs.AxInfluenceLine>().position);

            // Two influence line load cases of one name: the sender notes that only the last load stays.
            foreach (var il in new[] { onBeam, onTruss })
            {
                // Each influence line gets its own load case, but both cases are named IL. Input 8
                // of the load case takes influence line loads, and sender input 7 takes load
                // cases.
                var lc = doc.Add<GH_LC>();
                lc.Set(0, "IL");
                Pick(doc, new GH_ENUM_LoadCaseType_ValueList(), lc, 1, ELoadCaseType.lctInfluenceLine);
                il.Wire(0, lc, 8);
                lc.Wire(0, sender, 7);
            }
            // Sender input 2 takes the structural lines, so the loads refer to lines that are sent
            // in the same run.
            beam.Wire(0, sender, 2); truss.Wire(0, sender, 2);
            doc.Send(sender);
            // The sender reports the clash as an item on its output 0; the check searches those
            // items for the text.
            Assert.Contains(sender.Out(0), e => e.ToString().Contains("more than one influence line loads are given for load case IL."));
        }

        [Fact]
        public void Influence_line_refuses_a_zero_value_and_a_ratio_out_of_range()
        {
            var doc = Host.NewDocument();
            var beam = Beam(doc, new Point3d(0, 0, 0), new Point3d(6, 0, 0));
            var il = doc.Add<GH_IL>();
            beam.Wire(0, il, 0);
            // ByRatio is true while the position is 1.5, outside [0;1]. Input 4 gets 0.0 as the
            // relative displacement, so two faults are present at once.
            il.Set(1, true); il.Set(2, 1.5);
            Pick(doc, new GH_ENUM_Axis_ValueList(), il, 3, EAxis.A_Z);
            il.Set(4, 0.0);
            SolveLines(doc);

            Assert.Empty(il.Out(0));
            Assert.Contains("Relative displacement must be non-zero.", il.Problems());
            Assert.Contains("Position must be in the interval [0;1] if ByRatio is True.", il.Problems());
        }

        [Fact]
        public void Fault_in_length_and_tension_compression_load_a_beam_but_not_a_rib()
        {
            var doc = Host.NewDocument();
            var beam = Beam(doc, new Point3d(0, 0, 0), new Point3d(3, 0, 0));
            var fault = doc.Add<GH_LF>();
            beam.Wire(0, fault, 0);
            // Input 1 carries the value for both components: 0.002 is the fault for GH_LF and -40
            // is the force for GH_LTC.
            fault.Set(1, 0.002);
            var force = doc.Add<GH_LTC>();
            beam.Wire(0, force, 0);
            force.Set(1, -40.0);
            // A rib on the same points receives a tension-compression load, which the assertions
            // expect to be refused.
            var rib = Beam(doc, new Point3d(0, 0, 0), new Point3d(3, 0, 0), ELineType.LT_RIB);
            var onRib = doc.Add<GH_LTC>();
            rib.Wire(0, onRib, 0);
            onRib.Set(1, 10.0);
            SolveLines(doc);

            // Both components put out the same struct type, and isFault tells them apart: true for
            // the fault and false for the force.
            var lf = fault.Value<Structs.AxLineFaultOrTC>();
            Assert.Equal((0.002, true), (lf.value, lf.isFault));
            Assert.Same(beam.Value<Structs.AxisLine>(), lf.axLine);
            var ltc = force.Value<Structs.AxLineFaultOrTC>();
            Assert.Equal((-40.0, false), (ltc.value, ltc.isFault));
            Assert.Empty(onRib.Out(0));
            Assert.Contains("Invalid line type. This load can be applied on trusses or beams only.", onRib.Problems());
        }

        [Fact]
        public void Thermal_load_on_a_beam_and_on_a_truss_that_needs_its_T0()
        {
            var doc = Host.NewDocument();
            var beam = Beam(doc, new Point3d(0, 0, 0), new Point3d(3, 0, 0));
            var onBeam = doc.Add<GH_TL>();
            beam.Wire(0, onBeam, 0);
            // On the beam's load, input 3 is Tref = 10, input 5 is Ttop = 30, input 6 is Tbot =
            // -5, and input 7 picks the Y axis.
            onBeam.Set(3, 10.0); onBeam.Set(5, 30.0); onBeam.Set(6, -5.0);
            Pick(doc, new GH_ENUM_Axis_ValueList(), onBeam, 7, EAxis.A_Y);
            var truss = Beam(doc, new Point3d(0, 0, 0), new Point3d(3, 0, 0), ELineType.LT_TRUSS);
            var onTruss = doc.Add<GH_TL>();
            truss.Wire(0, onTruss, 0);
            // The truss load gets only Tref. The second truss load adds T0 = 25 on input 4, which
            // is what a truss requires.
            onTruss.Set(3, 10.0);
            var withT0 = doc.Add<GH_TL>();
            truss.Wire(0, withT0, 0);
            withT0.Set(3, 10.0); withT0.Set(4, 25.0);
            SolveLines(doc);

            var tl = onBeam.Value<Structs.AxThermalLoad>();
            Assert.Equal((10.0, 30.0, -5.0, EAxis.A_Y), (tl.Tref, tl.Ttop, tl.Tbot, tl.dir.t));
            Assert.Same(beam.Value<Structs.AxisLine>(), tl.line);
            Assert.Empty(onTruss.Out(0));
            Assert.Contains("T0 input is required for truss elements.", onTruss.Problems());
            // With no direction given, local Z is taken.
            Assert.Equal((25.0, EAxis.A_Z), (withT0.Value<Structs.AxThermalLoad>().T0, withT0.Value<Structs.AxThermalLoad>().dir.t));

            // Its menu's list of directions goes to the Direction input.
            onBeam.Attributes.PerformLayout();
            // The attributes are laid out and the component selected before the menu is filled, so
            // the menu holds the component's own items.
            onBeam.Attributes.Selected = true;
            var menu = new System.Windows.Forms.ToolStripDropDownMenu();
            onBeam.AppendAdditionalMenuItems(menu);
            // Single fails the test unless exactly one item carries this text, and clicking it
            // adds the directions list.
            menu.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().Single(i => i.Text == "Create list of Directions").PerformClick();
            // Input 6 stays at 0 sources because Tbot was set as a value rather than wired. Input
            // 7 reaches 2: the list from the earlier Pick plus the one the menu item added.
            Assert.Equal((0, 2), (onBeam.Params.Input[6].SourceCount, onBeam.Params.Input[7].SourceCount));
        }

        // ---- Loads on points and supports ----

        [Fact]
        public void Nodal_mass_holds_its_point_and_masses()
        {
            var doc = Host.NewDocument();
            var point = doc.Add<GH_AxPoint>();
            // A single point at (1, 2, 3) feeds the mass component's input 0.
            point.Set(0, new Point3d(1, 2, 3));
            var mass = doc.Add<GH_NM>();
            point.Wire(0, mass, 0);
            // Input 1 takes the three masses as one vector: 100, 200 and 300 for X, Y and Z.
            Xyz(doc, 100, 200, 300).Wire(0, mass, 1);
            doc.Solve();

            var nm = mass.Value<Structs.AxNodalMass>();
            // Assert.Same requires the mass to point at the very AxisPoint object put out by the
            // point component.
            Assert.Same(point.Value<Structs.AxisPoint>(), nm.points);
            Assert.Equal((100.0, 200.0, 300.0), (nm.masses.x, nm.masses.y, nm.masses.z));
        }

        [Fact]
        public void Support_displacement_holds_its_support_and_values_and_refuses_all_zeros()
        {
            var doc = Host.NewDocument();
            var point = doc.Add<GH_AxPoint>();
            point.Set(0, new Point3d(0, 0, 0));
            var support = doc.Add<GH_NS>();
            point.Wire(0, support, 0);
            var stiffness = doc.Add<GH_XYZXXYYZZ>();
            // All six stiffness components, inputs 0 to 5, get 1e10 before they are wired into
            // support input 1.
            for (int i = 0; i < 6; i++) stiffness.Set(i, 1e10);
            stiffness.Wire(0, support, 1);
            var moved = doc.Add<GH_SD>();
            support.Wire(0, moved, 0);
            // The moved support gets only a Z displacement of -0.01. The second displacement
            // component, still, is wired to the support alone with no values.
            Xyz(doc, 0, 0, -0.01).Wire(0, moved, 1);
            var still = doc.Add<GH_SD>();
            support.Wire(0, still, 0);
            doc.Solve();

            var sd = moved.Value<Structs.AxSupportDisplacement>();
            Assert.Same(support.Value<Structs.AxisNodalSupport>(), sd.nodalSupport);
            Assert.Equal(-0.01, sd.displacements.z);
            // Rotations left unwired come out as 0.0, as the X rotation shows.
            Assert.Equal(0.0, sd.rotations.x);
            // With every displacement and rotation at zero, the component reports that at least
            // one must be non-zero.
            Assert.Contains("At least one support displacement or rotation must be non-zero.", still.Problems());
        }

        // ---- Loads on meshes and domains ----

        [Fact]
        public void Concentrated_domain_load_holds_its_mesh_position_and_force()
        {
            var doc = Host.NewDocument();
            var plate = Plate(doc);
            var load = doc.Add<GH_DCL>();
            plate.Wire(0, load, 0);
            // The local system goes to input 2. The position (1, 1, 0) on input 3 lies inside the
            // left quad of the plate.
            Pick(doc, new GH_ENUM_System_ValueList(), load, 2, ESystem.S_LOCAL);
            load.Set(3, new Point3d(1, 1, 0));
            // A downward force of 12 goes to input 4 as the Z entry of an XYZ vector.
            Xyz(doc, 0, 0, -12).Wire(0, load, 4);
            doc.Solve();

            var dcl = load.Value<Structs.AxDomainConcentratedLoad>();
            Assert.Same(plate.Value<Structs.AxisMesh>(), dcl.mesh);
            // The tuple packs position, Z force and system so that all three are compared in one
            // assertion.
            Assert.Equal((new Point3d(1, 1, 0), -12.0, ESystem.S_LOCAL), (dcl.positions, dcl.forces.z, dcl.type.t));
        }

        [Fact]
        public void Concentrated_domain_load_warns_without_a_target_and_without_forces()
        {
            var doc = Host.NewDocument();
            var load = doc.Add<GH_DCL>();
            // No mesh or domain is wired and no forces are given, so both problems are expected
            // from one solve.
            Pick(doc, new GH_ENUM_System_ValueList(), load, 2, ESystem.S_GLOBAL);
            load.Set(3, new Point3d(1, 1, 0));
            doc.Solve();

            Assert.Contains("AxMesh or AxDomain requires an input.", load.Problems());
            Assert.Contains("Forces and/or moments need to be defined.", load.Problems());
        }

        [Fact]
        public void Domain_area_load_with_a_constant_intensity_over_a_polygon()
        {
            var doc = Host.NewDocument();
            var plate = Plate(doc);
            var load = doc.Add<GH_DAL_Extended>();
            plate.Wire(0, load, 0);
            // The four points (1, 0.5), (3, 0.5), (3, 1.5) and back to the start close a triangle
            // that lies on the plate.
            load.Set(2, new PolylineCurve(new[] { new Point3d(1, 0.5, 0), new Point3d(3, 0.5, 0), new Point3d(3, 1.5, 0), new Point3d(1, 0.5, 0) }));
            Pick(doc, new GH_ENUM_DistributionType_ValueList(), load, 3, EDistributionType.DT_LOCAL);
            // Inputs 3, 4 and 5 pick the distribution type, the load distribution type and the
            // axis. The constant type needs no reference points.
            Pick(doc, new GH_ENUM_LoadDistributionType_ValueList(), load, 4, ELoadDistributionType.LDT_CONSTANT);
            Pick(doc, new GH_ENUM_Axis_ValueList(), load, 5, EAxis.A_Z);
            // The one intensity goes to input 11. The assertion expects it in int3, with int1 and
            // int2 left at zero.
            load.Set(11, -2.5);
            doc.Solve();

            var dal = load.Value<Structs.AxDomainPanelAreaLoad>();
            Assert.Same(plate.Value<Structs.AxisMesh>(), dal.mesh);
            Assert.Equal((0.0, 0.0, -2.5), (dal.int1, dal.int2, dal.int3));
            Assert.Equal((EDistributionType.DT_LOCAL, ELoadDistributionType.LDT_CONSTANT), (dal.distrType.t, dal.loadDistrType.t));
            Assert.Equal(3, dal.polygon.Count);   // the triangle, segment by segment
        }

        [Fact]
        public void Domain_area_load_warns_on_a_linear_load_without_reference_points_and_on_no_intensity()
        {
            var doc = Host.NewDocument();
            var plate = Plate(doc);
            var load = doc.Add<GH_DAL_Extended>();
            plate.Wire(0, load, 0);
            // The linear distribution is picked without setting any of the reference point inputs
            // 6 to 8.
            Pick(doc, new GH_ENUM_LoadDistributionType_ValueList(), load, 4, ELoadDistributionType.LDT_LINEAR);
            // XX is a rotation axis, which the component refuses because only X, Y and Z are
            // allowed.
            Pick(doc, new GH_ENUM_Axis_ValueList(), load, 5, EAxis.A_XX);
            doc.Solve();

            // No intensity is set either, so three separate messages come out of one solve.
            Assert.Contains("Invalid direction. Choose from amongst: X, Y and Z.", load.Problems());
            Assert.Contains("Linear load distribution requires three different reference points.", load.Problems());
            Assert.Contains("Load intensity need to be defined.", load.Problems());
        }

        [Fact]
        public void Fluid_load_holds_its_gradient_and_refuses_equal_coordinates()
        {
            var doc = Host.NewDocument();
            var plate = Plate(doc);
            var load = doc.Add<GH_DFL>();
            plate.Wire(0, load, 0);
            // Input 2 is the direction, inputs 3 and 4 are the two coordinates, and inputs 5 and 6
            // are the intensities at them: 0 at coordinate 0 and 20 at coordinate 2.
            Pick(doc, new GH_ENUM_Axis_ValueList(), load, 2, EAxis.A_Y);
            load.Set(3, 0.0); load.Set(4, 2.0); load.Set(5, 0.0); load.Set(6, 20.0);
            var flat = doc.Add<GH_DFL>();
            plate.Wire(0, flat, 0);
            Pick(doc, new GH_ENUM_Axis_ValueList(), flat, 2, EAxis.A_Z);
            // The second load uses the same coordinate, 1.0, twice. Its intensities are 5 and an
            // unset value.
            flat.Set(3, 1.0); flat.Set(4, 1.0); flat.Set(5, 5.0);
            doc.Solve();

            var dfl = load.Value<Structs.AxDomainPanelFluidLoad>();
            Assert.Same(plate.Value<Structs.AxisMesh>(), dfl.mesh);
            Assert.Equal((EAxis.A_Y, 0.0, 2.0, 0.0, 20.0), (dfl.dir.t, dfl.coord1, dfl.coord2, dfl.int1, dfl.int2));
            // Only error-level messages are checked for the valid load, so warnings would not fail
            // the test.
            Assert.Empty(load.RuntimeMessages(GH_RuntimeMessageLevel.Error));
            Assert.Contains("Coord1 and Coord2 input can not be equal.", flat.Problems());
        }

        [Fact]
        public void Domain_polyline_load_runs_along_its_polyline_on_the_mesh()
        {
            var doc = Host.NewDocument();
            var plate = Plate(doc);
            var load = doc.Add<GH_DPLL>();
            plate.Wire(0, load, 0);
            // Three points make a path with two segments, and the component stores each segment
            // separately.
            load.Set(3, new PolylineCurve(new[] { new Point3d(0.5, 1, 0), new Point3d(2, 1, 0), new Point3d(3.5, 1.5, 0) }));
            // Here the distribution type sits on input 5 and the force vector on input 6; input 4
            // stays unset.
            Pick(doc, new GH_ENUM_DistributionType_ValueList(), load, 5, EDistributionType.DY_GLOBAL);
            Xyz(doc, 0, 0, -4).Wire(0, load, 6);
            doc.Solve();

            var dpll = load.Value<Structs.AxDomainPanelPolyLineLoad>();
            Assert.Same(plate.Value<Structs.AxisMesh>(), dpll.mesh);
            Assert.Equal((-4.0, EDistributionType.DY_GLOBAL), (dpll.startIntensity.z, dpll.distrType.t));
            Assert.Equal(2, dpll.polyline.Count);   // exploded into its segments
        }

        /// <summary>The V5p0 domain polyline load wired to a mesh alone holds that mesh.</summary>
        [Fact]
        public void V5p0_domain_polyline_load_holds_its_mesh()
        {
            var doc = Host.NewDocument();
            var mesh = doc.Add<GH_AxMesh_OBSOLETE_V5p0>();
            var plate = new Mesh();
            // A single 4 by 2 quad, given to the obsolete mesh component without a surface type.
            plate.Vertices.Add(0.0, 0.0, 0.0); plate.Vertices.Add(4.0, 0.0, 0.0); plate.Vertices.Add(4.0, 2.0, 0.0); plate.Vertices.Add(0.0, 2.0, 0.0);
            plate.Faces.AddFace(0, 1, 2, 3);
            mesh.Set(0, plate);
            var load = doc.Add<GH_DPLL_OBSOLETE_V5p0>();
            mesh.Wire(0, load, 0);
            load.Set(3, new PolylineCurve(new[] { new Point3d(0.5, 1, 0), new Point3d(3.5, 1, 0) }));
            // In the obsolete component the distribution type is on input 4 and the force on input
            // 5, one lower than in the current one.
            Pick(doc, new GH_ENUM_DistributionType_ValueList(), load, 4, EDistributionType.DY_GLOBAL);
            Xyz(doc, 0, 0, -4).Wire(0, load, 5);
            doc.Solve();

            // The polyline load must hold the very mesh object the obsolete mesh component put
            // out.
            Assert.Same(mesh.Value<Structs.AxisMesh_OBSOLETE_V5p0>(), load.Value<Structs.AxDomainPanelPolyLineLoad_OBSOLETE_V5p0>().mesh);
        }

        [Fact]
        public void Domain_polyline_load_needs_a_plane_a_path_and_a_load()
        {
            var doc = Host.NewDocument();
            var load = doc.Add<GH_DPLL>();
            // Only the distribution type is picked, so the plane, the path and the load are all
            // missing.
            Pick(doc, new GH_ENUM_DistributionType_ValueList(), load, 5, EDistributionType.DY_GLOBAL);
            doc.Solve();

            Assert.Empty(load.Out(0));
            // Assert.Equal on the sequence checks both the wording and the order of the three
            // errors, with no other errors present.
            Assert.Equal(new[] {
                "Either AxDomain, AxMesh (surface or domain) or NormalVector input is required.",
                "Either the Polyline or the AxLines input must be filled to define the load path.",
                "Forces and/or moments need to be defined." }, load.RuntimeMessages(GH_RuntimeMessageLevel.Error));
        }

        [Fact]
        public void Surface_edge_load_holds_its_intensities_and_refuses_local_projected()
        {
            var doc = Host.NewDocument();
            var plate = Plate(doc);
            var load = doc.Add<GH_SEL>();
            plate.Wire(0, load, 0);
            // The system goes to input 1, the distribution type to input 2 and the intensities to
            // input 3.
            Pick(doc, new GH_ENUM_System_ValueList(), load, 1, ESystem.S_GLOBAL);
            Pick(doc, new GH_ENUM_SurfaceDomainDistributionType_ValueList(), load, 2, ESurfaceDomainDistributionType.SDDT_PROJECTED);
            Xyz(doc, 0, 0, -1.5).Wire(0, load, 3);
            var local = doc.Add<GH_SEL>();
            plate.Wire(0, local, 0);
            // The second load repeats the first but with the local system. Local together with
            // projected is the one combination refused.
            Pick(doc, new GH_ENUM_System_ValueList(), local, 1, ESystem.S_LOCAL);
            Pick(doc, new GH_ENUM_SurfaceDomainDistributionType_ValueList(), local, 2, ESurfaceDomainDistributionType.SDDT_PROJECTED);
            Xyz(doc, 0, 0, -1.5).Wire(0, local, 3);
            doc.Solve();

            var sel = load.Value<Structs.AxSurfaceEdgeLoad>();
            Assert.Same(plate.Value<Structs.AxisMesh>(), sel.mesh);
            Assert.Equal((ESystem.S_GLOBAL, ESurfaceDomainDistributionType.SDDT_PROJECTED, -1.5), (sel.sys.t, sel.distrType.t, sel.intensities.z));
            Assert.Empty(local.Out(0));
            Assert.Contains("'Local' and 'Projected' is an invalid combination. Accepted settings: 'Global Surface', 'Global Projected', 'Local Surface'.", local.Problems());
        }

        // ---- Load panels and the loads on them ----

        [Fact]
        public void Load_panel_holds_its_contour_and_the_members_it_loads()
        {
            var doc = Host.NewDocument();
            var panel = Panel(doc);
            var point = doc.Add<GH_AxPoint>();
            // The point (6, 4, 0) is the far corner of the panel. Input 11 lists the members the
            // panel loads.
            point.Set(0, new Point3d(6, 4, 0));
            point.Wire(0, panel, 11);
            // Input 6 names edge 2 as the special edge, and input 8 gives its height of 1.2.
            panel.Set(6, 2);
            panel.Set(8, 1.2);
            doc.Solve();

            var lp = panel.Value<Structs.AxLoadPanel>();
            // The contour is stored as its four sides, and their lengths add up to 2 × (6 + 4) =
            // 20, checked to 6 decimals.
            Assert.Equal(4, lp.polyline.Count);
            Assert.Equal(20.0, lp.polyline.Sum(c => c.GetLength()), 6);
            // The single edge number given comes back as a one-item array.
            Assert.Equal(new[] { 2 }, lp.specEdgeIDs);
            Assert.Equal(1.2, lp.specEdgeHeight);
            Assert.Same(point.Value<Structs.AxisPoint>(), lp.applyLoadOn.Single());
        }

        [Fact]
        public void Load_panel_warns_without_a_contour_and_on_items_it_cannot_load()
        {
            var doc = Host.NewDocument();
            var panel = doc.Add<GH_LP>();
            Pick(doc, new GH_ENUM_LoadPanelEdgeType_ValueList(), panel, 7, ELoadPanelEdgeType.lpUndefined);
            // An XYZ vector is wired in as a member to load. It is counted among the items that
            // cannot be loaded, giving the count 1 in the message.
            Xyz(doc, 1, 2, 3).Wire(0, panel, 11);
            doc.Solve();

            Assert.Contains("AxLine, AxMesh, AxDomain or Polyline input need to be defined.", panel.Problems());
            Assert.Contains("1 items are not valid to apply loads on. Only AxPoints, AxLines, AxMesh and AxDomains are considered.", panel.Problems());
        }

        [Fact]
        public void Panel_area_load_concentrated_load_and_polyline_load_on_a_load_panel()
        {
            var doc = Host.NewDocument();
            var panel = Panel(doc);
            var area = doc.Add<GH_PAL>();
            // The area load takes the panel on input 0, its types on inputs 2 to 4 and its
            // intensity on input 10.
            panel.Wire(0, area, 0);
            Pick(doc, new GH_ENUM_DistributionType_ValueList(), area, 2, EDistributionType.DY_GLOBAL);
            Pick(doc, new GH_ENUM_LoadDistributionType_ValueList(), area, 3, ELoadDistributionType.LDT_CONSTANT);
            Pick(doc, new GH_ENUM_Axis_ValueList(), area, 4, EAxis.A_Z);
            area.Set(10, -1.0);
            var conc = doc.Add<GH_PanelConcentratedLoad>();
            panel.Wire(0, conc, 0);
            Pick(doc, new GH_ENUM_System_ValueList(), conc, 1, ESystem.S_GLOBAL);
            // (3, 2, 0) is the centre of the 6 by 4 panel.
            conc.Set(2, new Point3d(3, 2, 0));
            Xyz(doc, 0, 0, -7).Wire(0, conc, 3);
            var poly = doc.Add<GH_PPLL>();
            // The polyline load gets a normal vector on input 0 instead of a panel. Its path from
            // (1, 1) to (5, 1) is a single 4 m segment.
            poly.Set(0, new Vector3d(0, 0, 1));
            poly.Set(1, new PolylineCurve(new[] { new Point3d(1, 1, 0), new Point3d(5, 1, 0) }));
            Pick(doc, new GH_ENUM_DistributionType_ValueList(), poly, 3, EDistributionType.DY_GLOBAL);
            Xyz(doc, 0, 0, -2).Wire(0, poly, 4);
            // The V5p0 concentrated load takes the V5p0 load panel.
            var oldLine = doc.Add<GH_AxLine_OBSOLETE_V5p0>();
            oldLine.Set(0, new Line(new Point3d(0, 0, 0), new Point3d(6, 0, 0)));
            var oldPanel = doc.Add<GH_LP_OBSOLETE_V5p0>();
            // The obsolete panel takes a line on input 0 and a domain on input 2.
            oldLine.Wire(0, oldPanel, 0);
            var oldMaterial = doc.Add<GH_mat_Text_OBSOLETE_V5p0>();
            oldMaterial.Set(1, "C25/30");
            var oldDomain = doc.Add<GH_AxDomain_OBSOLETE_V5p0>();
            // The obsolete domain gets the 6 by 4 rectangle on input 0, the surface type as text
            // on input 1, 0.2 on input 2 and the material on input 3.
            oldDomain.Set(0, Rectangle(6, 4)); oldDomain.Set(1, "ST_PLATE"); oldDomain.Set(2, 0.2);
            oldMaterial.Wire(0, oldDomain, 3);
            oldDomain.Wire(0, oldPanel, 2);
            var oldConc = doc.Add<GH_PanelConcentratedLoad_OBSOLETE_V5p0>();
            oldPanel.Wire(0, oldConc, 0);
            Pick(doc, new GH_ENUM_System_ValueList(), oldConc, 1, ESystem.S_GLOBAL);
            oldConc.Set(2, new Point3d(3, 2, 0));
            Xyz(doc, 0, 0, -7).Wire(0, oldConc, 3);
            doc.Solve();

            // The obsolete concentrated load must hold the obsolete panel it was wired to, and
            // that panel must hold the obsolete domain.
            Assert.Same(oldPanel.Value<Structs.AxLoadPanel_OBSOLETE_V5p0>(), oldConc.Value<Structs.AxPanelConncentratedLoad_OBSOLETE_V5p0>().loadpanel);
            Assert.Same(oldDomain.Value<Structs.AxisDomain_OBSOLETE_V5p0>(), oldPanel.Value<Structs.AxLoadPanel_OBSOLETE_V5p0>().domain);
            var lp = panel.Value<Structs.AxLoadPanel>();
            var pal = area.Value<Structs.AxDomainPanelAreaLoad>();
            // The area load and the concentrated load refer to the same AxLoadPanel instance put
            // out by the panel.
            Assert.Same(lp, pal.loadPanel);
            Assert.Equal((-1.0, ELoadDistributionType.LDT_CONSTANT), (pal.int3, pal.loadDistrType.t));
            var pcl = conc.Value<Structs.AxPanelConncentratedLoad>();
            Assert.Same(lp, pcl.loadpanel);
            Assert.Equal((new Point3d(3, 2, 0), -7.0, ESystem.S_GLOBAL), (pcl.positions, pcl.forces.z, pcl.system.t));
            var ppll = poly.Value<Structs.AxDomainPanelPolyLineLoad>();
            Assert.Equal((new Vector3d(0, 0, 1), -2.0), (ppll.normalVector, ppll.startIntensity.z));
            // The path stays one segment with length 4.0, checked to 6 decimals.
            Assert.Equal(4.0, ppll.polyline.Single().GetLength(), 6);
        }

        [Fact]
        public void Panel_loads_refuse_a_missing_panel_intensity_or_path()
        {
            var doc = Host.NewDocument();
            // The area load gets its types but no panel, no polyline and no intensity.
            var area = doc.Add<GH_PAL>();
            Pick(doc, new GH_ENUM_DistributionType_ValueList(), area, 2, EDistributionType.DY_GLOBAL);
            Pick(doc, new GH_ENUM_LoadDistributionType_ValueList(), area, 3, ELoadDistributionType.LDT_CONSTANT);
            Pick(doc, new GH_ENUM_Axis_ValueList(), area, 4, EAxis.A_Z);
            var conc = doc.Add<GH_PanelConcentratedLoad>();
            // The concentrated load does get a panel, but no force input, so only the missing
            // forces are reported for it.
            Panel(doc).Wire(0, conc, 0);
            Pick(doc, new GH_ENUM_System_ValueList(), conc, 1, ESystem.S_GLOBAL);
            conc.Set(2, new Point3d(3, 2, 0));
            var poly = doc.Add<GH_PPLL>();
            // The polyline load has a normal and a force but no path; with no path it puts out
            // nothing.
            poly.Set(0, new Vector3d(0, 0, 1));
            Pick(doc, new GH_ENUM_DistributionType_ValueList(), poly, 3, EDistributionType.DY_GLOBAL);
            Xyz(doc, 0, 0, -2).Wire(0, poly, 4);
            doc.Solve();

            Assert.Contains("AxLoadPanel or Polyline requires an input.", area.Problems());
            Assert.Contains("At least one load intensity must be non-zero.", area.Problems());
            Assert.Contains("Forces and/or moments need to be defined.", conc.Problems());
            Assert.Empty(poly.Out(0));
            Assert.Contains("Either the Polyline or the AxLines input must be filled to define the load path.", poly.Problems());
        }

        // ---- Moving loads ----

        [Fact]
        public void Moving_load_on_beams_runs_its_load_items_between_two_nodes()
        {
            var doc = Host.NewDocument();
            // Two 5 m beams meet at (5, 0, 0), so the run from (0, 0, 0) to (10, 0, 0) starts and
            // ends on nodes.
            var first = Beam(doc, new Point3d(0, 0, 0), new Point3d(5, 0, 0));
            var second = Beam(doc, new Point3d(5, 0, 0), new Point3d(10, 0, 0));
            var axle = doc.Add<GH_ML_BEAM_CONC>();
            Pick(doc, new GH_ENUM_System_ValueList(), axle, 0, ESystem.S_GLOBAL);
            // Input 1 is the Y eccentricity of 0.1 and input 3 is the position of 1.5. The axle
            // load is a Z force of -100 on input 4.
            axle.Set(1, 0.1);
            axle.Set(3, 1.5);
            Xyz(doc, 0, 0, -100).Wire(0, axle, 4);
            var lane = doc.Add<GH_ML_BEAM_DISTR>();
            Pick(doc, new GH_ENUM_System_ValueList(), lane, 0, ESystem.S_LOCAL);
            Pick(doc, new GH_ENUM_BeamRibDistrType_ValueList(), lane, 1, EBeamRibDistributionType.LENGTH);
            // The distributed item runs from 0 to 3 on inputs 4 and 5, with Z intensities -4 at
            // the start and -2 at the end.
            lane.Set(4, 0.0); lane.Set(5, 3.0);
            Xyz(doc, 0, 0, -4).Wire(0, lane, 6);
            Xyz(doc, 0, 0, -2).Wire(0, lane, 7);
            var moving = doc.Add<GH_ML_BEAM>();
            // Both beams are wired into input 0, and the struct keeps them in wiring order, as the
            // array comparison below requires.
            first.Wire(0, moving, 0);
            second.Wire(0, moving, 0);
            moving.Set(1, new Point3d(0, 0, 0));
            moving.Set(2, new Point3d(10, 0, 0));
            // Input 3 collects the concentrated items and input 4 the distributed ones; each holds
            // one item here.
            axle.Wire(0, moving, 3);
            lane.Wire(0, moving, 4);
            // Input 6 is the number of steps one way, 8, which is at least the two the component
            // demands.
            moving.Set(6, 8);
            // Inputs 8 and 9 pick the structure mode and the running mode.
            Pick(doc, new GH_ENUM_StructureMode_ValueList(), moving, 8, EStructureMode.smRealStructure);
            Pick(doc, new GH_ENUM_RunningMode_ValueList(), moving, 9, ERunningMode.rmConstruction);
            SolveLines(doc);

            var conc = axle.Value<Structs.AxConcMovingLoadOnBeamItem>();
            Assert.Equal((ESystem.S_GLOBAL, 0.1, 1.5, -100.0), (conc.system.t, conc.eccY, conc.position, conc.forces.z));
            var distr = lane.Value<Structs.AxDistrMovingLoadOnBeamItem>();
            Assert.Equal((ESystem.S_LOCAL, EBeamRibDistributionType.LENGTH, 0.0, 3.0, -4.0, -2.0),
                (distr.system.t, distr.distrType.t, distr.position1, distr.position2, distr.intensity1.z, distr.intensity2.z));
            var ml = moving.Value<Structs.AxMovingLoad>();
            Assert.True(ml.isBeamLoad);
            // customPositions comes out false because no custom position list is given.
            Assert.Equal((new Point3d(0, 0, 0), new Point3d(10, 0, 0), false, 8), (ml.startPoint, ml.endPoint, ml.customPositions, ml.stepsOneWay));
            Assert.Equal(new[] { first.Value<Structs.AxisLine>(), second.Value<Structs.AxisLine>() }, ml.axLines);
            // The moving load keeps the very item structs the axle and lane components put out.
            Assert.Same(conc, ml.concLoadsOnBeams.Single());
            Assert.Same(distr, ml.distrLoadsOnBeams.Single());
        }

        [Fact]
        public void Moving_load_on_beams_refuses_a_start_off_the_nodes_too_few_steps_and_no_load_items()
        {
            var doc = Host.NewDocument();
            var beam = Beam(doc, new Point3d(0, 0, 0), new Point3d(5, 0, 0));
            var moving = doc.Add<GH_ML_BEAM>();
            beam.Wire(0, moving, 0);
            // The start point (1, 0, 0) lies inside the beam, not on one of its end nodes.
            moving.Set(1, new Point3d(1, 0, 0));
            moving.Set(2, new Point3d(5, 0, 0));
            // A single step is given where at least 2 are needed. No load items are wired, so
            // three problems are expected.
            moving.Set(6, 1);
            Pick(doc, new GH_ENUM_StructureMode_ValueList(), moving, 8, EStructureMode.smRealStructure);
            Pick(doc, new GH_ENUM_RunningMode_ValueList(), moving, 9, ERunningMode.rmConstruction);
            SolveLines(doc);

            Assert.Empty(moving.Out(0));
            Assert.Contains("Step count >= 2 is required.", moving.Problems());
            Assert.Contains("At least one moving load (concentrated or distributed) must be defined.", moving.Problems());
            Assert.Contains("The start point must coincide with an existing node on the AxLines.", moving.Problems());
        }

        [Fact]
        public void Moving_load_items_on_beams_refuse_no_load_a_reference_system_and_local_projected()
        {
            var doc = Host.NewDocument();
            var axle = doc.Add<GH_ML_BEAM_CONC>();
            // The axle gets the reference system and a position of 1.0 but no force, so two
            // problems are reported.
            Pick(doc, new GH_ENUM_System_ValueList(), axle, 0, ESystem.S_REFERENCE);
            axle.Set(3, 1.0);
            var lane = doc.Add<GH_ML_BEAM_DISTR>();
            Pick(doc, new GH_ENUM_System_ValueList(), lane, 0, ESystem.S_LOCAL);
            // The lane combines the local system with the projected distribution, which is refused
            // even though its positions and intensities are valid.
            Pick(doc, new GH_ENUM_BeamRibDistrType_ValueList(), lane, 1, EBeamRibDistributionType.Projected);
            lane.Set(4, 0.0); lane.Set(5, 3.0);
            Xyz(doc, 0, 0, -4).Wire(0, lane, 6);
            Xyz(doc, 0, 0, -4).Wire(0, lane, 7);
            doc.Solve();

            Assert.Empty(axle.Out(0));
            Assert.Contains("At least one force or moment component must be non-zero. Review the loads.", axle.Problems());
            Assert.Contains("'Reference' is invalid for this load type. Choose 'Global' or 'Local' coordinate system.", axle.Problems());
            Assert.Empty(lane.Out(0));
            Assert.Contains("'Local' and 'Projected' is an invalid combination. Accepted settings: 'Global Length', 'Global Projected', 'Local Length'.", lane.Problems());
        }

        [Fact]
        public void Moving_load_on_domains_follows_the_path_found_over_a_load_panel()
        {
            var doc = Host.NewDocument();
            var panel = Panel(doc);
            var path = doc.Add<GH_ML_Dom_PathDef>();
            // The path definition takes the panel on input 2 and the path polyline on input 3. It
            // puts out the path points on output 0 and the normals on output 1.
            panel.Wire(0, path, 2);
            path.Set(3, new PolylineCurve(new[] { new Point3d(1, 2, 0), new Point3d(3, 2, 0), new Point3d(5, 3, 0) }));
            var wheel = doc.Add<GH_ML_Domain_Item>();
            // Inputs 0 to 4 of the wheel item are 0.0, then gauge 2.0, length 0.4, width 0.3 and
            // force 120.
            wheel.Set(0, 0.0); wheel.Set(1, 2.0); wheel.Set(2, 0.4); wheel.Set(3, 0.3); wheel.Set(4, 120.0);
            var moving = doc.Add<GH_ML_Domain>();
            path.Wire(0, moving, 0);
            // The path points go to input 0 and the normals to input 1, so the moving load uses
            // the path as found.
            path.Wire(1, moving, 1);
            // Input 2 set to true makes the domain loads concentrated, which the
            // areDomainLoadsConcentrated check expects.
            moving.Set(2, true);
            Pick(doc, new GH_ENUM_System_ValueList(), moving, 3, ESystem.S_GLOBAL);
            Pick(doc, new GH_ENUM_Axis_ValueList(), moving, 4, EAxis.A_Z);
            wheel.Wire(0, moving, 5);
            // Four steps one way; here the modes sit on inputs 9 and 10.
            moving.Set(7, 4);
            Pick(doc, new GH_ENUM_StructureMode_ValueList(), moving, 9, EStructureMode.smRealStructure);
            Pick(doc, new GH_ENUM_RunningMode_ValueList(), moving, 10, ERunningMode.rmConstruction);
            doc.Solve();

            Assert.True(path.Problems().Count == 0, Problems(path));
            Assert.Equal(new[] { new Point3d(1, 2, 0), new Point3d(3, 2, 0), new Point3d(5, 3, 0) }, path.Values<Point3d>(0));
            var normals = path.Values<Vector3d>(1);
            // Three path points give 2 normals, one per segment, which is the point count = normal
            // count + 1 rule.
            Assert.Equal(2, normals.Count);
            // The panel lies in the XY plane, so each normal has an absolute Z of 1, whichever way
            // it points.
            Assert.All(normals, n => Assert.Equal(1.0, Math.Abs(n.Z), 6));
            var item = wheel.Value<Structs.AxMovingLoadOnDomainItem>();
            Assert.Equal((2.0, 0.4, 0.3, 120.0), (item.vehicleGauge_u, item.loadLength_a, item.loadWidth_b, item.force));
            var ml = moving.Value<Structs.AxMovingLoad>();
            Assert.False(ml.isBeamLoad);
            Assert.Equal(path.Values<Point3d>(0), ml.path);
            Assert.Equal((true, ESystem.S_GLOBAL, EAxis.A_Z, 4), (ml.areDomainLoadsConcentrated, ml.systemD.t, ml.direction.t, ml.stepsOneWay));
            Assert.Same(item, ml.loadsOnDomains.Single());
        }

        [Fact]
        public void Moving_load_path_within_the_tolerance_of_the_panel_plane_gets_its_normals()
        {
            var doc = Host.NewDocument();
            var panel = Panel(doc);
            var path = doc.Add<GH_ML_Dom_PathDef>();
            panel.Wire(0, path, 2);
            // Every point is raised 0.0005 off the panel plane, and the path is still accepted.
            path.Set(3, new PolylineCurve(new[] { new Point3d(1, 2, 0.0005), new Point3d(3, 2, 0.0005), new Point3d(5, 3, 0.0005) }));
            doc.Solve();

            Assert.True(path.Problems().Count == 0, Problems(path));
            Assert.All(path.Values<Vector3d>(1), n => Assert.Equal(1.0, Math.Abs(n.Z), 6));
        }

        [Fact]
        public void Moving_load_on_domains_refuses_mismatched_normals_local_non_Z_and_unsorted_positions()
        {
            var doc = Host.NewDocument();
            var wheel = doc.Add<GH_ML_Domain_Item>();
            wheel.Set(0, 0.0); wheel.Set(1, 2.0); wheel.Set(2, 0.4); wheel.Set(3, 0.3); wheel.Set(4, 120.0);
            var moving = doc.Add<GH_ML_Domain>();
            // Three path points with a single normal break the rule that the point count must
            // equal the normal count + 1, since 3 is not 1 + 1.
            moving.Set(0, new Point3d(0, 0, 0), new Point3d(1, 0, 0), new Point3d(2, 0, 0));
            moving.Set(1, new Vector3d(0, 0, 1));
            Pick(doc, new GH_ENUM_System_ValueList(), moving, 3, ESystem.S_LOCAL);
            // The local system combined with the X axis is refused, because local loads may act in
            // Z only.
            Pick(doc, new GH_ENUM_Axis_ValueList(), moving, 4, EAxis.A_X);
            wheel.Wire(0, moving, 5);
            moving.Set(6, true);
            // The custom positions 0, 2, 1 are not strictly increasing. Input 6 set to true turns
            // the custom list on.
            moving.Set(8, 0.0, 2.0, 1.0);
            Pick(doc, new GH_ENUM_StructureMode_ValueList(), moving, 9, EStructureMode.smRealStructure);
            Pick(doc, new GH_ENUM_RunningMode_ValueList(), moving, 10, ERunningMode.rmConstruction);
            var path = doc.Add<GH_ML_Dom_PathDef>();
            // This path definition gets a polyline but no mesh, domain or panel, and it reports
            // that on its own.
            path.Set(3, new PolylineCurve(new[] { new Point3d(1, 2, 0), new Point3d(3, 2, 0) }));
            doc.Solve();

            Assert.Empty(moving.Out(0));
            Assert.Contains("Following criterion is not fulfilled: path point count = normal vector count + 1. Cross-check the provided input lists.", moving.Problems());
            Assert.Contains("Loads in local coord. system may only be applied in Z-direction.", moving.Problems());
            Assert.Contains("Custom position list must be strictly increasing. Sort the list and remove duplicated items if there is any.", moving.Problems());
            Assert.Contains("Provide at least one input for either AxMesh, AxDomain or AxLoadPanel.", path.Problems());
        }

        // ---- Snow and wind ----

        [Fact]
        public void Snow_load_on_a_load_panel_with_its_code_specific_settings()
        {
            var doc = Host.NewDocument();
            var panel = Panel(doc);
            var spec = doc.Add<GH_SnowLoad_Spec>();
            // Input 0 is iw_RO = 1.1, input 1 the county name, input 3 sk0 = 2.0 and input 6
            // sk_maks = 3.5, so the maximum is not below sk0.
            spec.Set(0, 1.1);
            spec.Set(1, "Oslo");
            spec.Set(3, 2.0); spec.Set(6, 3.5);
            var snow = doc.Add<GH_SnowLoad>();
            snow.Set(0, "S");
            // The snow load takes its prefix on input 0, the panel on input 1 and the roof type on
            // input 2.
            panel.Wire(0, snow, 1);
            Pick(doc, new GH_ENUM_RoofType_ValueList(), snow, 2, ERoofType.rtMonoPitch);
            // Inputs 7, 8 and 9 are p_n = 0.02, v = 0.2 and s_k = 1.25. The extra parameters
            // arrive on input 13.
            snow.Set(7, 0.02); snow.Set(8, 0.2); snow.Set(9, 1.25);
            spec.Wire(0, snow, 13);
            doc.Solve();

            var extra = spec.Value<Structs.AxSnowLoadExtraParams>();
            Assert.Equal((1.1, "Oslo", 2.0, 3.5), (extra.iw_RO, extra.countyName_NO, extra.sk0_NO, extra.sk_maks_NO));
            var sl = snow.Value<Structs.AxSnowLoad>();
            // No input sets a, c_e or c_t, so 200, 1 and 1 are the values the component supplies
            // by itself.
            Assert.Equal(("S", 200.0, 1.0, 1.0, 1.25, 0.02, 0.2), (sl.prefix, sl.a, sl.c_e, sl.c_t, sl.s_k, sl.p_n, sl.v));
            Assert.Same(panel.Value<Structs.AxLoadPanel>(), sl.loadpanelList.Single());
            Assert.Same(extra, sl.extraParams);
        }

        [Fact]
        public void Snow_load_spec_refuses_a_maximum_below_Sk0()
        {
            var doc = Host.NewDocument();
            var spec = doc.Add<GH_SnowLoad_Spec>();
            // Only sk0 = 2.0 is set, so the maximum left at its default is below it and the rule
            // is reported.
            spec.Set(3, 2.0);
            doc.Solve();
            Assert.Contains("Sk_maks >= Sk0 is not fulfilled.", spec.Problems());
        }

        [Fact]
        public void Wind_load_on_a_substructure_of_load_panels()
        {
            var (doc, sender) = SendTests.Sender();
            var panel = Panel(doc);
            var sub = doc.Add<GH_WindLoadSubstructure>();
            sub.Set(0, "Hall");
            panel.Wire(0, sub, 1);
            Pick(doc, new GH_ENUM_WindStructureRoofType_ValueList(), sub, 2, EWindStructureRoofType.FLAT_ROOF);
            Pick(doc, new GH_ENUM_FlatRoofEdgeType_ValueList(), sub, 3, EFlatRoofEdgeType.RES_SHARP);
            Pick(doc, new GH_ENUM_RoofInternalPressure_ValueList(), sub, 5, ERoofInternalPressure.RIP_INTERNALCOEFFICIENTS);
            // The four numbers go to inputs 6 to 9 as X+ 0.2, X- -0.3, Y+ 0.2 and Y- -0.3; the
            // values sent further down confirm this order.
            WireNumber(doc, 0.2, sub, 6); WireNumber(doc, -0.3, sub, 7); WireNumber(doc, 0.2, sub, 8); WireNumber(doc, -0.3, sub, 9);
            Pick(doc, new GH_ENUM_RoofFrictionEffect_ValueList(), sub, 11, ERoofFrictionEffect.RFE_USER_DEFINED);
            // The user-defined friction type reads its value of 0.05 from input 12.
            WireNumber(doc, 0.05, sub, 12);
            sub.Set(13, false);
            var canopy = doc.Add<GH_WindLoadSubstructure>();
            canopy.Set(0, "Canopy");
            panel.Wire(0, canopy, 1);
            Pick(doc, new GH_ENUM_WindStructureRoofType_ValueList(), canopy, 2, EWindStructureRoofType.CANOPY_MONOPITCH);
            // Input 15 set to true makes the canopy multi-span, and input 17 picks its direction,
            // X.
            canopy.Set(13, false); canopy.Set(15, true);
            Pick(doc, new GH_ENUM_XYDirection_ValueList(), canopy, 17, EXYDirection.XYD_X);
            var wind = doc.Add<GH_WindLoad>();
            sub.Wire(0, wind, 0); canopy.Wire(0, wind, 0);
            wind.Set(1, 23.6); wind.Set(2, 1.0); wind.Set(3, 1.0);
            // Inputs 1 to 3 are v_b0, c_season and c_o; input 5 is the terrain category 3.
            // separateLCsForSubstructs comes out false with no input.
            wind.Set(5, 3);
            doc.Solve();

            Assert.True(sub.Problems().Count == 0, Problems(sub));
            var ws = sub.Value<Structs.AxWindSubstructure>();
            Assert.Equal(("Hall", EWindStructureRoofType.FLAT_ROOF, ERoofInternalPressure.RIP_INTERNALCOEFFICIENTS, -0.3), (ws.name, ws.roofType.t, ws.internalPressure.t, ws.mu_cpi_blockage_Xminus));
            Assert.Same(panel.Value<Structs.AxLoadPanel>(), ws.loadpanelList.Single());
            var wl = wind.Value<Structs.AxWindLoad>();
            Assert.Equal((23.6, 1.0, 1.0, 3, false), (wl.v_b0, wl.c_season, wl.c_o, wl.terrainCategory_plusX, wl.separateLCsForSubstructs));
            // The substructures are kept in the order they were wired into input 0: the hall
            // first, then the canopy.
            Assert.Equal(new[] { ws, canopy.Value<Structs.AxWindSubstructure>() }, wl.substructures);

            // The panel goes to input 17 of the load case and the wind load to input 22.
            var lc = LoadCase(doc, "Wind");
            panel.Wire(0, lc, 17); wind.Wire(0, lc, 22);
            lc.Wire(0, sender, 7);
            doc.Send(sender);
            var model = doc.Send(sender);

            // The wind parameters and the substructure on its load panel are sent, and the wind cases made without an error;
            // sent again, the substructures replace the first ones. The multi-span canopy carries its direction (an X axis goes as ROOF_MULTI_SPAN_DIR_Y).
            Assert.Empty(sender.Out(0));
            Assert.Equal(23.6, model.WindLoad.Params_V171.v_b0);
            // held[0] is the hall and held[1] the canopy, in the same order as the wind load's
            // substructures.
            var held = Host.Held(model.WindLoad);
            Assert.Equal(2, held.Count);
            var sent = (RWindSubStructParams)held[0].Args[0];
            Assert.Equal(("Hall", 0.05, 0.2, -0.3, 0.2, -0.3), (sent.Name, sent.CustomFriction, sent.cpi_Xp, sent.cpi_Xm, sent.cpi_Yp, sent.cpi_Ym));
            // The second argument of the call is the list of AxisVM ids of the panel the
            // substructure lies on.
            Assert.Equal(panel.Value<Structs.AxLoadPanel>().axisid, (int[])held[0].Args[1]);
            var sentCanopy = (RWindSubStructParams)held[1].Args[0];
            Assert.Equal(("Canopy", ELongBoolean.lbTrue, ERoofMultiSpanDir.ROOF_MULTI_SPAN_DIR_Y), (sentCanopy.Name, sentCanopy.IsMultiSpan, sentCanopy.MultiSpanDir));
        }

        [Fact]
        public void Wind_substructure_warns_on_what_its_roof_and_pressure_types_need()
        {
            var doc = Host.NewDocument();
            var sub = doc.Add<GH_WindLoadSubstructure>();
            sub.Set(0, "Wall");
            Panel(doc).Wire(0, sub, 1);
            // A freestanding wall with the undefined internal pressure type and input 13 set to
            // true. Four separate messages are expected from one solve.
            Pick(doc, new GH_ENUM_WindStructureRoofType_ValueList(), sub, 2, EWindStructureRoofType.WST_FREESTANDINGWALL);
            Pick(doc, new GH_ENUM_RoofInternalPressure_ValueList(), sub, 5, ERoofInternalPressure.RIP_UNDEFINED);
            sub.Set(13, true);
            doc.Solve();

            Assert.Contains("X+, X-, Y+, Y- parameters need to be filled in case of the selected roof type and/or internal pressure type.", sub.Problems());
            Assert.Contains("Internal pressure is set to type 'Undefined'. Choose a valid type instead.", sub.Problems());
            Assert.Contains("The value of relative elevation must be defined.", sub.Problems());
            Assert.Contains("The solidity factor (phi) must be defined for free standing walls.", sub.Problems());
        }

        // ---- Sent to AxisVM ----

        /// <summary>An AXISVM Load Case of this name, for loads to be wired into.</summary>
        static GH_LC LoadCase(GH_Document doc, string name)
        {
            // The name goes to input 0. Input 1, the load case type, is fed through WireList
            // rather than Pick, so the tests here select no particular type.
            var lc = doc.Add<GH_LC>();
            lc.Set(0, name);
            doc.WireList(new GH_ENUM_LoadCaseType_ValueList(), lc, 1);
            return lc;
        }

        [Fact]
        public void Sends_nodal_masses_and_a_fault_and_thermal_load_on_a_beam()
        {
            var (doc, sender) = SendTests.Sender();
            var points = doc.Add<GH_AxPoint>();
            // Two points at the beam's ends both go to input 0, so the nodal mass component
            // produces a mass for each.
            points.Set(0, new Point3d(0, 0, 0), new Point3d(6, 0, 0));
            var beam = Beam(doc, new Point3d(0, 0, 0), new Point3d(6, 0, 0));
            var mass = doc.Add<GH_NM>();
            points.Wire(0, mass, 0);
            Xyz(doc, 10, 20, 30).Wire(0, mass, 1);
            var fault = doc.Add<GH_LF>();
            beam.Wire(0, fault, 0);
            fault.Set(1, 0.001);
            var thermal = doc.Add<GH_TL>();
            beam.Wire(0, thermal, 0);
            // Tref is 0 on input 3, with Ttop = 20 and Tbot = -20 on inputs 5 and 6, applied in Z.
            thermal.Set(3, 0.0); thermal.Set(5, 20.0); thermal.Set(6, -20.0);
            Pick(doc, new GH_ENUM_Axis_ValueList(), thermal, 7, EAxis.A_Z);
            var lc = LoadCase(doc, "Mixed");
            // The load case takes masses on input 4, faults on input 9 and thermal loads on input
            // 24. The sender takes points on input 1, lines on input 2 and load cases on input 7.
            mass.Wire(0, lc, 4); fault.Wire(0, lc, 9); thermal.Wire(0, lc, 24);
            points.Wire(0, sender, 1);
            beam.Wire(0, sender, 2);
            lc.Wire(0, sender, 7);

            var model = doc.Send(sender);

            Assert.Equal("Mixed", model.LoadCases.get_Name(1));
            var loads = Host.Held(model.Loads);
            var masses = loads.Where(l => l.Kind == "AddNodalMass").Select(l => l.Args.OfType<RNodalMass>().Single()).ToList();
            // The masses land on nodes 1 and 2. They are sorted first, so the order in which they
            // were sent does not matter.
            Assert.Equal(new[] { 1, 2 }, masses.Select(m => m.Node).OrderBy(n => n));
            Assert.All(masses, m => Assert.Equal(30.0, m.Mz));
            // Apart from the masses, the calls come in the order fault, then thermal.
            Assert.Equal(new[] { "AddBeamFault", "AddBeamThermal" }, loads.Where(l => l.Kind != "AddNodalMass").Select(l => l.Kind));
            // The count of 2 covers the fault and the thermal load only; the two nodal masses are
            // not counted among the case's loads.
            Assert.Equal(2, model.LoadCases.get_LoadCount(1));
            Assert.Equal(0.001, loads.Single(l => l.Kind == "AddBeamFault").Args.OfType<RLoadBeamFault>().Single().DL);
            var t = loads.Single(l => l.Kind == "AddBeamThermal").Args.OfType<RLoadBeamThermal>().Single();
            Assert.Equal((20.0, -20.0, EAxis.A_Z), (t.Ttop, t.Tbot, t.Axis));
        }

        [Fact]
        public void Sends_loads_on_a_mesh_domain_and_on_a_load_panel()
        {
            var (doc, sender) = SendTests.Sender();
            var plate = Plate(doc);
            var material = doc.Add<GH_mat_Text>();
            material.Set(1, "C25/30");
            // The plate gets a material on input 3 before it is sent through sender input 5.
            material.Wire(0, plate, 3);
            var dcl = doc.Add<GH_DCL>();
            plate.Wire(0, dcl, 0);
            Pick(doc, new GH_ENUM_System_ValueList(), dcl, 2, ESystem.S_GLOBAL);
            dcl.Set(3, new Point3d(1, 1, 0));
            Xyz(doc, 0, 0, -12).Wire(0, dcl, 4);
            // The canopy edge type is picked through the Panel helper. Inputs 8, 9 and 10 give the
            // special edge its height 1.2, angle 15 and width 0.8.
            var panel = Panel(doc, ELoadPanelEdgeType.E_LPET_CANOPYREF);
            panel.Set(6, 2); panel.Set(8, 1.2); panel.Set(9, 15.0); panel.Set(10, 0.8);
            var corner = doc.Add<GH_AxPoint>();
            corner.Set(0, new Point3d(6, 4, 0));
            // The panel loads both the corner point and the plate, which is how the node, line and
            // domain lists checked below come about.
            corner.Wire(0, panel, 11); plate.Wire(0, panel, 11);
            var pal = doc.Add<GH_PAL>();
            panel.Wire(0, pal, 0);
            Pick(doc, new GH_ENUM_DistributionType_ValueList(), pal, 2, EDistributionType.DY_GLOBAL);
            Pick(doc, new GH_ENUM_LoadDistributionType_ValueList(), pal, 3, ELoadDistributionType.LDT_CONSTANT);
            Pick(doc, new GH_ENUM_Axis_ValueList(), pal, 4, EAxis.A_Z);
            pal.Set(10, -1.0);
            var dpll = doc.Add<GH_DPLL>();
            plate.Wire(0, dpll, 0);
            dpll.Set(3, new PolylineCurve(new[] { new Point3d(0.5, 1, 0), new Point3d(2, 1, 0), new Point3d(3.5, 1.5, 0) }));
            Pick(doc, new GH_ENUM_DistributionType_ValueList(), dpll, 5, EDistributionType.DY_GLOBAL);
            Xyz(doc, 0, 0, -4).Wire(0, dpll, 6);
            var lc = LoadCase(doc, "Surface");
            // Load case inputs: 11 for domain concentrated loads, 16 for domain polylines, 17 for
            // panels and 18 for panel area loads.
            dcl.Wire(0, lc, 11); dpll.Wire(0, lc, 16); panel.Wire(0, lc, 17); pal.Wire(0, lc, 18);
            plate.Wire(0, sender, 5);
            corner.Wire(0, sender, 1);
            lc.Wire(0, sender, 7);

            var model = doc.Send(sender);

            var loads = Host.Held(model.Loads);
            Assert.Empty(sender.Out(0));
            // The calls come concentrated, then panel, then polyline, which is not the order of
            // their load case inputs.
            Assert.Equal(new[] { "AddDomainConcentrated", "AddLoadPanelLinear_V162", "AddDomainPolyLine" }, loads.Select(l => l.Kind));
            Assert.Equal(3, model.LoadCases.get_LoadCount(1));
            var point = loads[0].Args.OfType<RLoadDomainConcentrated>().Single();
            // The domain id is the first AxisVM domain id of the plate, and the position (1, 1)
            // arrives as x and y.
            Assert.Equal((plate.Value<Structs.AxisMesh>().axisid_domain[0], 1.0, 1.0, -12.0, ESystem.S_GLOBAL), (point.DomainId, point.x, point.y, point.Fz, point.SystemGLR));
            var area = loads[1].Args.OfType<RLoadPanelLinear_V162>().Single();
            Assert.Equal((panel.Value<Structs.AxLoadPanel>().axisid.Single(), -1.0), (area.LoadPanelId, area.P3));
            // The panel loads the point's node, the plate's lines and its domain.
            var loadsOn = (AxisVM.Standin.StandinObject)model.LoadPanels[area.LoadPanelId];
            var mesh = plate.Value<Structs.AxisMesh>();
            Assert.Equal(corner.Value<Structs.AxisPoint>().axisid_point, ((object[])loadsOn.StdValues["#Nodes"])[0]);
            Assert.Equal(mesh.axisid_line, ((object[])loadsOn.StdValues["#Lines"])[0]);
            Assert.Equal(mesh.axisid_domain, ((object[])loadsOn.StdValues["#Domains"])[0]);
            // The panel is sent with automatic member finding off, because it lists its members
            // explicitly.
            Assert.Equal(ELongBoolean.lbFalse, model.LoadPanels[area.LoadPanelId].Auto);
            // Its second edge gets the canopy edge type, with its height, angle and width.
            var edge = (RLoadPanelEdgeParams)((object[])loadsOn.StdValues["#EdgeParameters|2"])[0];
            Assert.Equal((ELoadPanelEdgeType.E_LPET_CANOPYREF, 1.2, 15.0, 0.8), (edge.LoadPanelEdgeType, edge.h, edge.Alpha, edge.b_1));
            // The polyline load carries the normal of the plate's domain, and its own two segments;
            // the panel's contour keeps its four sides.
            var poly = loads[2].Args.OfType<RLoadDomainPolyLine>().Single();
            // The plate lies in the XY plane, so its normal is Z; the absolute value accepts
            // either sign.
            Assert.Equal((0.0, 0.0, 1.0), (poly.Nx, poly.Ny, Math.Abs(poly.Nz)));
            // The polyline load is sent as its two segments, and the panel contour as its four
            // sides.
            Assert.Equal(2, Host.Held(loads[2].Args[0]).Count);
            Assert.Equal(4, Host.Held(Host.Held(model.LoadPanels).Single().Args[0]).Count);
        }

        /// <summary>
        /// The V5p0 sender sends a V5p0 domain polyline load given by its normal alone, beside a
        /// domain of the model, with that normal.
        /// </summary>
        [Fact]
        public void V5p0_domain_polyline_load_by_its_normal_is_sent_beside_a_domain()
        {
            // No Beam call runs in this test, so AxisVM is registered here directly.
            Host.RegisterAxisVM();
            var doc = Host.NewDocument();
            var settings = doc.Add<GH_AxisSettings_OBSOLETE_V5p0>();
            // The obsolete settings component gets true on input 0 and is wired into sender input
            // 0 below.
            settings.Set(0, true);
            var material = doc.Add<GH_mat_Text_OBSOLETE_V5p0>();
            material.Set(1, "C25/30");
            var domain = doc.Add<GH_AxDomain_OBSOLETE_V5p0>();
            domain.Set(0, Rectangle(6, 4)); domain.Set(1, "ST_PLATE"); domain.Set(2, 0.2);
            material.Wire(0, domain, 3);
            var dpll = doc.Add<GH_DPLL_OBSOLETE_V5p0>();
            // Input 2 holds the normal and no mesh is wired, so the load is defined by its normal
            // alone.
            dpll.Set(2, new Vector3d(0, 0, 1));
            dpll.Set(3, new PolylineCurve(new[] { new Point3d(1, 1, 0), new Point3d(5, 1, 0) }));
            Pick(doc, new GH_ENUM_DistributionType_ValueList(), dpll, 4, EDistributionType.DY_GLOBAL);
            Xyz(doc, 0, 0, -4).Wire(0, dpll, 5);
            var lc = doc.Add<GH_LC_OBSOLETE_V5p0>();
            // The obsolete load case input is looked up by name rather than by index.
            dpll.Wire(0, lc, lc.Params.IndexOfInputParam("AxDomainPolyLineLoads"));
            // The document is solved until the domain and the load case both have output; only
            // then is the sender added.
            doc.Solve(() => domain.Out(0).Count > 0 && lc.Out(0).Count > 0);
            var sender = doc.Add<GrassHopperToAxisVMComponent_OBSOLETE_V5p0>();
            settings.Wire(0, sender, 0);
            domain.Wire(0, sender, 6);
            lc.Wire(0, sender, 7);
            // Expiring the sender makes the next solve send. The wait ends once the kept model
            // holds the one domain.
            sender.ExpireSolution(false);
            doc.Solve(() => sender.KeptModel() is AxisVMModel m && m.Domains.Count == 1);

            var model = sender.KeptModel();
            var poly = Host.Held(model.Loads).SelectMany(l => l.Args.OfType<RLoadDomainPolyLine>()).ToList();
            // The failure text lists every held load kind and the sender's errors, so a miss shows
            // what was sent instead.
            Assert.True(poly.Count == 1 && poly[0].Nz == 1, "loads: " + string.Join(", ", Host.Held(model.Loads).Select(l => l.Kind)) + " | errors: " + string.Join("; ", sender.Out(0)));
        }

        [Fact]
        public void Domain_area_and_fluid_loads_left_unwired_send_global_type_and_Z()
        {
            var (doc, sender) = SendTests.Sender();
            var plate = Plate(doc);
            var fluid = doc.Add<GH_DFL>();
            plate.Wire(0, fluid, 0);
            // The fluid load gets coordinates 0 and 3 with intensities 30 and 0 but no direction.
            // The assertion below expects Z to be sent.
            fluid.Set(3, 0.0); fluid.Set(4, 3.0); fluid.Set(5, 30.0); fluid.Set(6, 0.0);
            var linear = doc.Add<GH_DAL_Extended>();
            plate.Wire(0, linear, 0);
            Pick(doc, new GH_ENUM_DistributionType_ValueList(), linear, 3, EDistributionType.DY_GLOBAL);
            Pick(doc, new GH_ENUM_LoadDistributionType_ValueList(), linear, 4, ELoadDistributionType.LDT_LINEAR);
            // The three reference points (0, 0), (4, 0) and (0, 2) are distinct. The intensities
            // -1, -2 and -3 go to inputs 9 to 11, and no axis is picked.
            linear.Set(6, new Point3d(0, 0, 0)); linear.Set(7, new Point3d(4, 0, 0)); linear.Set(8, new Point3d(0, 2, 0));
            linear.Set(9, -1.0); linear.Set(10, -2.0); linear.Set(11, -3.0);
            var polygon = doc.Add<GH_DAL_Extended>();
            plate.Wire(0, polygon, 0);
            // The polygon load gets only a 1 by 1 square and an intensity. Its distribution type
            // is left unset and is expected to be sent as global.
            polygon.Set(2, Rectangle(1, 1));
            polygon.Set(11, -2.5);
            // The V5p0 twin keeps the same fallbacks.
            var old = doc.Add<GH_DAL_Extended_OBSOLETE_V5p0>();
            // The obsolete twin is wired to an empty obsolete domain on input 1 and is not wired
            // into the load case; only its output struct is checked.
            doc.Add<GH_AxDomain_OBSOLETE_V5p0>().Wire(0, old, 1);
            old.Set(11, -2.5);
            var lc = LoadCase(doc, "Unwired");
            // Both area loads share load case input 14, and the fluid load uses input 15.
            fluid.Wire(0, lc, 15); linear.Wire(0, lc, 14); polygon.Wire(0, lc, 14);
            plate.Wire(0, sender, 5);
            lc.Wire(0, sender, 7);

            var model = doc.Send(sender);

            var loads = Host.Held(model.Loads);
            Assert.Empty(sender.Out(0));
            Assert.Equal(EAxis.A_Z, loads.First(l => l.Kind == "AddDomainFluid").Args.OfType<RLoadDomainFluid>().Single().Direction);
            var area = loads.First(l => l.Kind == "AddDomainLinear").Args.OfType<RLoadDomainLinear>().Single();
            Assert.Equal((EAxis.A_Z, ELoadDistributionType.LDT_LINEAR), (area.Component, area.LoadDistributionType));
            var poly = loads.First(l => l.Kind == "AddDomainPolyArea").Args.OfType<RLoadDomainPolyArea>().Single();
            Assert.Equal(EDistributionType.DY_GLOBAL, poly.DistributionType);
            var twin = old.Value<Structs.AxDomainPanelAreaLoad_OBSOLETE_V5p0>();
            Assert.Equal((EDistributionType.DY_GLOBAL, EAxis.A_Z), (twin.distrType.t, twin.dir.t));
        }
    }
}
