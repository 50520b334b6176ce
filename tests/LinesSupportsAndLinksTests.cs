// Lines, supports and links: one short test per component, inputs set or wired as a user would,
// the output read; then the checks these components make on empty or wrong inputs.
using System.Linq;
using AxisVM;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Xunit;

namespace GrassHopperToAxisVM.Tests
{
    /// <summary>
    /// Each fact builds its own Grasshopper document, either bare from Host.NewDocument or with a
    /// sender from SendTests.Sender, so no state passes between tests. Components are added, inputs
    /// are set by index or wired from value lists, and the document is solved. Then outputs,
    /// runtime messages or the calls held on the AxisVM model are read back. The static helpers
    /// below build the inputs that recur: lines, six-value sets, a steel beam and a 2 m square
    /// mesh.
    /// </summary>
    public class LinesSupportsAndLinksTests
    {
        /// <summary>An AXISVM Line of type simple line.</summary>
        static GH_AxLine Line(GH_Document doc, Point3d a, Point3d b)
        {
            // Input 0 takes the curve and input 3 takes the line type from a value list. Callers
            // wire the returned component's output 0 into links, supports and the sender, so one
            // line component can feed several others in the same test.
            var line = doc.Add<GH_AxLine>();
            line.Set(0, new LineCurve(new Line(a, b)));
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 3, "LT_SIMPLELINE");
            return line;
        }

        /// <summary>Six values (x, y, z, xx, yy, zz; the rest 0) for stiffnesses, nonlinearity types or spring characteristic indices.</summary>
        static GH_XYZXXYYZZ Six(GH_Document doc, params double[] values)
        {
            var six = doc.Add<GH_XYZXXYYZZ>();
            // Values go to inputs in the order given, so Six(doc, 2, 2, 1) sets x = 2, y = 2 and z
            // = 1 and leaves xx, yy and zz unset; more than six values would reach inputs past zz.
            for (int i = 0; i < values.Length; i++) six.Set(i, values[i]);
            return six;
        }

        /// <summary>A 6 m Line - Extended beam of S 235 and I 120 along X from the origin.</summary>
        static GH_LineExtended Beam(GH_Document doc)
        {
            // The material and section come from text components whose output 0 feeds beam inputs
            // 1 and 4; the send tests later require both to become positive indices in the model.
            var material = doc.Add<GH_mat_Text>();
            material.Set(1, "S 235");
            var section = doc.Add<GH_sec_Text>();
            section.Set(2, "I 120");
            var beam = doc.Add<GH_LineExtended>();
            beam.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(6, 0, 0))));
            material.Wire(0, beam, 1);
            section.Wire(0, beam, 4);
            doc.WireList(new GH_ENUM_LineType_ValueList(), beam, 6, "LT_BEAM");
            // The orientation list is wired with no item named, so the beam takes whatever value
            // that list gives by itself.
            doc.WireList(new GH_ENUM_MemberLocXOrientation_ValueList(), beam, 9);
            return beam;
        }

        /// <summary>
        /// Four vertices at (0,0), (2,0), (2,2) and (0,2) lie in the XY plane, with one quad face
        /// through them in that order; the send test expects exactly these four nodes and one
        /// four-sided surface from it.
        /// </summary>
        static Mesh Square()
        {
            var mesh = new Mesh();
            mesh.Vertices.Add(0.0, 0.0, 0.0); mesh.Vertices.Add(2.0, 0.0, 0.0); mesh.Vertices.Add(2.0, 2.0, 0.0); mesh.Vertices.Add(0.0, 2.0, 0.0);
            mesh.Faces.AddFace(0, 1, 2, 3);
            return mesh;
        }

        // ---- Lines ----

        [Fact]
        public void Line_Extended_splits_a_polyline_and_fills_timber_defaults()
        {
            var doc = Host.NewDocument();
            var line = doc.Add<GH_LineExtended>();
            // Three points make two segments: (0,0,0) to (2,0,0), and (2,0,0) to (2,3,0).
            line.Set(0, new PolylineCurve(new[] { new Point3d(0, 0, 0), new Point3d(2, 0, 0), new Point3d(2, 3, 0) }));
            line.Set(2, 2);            // service class 2: kdef 0.8 when kdef is empty
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 6, "LT_SIMPLELINE");
            line.Set(7, false);
            doc.WireList(new GH_ENUM_MemberLocXOrientation_ValueList(), line, 9);
            doc.Solve();

            var l = line.Value<Structs.AxisLine>();
            Assert.Equal(ELineType.LT_SIMPLELINE, l.lineType.t);
            // The end points show the split: the first curve ends at (2,0,0) and the second at
            // (2,3,0), one curve per polyline segment.
            Assert.Equal(new[] { new Point3d(2, 0, 0), new Point3d(2, 3, 0) }, l.line.Select(c => c.PointAtEnd));
            Assert.Equal((2, 0.8, false), (l.serviceClass, l.kdef, l.createMember));
        }

        [Fact]
        public void Line_Extended_beam_without_a_cross_section_gives_nothing_and_warns_of_a_rib_domain_eccentricity()
        {
            var doc = Host.NewDocument();
            var line = doc.Add<GH_LineExtended>();
            line.Set(0, new LineCurve(new Line(new Point3d(0, 0, 0), new Point3d(1, 0, 0))));
            doc.WireList(new GH_ENUM_LineType_ValueList(), line, 6, "LT_BEAM");
            doc.WireList(new GH_ENUM_MemberLocXOrientation_ValueList(), line, 9);
            var ecc = doc.Add<GH_AxLineExcentricity>();
            // Both ends take the rib eccentricity type, which a beam line type does not allow.
            doc.WireList(new GH_ENUM_LEccType_ValueList(), ecc, 0, "EccentricityType_Rib");
            doc.WireList(new GH_ENUM_LEccType_ValueList(), ecc, 1, "EccentricityType_Rib");
            // The eccentricity output feeds input 13 of the line component, the same slot the send
            // test uses for an eccentric beam.
            ecc.Wire(0, line, 13);
            doc.Solve();

            // The missing cross-section leaves output 0 with no item, yet the eccentricity warning
            // is still raised, so that check is not skipped when the cross-section is missing.
            Assert.Empty(line.Out(0));
            var warnings = line.RuntimeMessages(GH_RuntimeMessageLevel.Warning);
            Assert.Contains("Cross-Section input is required for the selected line type.", warnings);
            Assert.Contains("Eccentricity type RibDomain is valid only for Rib line type.", warnings);
        }

        [Fact]
        public void Line_Eccentricity_holds_its_types_and_offsets()
        {
            var doc = Host.NewDocument();
            var ecc = doc.Add<GH_AxLineExcentricity>();
            doc.WireList(new GH_ENUM_LEccType_ValueList(), ecc, 0, "EccentricityType_CustomOffset");
            doc.WireList(new GH_ENUM_LEccType_ValueList(), ecc, 1, "EccentricityType_CustomOffset");
            // Inputs 5 to 8 read back as start y, start z, end y and end z: here 0.1 lands in
            // start y and -0.2 in end z, and the two unset offsets read 0.
            ecc.Set(5, 0.1); ecc.Set(8, -0.2);
            doc.Solve();

            var e = ecc.Value<Structs.AxLineEccentricity>();
            Assert.Equal((ELEEccType.EccentricityType_CustomOffset, ELEEccType.EccentricityType_CustomOffset), (e.startEccentricityType.t, e.endEccentricityType.t));
            Assert.Equal((0.1, 0.0, 0.0, -0.2), (e.startEccentricity_Y, e.startEccentricity_Z, e.endEccentricity_Y, e.endEccentricity_Z));
            // Custom types on both ends, with a nonzero offset on each end, leave the component
            // with no message at all.
            Assert.Empty(ecc.Problems());
        }

        [Fact]
        public void Line_Eccentricity_warns_of_a_custom_end_without_offsets_and_of_a_lone_rib_domain_end()
        {
            var doc = Host.NewDocument();
            var ecc = doc.Add<GH_AxLineExcentricity>();
            // A rib start with a custom end breaks two rules at once: rib must be set on both
            // ends, and a custom end needs a nonzero y or z.
            doc.WireList(new GH_ENUM_LEccType_ValueList(), ecc, 0, "EccentricityType_Rib");
            doc.WireList(new GH_ENUM_LEccType_ValueList(), ecc, 1, "EccentricityType_CustomOffset");
            doc.Solve();

            var warnings = ecc.RuntimeMessages(GH_RuntimeMessageLevel.Warning);
            Assert.Contains("Both the start and end eccentricity type must be RibDomain.", warnings);
            Assert.Contains("End eccentricity type is custom, but the y, z eccentricity values are both zero.", warnings);
            Assert.Single(ecc.Out(0));   // the checks only warn
            // The text form of the result says nothing of an alignment point for these types.
            Assert.DoesNotContain("alignment point", ecc.Value<Structs.AxLineEccentricity>().ToString());
        }

        [Fact]
        public void Eccentricity_Releases_keep_the_hinged_DOFs_and_the_link_position()
        {
            var doc = Host.NewDocument();
            var releases = doc.Add<GH_AxEccReleases>();
            // Index 3 maps to the xx field, which matches the x, y, z, xx, yy, zz order of inputs
            // 0 to 5.
            doc.WireList(new GH_ENUM_ReleaseType_ValueList(), releases, 3, "ERT_HINGED");
            // Input 6 picks how the position is given and input 7 gives it; with RPT_Ratio, the
            // 0.3 is kept unchanged as pos.
            doc.WireList(new GH_ENUM_ReleasePosType_ValueList(), releases, 6, "RPT_Ratio");
            releases.Set(7, 0.3);
            doc.Solve();

            var r = releases.Value<Structs.AxEccReleases>();
            Assert.Equal(EReleaseType.ERT_HINGED, r.xx.t);
            Assert.Equal((EReleasePosType.RPT_Ratio, 0.3), (r.posType.t, r.pos));
        }

        [Fact]
        public void Eccentricity_Releases_all_rigid_give_nothing()
        {
            var doc = Host.NewDocument();
            var releases = doc.Add<GH_AxEccReleases>();
            // With inputs 0 to 5 all rigid, no degree of freedom is released, and the component
            // treats that as nothing to build.
            for (int i = 0; i < 6; i++) doc.WireList(new GH_ENUM_ReleaseType_ValueList(), releases, i, "ERT_RIGID");
            doc.Solve();
            Assert.Empty(releases.Out(0));
            Assert.Contains("Every DOF has rigid release type.", releases.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
        }

        // ---- Supports ----

        [Fact]
        public void Old_line_support_reads_the_type_its_value_list_sets()
        {
            var doc = Host.NewDocument();
            var line = doc.Add<GH_AxLine_OBSOLETE_V5p0>();
            line.Set(0, new Line(new Point3d(0, 0, 0), new Point3d(5, 0, 0)));
            var support = doc.Add<GH_LS_OBSOLETE_V5p0>();
            line.Wire(0, support, 0);
            // The edge support in the next test shows the domain error that a domain-requiring
            // type raises; the beam Pasternak type wired here must not raise it.
            doc.WireList(new GH_ENUM_LineSupportType_ValueList(), support, 3, "LST_PASTERNAK_BEAM");
            Six(doc, 1000).Wire(0, support, 4);
            doc.Solve();

            Assert.DoesNotContain("Domain(s) need to be defined for the selected line support type.", support.RuntimeMessages(GH_RuntimeMessageLevel.Error));
        }

        [Fact]
        public void Line_Support_checks_the_line_type_the_domain_and_the_resistances()
        {
            var doc = Host.NewDocument();
            // The helper gives a simple line, which the rib Pasternak type set on input 3 rejects.
            var line = Line(doc, new Point3d(0, 0, 0), new Point3d(5, 0, 0));
            var support = doc.Add<GH_LS>();
            line.Wire(0, support, 0);
            doc.WireList(new GH_ENUM_LineSupportType_ValueList(), support, 3, "LST_PASTERNAK_RIB");
            Six(doc, 1000).Wire(0, support, 4);
            // With input 6 true, the component asks for resistances for the nonlinear types on
            // input 7, and none are wired.
            support.Set(6, true);
            Six(doc, 1).Wire(0, support, 7);   // tension only in x, without resistances
            // A second support on the same line has an edge type and no domain, and it shows the
            // domain error on its own component.
            var edge = doc.Add<GH_LS>();
            line.Wire(0, edge, 0);
            doc.WireList(new GH_ENUM_LineSupportType_ValueList(), edge, 3, "LST_EDGE_GLOB");
            Six(doc, 1000).Wire(0, edge, 4);
            doc.Solve();

            var errors = support.RuntimeMessages(GH_RuntimeMessageLevel.Error);
            Assert.Contains("Line type must be rib for the selected line support type.", errors);
            Assert.Contains("Define the resistance for nonlinear components.", errors);
            Assert.Contains("Domain(s) need to be defined for the selected line support type.", edge.RuntimeMessages(GH_RuntimeMessageLevel.Error));
        }

        [Fact]
        public void Nodal_Support_Extended_takes_spring_characteristic_indices_and_a_reference_id()
        {
            var doc = Host.NewDocument();
            // Three GH_NS_Extended components share this one point, and each shows one input path:
            // characteristic indices, a reference id, or an isolator index.
            var point = doc.Add<GH_AxPoint>();
            point.Set(0, new Point3d(1, 1, 0));
            var support = doc.Add<GH_NS_Extended>();
            point.Wire(0, support, 0);
            doc.WireList(new GH_ENUM_NodalSupportType_ValueList(), support, 1, "ENST_General");
            // Inputs x, y, z, xx, yy and zz get 2, 2, 2, 4, 4 and 3 and feed input 7, so scZ reads
            // 2, scXX reads 4 and scZZ reads 3.
            Six(doc, 2, 2, 2, 4, 4, 3).Wire(0, support, 7);
            var plain = doc.Add<GH_NS_Extended>();
            point.Wire(0, plain, 0);
            doc.WireList(new GH_ENUM_NodalSupportType_ValueList(), plain, 1, "ENST_General");
            // Input 8 gets the integer 3, which is read back as reference.axisid.
            plain.Set(8, 3);
            var isolator = doc.Add<GH_NS_Extended>();
            point.Wire(0, isolator, 0);
            doc.WireList(new GH_ENUM_NodalSupportType_ValueList(), isolator, 1, "NODALSUPPORT_SEISMIC_ISOLATOR");
            // Input 10 gets 5, which the isolator type shows in its text as characteristic #5.
            isolator.Set(10, 5);
            doc.Solve();

            var ns = support.Value<Structs.AxisNodalSupport>();
            Assert.Equal(ENodalSupportType.ENST_General, ns.supportType.t);
            // The point arrives wrapped: ns.point.point is a collection that holds the single
            // point from the point component.
            Assert.Equal(new Point3d(1, 1, 0), ns.point.point.Single());
            Assert.Equal((2, 4, 3), (ns.springChars.scZ.axisid, ns.springChars.scXX.axisid, ns.springChars.scZZ.axisid));
            // A support given no characteristics keeps the defaults, not those of another one;
            // a reference given by its id keeps the id.
            var other = plain.Value<Structs.AxisNodalSupport>();
            Assert.Equal((Structs.AxSpringCharacteristics.Default.axisid, 3), (other.springChars.scZ.axisid, other.reference.axisid));
            // An isolator support tells its isolator characteristic.
            Assert.Contains("Isolator characteristic #5", isolator.Value<Structs.AxisNodalSupport>().ToString());
        }

        [Fact]
        public void Nodal_Support_Extended_wants_the_first_surface_before_the_second()
        {
            var doc = Host.NewDocument();
            var point = doc.Add<GH_AxPoint>();
            point.Set(0, new Point3d(0, 0, 0));
            // The mesh is wired only to input 4; the component's error asks for the first surface
            // input to be filled instead.
            var mesh = doc.Add<GH_AxMesh>();
            mesh.Set(0, Square());
            var support = doc.Add<GH_NS_Extended>();
            point.Wire(0, support, 0);
            doc.WireList(new GH_ENUM_NodalSupportType_ValueList(), support, 1, "NODALSUPPORT_EDGE_RELATIVE");
            mesh.Wire(0, support, 4);
            doc.Solve();

            Assert.Contains("AxSurface1 requires an input. Either move the input data of AxSurface2 into AxSurface1 or connect an other surface to AxSurface1.",
                support.RuntimeMessages(GH_RuntimeMessageLevel.Error));
        }

        [Fact]
        public void Surface_Support_without_mesh_or_domain_is_an_error()
        {
            var doc = Host.NewDocument();
            var stiffness = doc.Add<GH_XYZ>();
            // Index 2 of GH_XYZ is z; the send test reads this same 5000 back as the z stiffness.
            stiffness.Set(2, 5000.0);
            var support = doc.Add<GH_SurfS>();
            // Only the stiffness is wired, into input 2. Input 0, where the send test wires the
            // mesh, stays empty.
            stiffness.Wire(0, support, 2);
            doc.Solve();

            // The abort returns: no support is built, and the error is on the component.
            Assert.Contains("AxMesh or AxDomain requires an input.", support.RuntimeMessages(GH_RuntimeMessageLevel.Error));
            Assert.Empty(support.Out(0));
        }

        // ---- Links, rigid elements, springs ----

        [Fact]
        public void Line_to_Line_Link_holds_its_four_lines_and_interface()
        {
            var doc = Host.NewDocument();
            // The four lines close a 4 by 1 rectangle: the master on y = 0, the slave on y = 1,
            // and the start and end lines across the short sides at x = 0 and x = 4.
            var master = Line(doc, new Point3d(0, 0, 0), new Point3d(4, 0, 0));
            var slave = Line(doc, new Point3d(0, 1, 0), new Point3d(4, 1, 0));
            var start = Line(doc, new Point3d(0, 0, 0), new Point3d(0, 1, 0));
            var end = Line(doc, new Point3d(4, 0, 0), new Point3d(4, 1, 0));
            var link = doc.Add<GH_LLLink>();
            // Inputs 0 to 3 take the master, slave, start and end lines in that order, matching
            // line, slaveLine, masterStartLink and masterEndLink below.
            master.Wire(0, link, 0); slave.Wire(0, link, 1); start.Wire(0, link, 2); end.Wire(0, link, 3);
            doc.WireList(new GH_ENUM_BeamRibDistrType_ValueList(), link, 4);
            link.Set(5, 0.25);
            Six(doc, 1e5, 1e5, 1e5).Wire(0, link, 6);
            Six(doc, 1).Wire(0, link, 8);    // nonlinear types while Nonlinearity is off: a remark
            doc.Solve();

            var ll = link.Value<Structs.AxLink>();
            // Assert.Same requires the link to hold the very AxisLine objects that each line
            // component outputs, not equal copies.
            Assert.Same(master.Value<Structs.AxisLine>(), ll.line);
            Assert.Same(slave.Value<Structs.AxisLine>(), ll.slaveLine);
            Assert.Same(start.Value<Structs.AxisLine>(), ll.masterStartLink);
            Assert.Same(end.Value<Structs.AxisLine>(), ll.masterEndLink);
            // Input 5 is read back as position. isNonlinear stays false because nonlinearity was
            // never switched on, even though types were given on input 8.
            Assert.Equal((0.25, 1e5, false), (ll.position, ll.stiffnesses.z, ll.isNonlinear));
            Assert.Contains("Nonlin. types are considered only if Nonlinearity input is true.", link.RuntimeMessages(GH_RuntimeMessageLevel.Remark));
        }

        [Fact]
        public void Node_to_Node_Link_refuses_a_master_point_other_than_1_or_2_and_a_local_system_without_reference()
        {
            var doc = Host.NewDocument();
            var line = Line(doc, new Point3d(0, 0, 0), new Point3d(0, 0, 1));
            var link = doc.Add<GH_NNLink>();
            line.Wire(0, link, 0);
            link.Set(1, 3);
            // S_LOCAL is chosen with no reference wired. Both errors are asserted together, so the
            // master point check does not hide this one.
            doc.WireList(new GH_ENUM_System_ValueList(), link, 2, "S_LOCAL");
            doc.WireList(new GH_ENUM_BeamRibDistrType_ValueList(), link, 4);
            Six(doc, 1e6).Wire(0, link, 6);
            doc.Solve();

            var errors = link.RuntimeMessages(GH_RuntimeMessageLevel.Error);
            Assert.Contains("Invalid Master point input is given. Use 1 or 2 as input.", errors);
            Assert.Contains("Reference input is required, since local coordinate system is chosen.", errors);
        }

        [Fact]
        public void Spring_is_a_spring_line_with_characteristic_indices()
        {
            var doc = Host.NewDocument();
            var spring = doc.Add<GH_Spring>();
            // Two lines given to input 0 make one AxisLine holding two curves, not two springs.
            spring.Set(0, new Line(new Point3d(0, 0, 0), new Point3d(0, 0, -1)), new Line(new Point3d(1, 0, 0), new Point3d(1, 0, -1)));
            doc.WireList(new GH_ENUM_SpringDirection_ValueList(), spring, 1, "ESD_GLOBAL");
            // With (2, 2, 1), scX and scY read 2 and scZ reads 1.
            Six(doc, 2, 2, 1).Wire(0, spring, 2);
            doc.Solve();

            var s = spring.Value<Structs.AxisLine>();
            Assert.Equal((ELineType.LT_SPRING, ESpringDirection.ESD_GLOBAL), (s.lineType.t, s.springType.t));
            Assert.Equal(2, s.line.Count);
            Assert.Equal((2, 1), (s.springCharacteristics.scX.axisid, s.springCharacteristics.scZ.axisid));
            Assert.Contains("Spring characteristics: ", s.ToString());
        }

        [Fact]
        public void Spring_warns_of_missing_stiffness_or_isolator_inputs()
        {
            var doc = Host.NewDocument();
            var global = doc.Add<GH_Spring>();
            global.Set(0, new Line(new Point3d(0, 0, 0), new Point3d(0, 0, -1)));
            // A global spring with no stiffness or characteristic input raises only the stiffness
            // warning.
            doc.WireList(new GH_ENUM_SpringDirection_ValueList(), global, 1, "ESD_GLOBAL");
            var isolator = doc.Add<GH_Spring>();
            isolator.Set(0, new Line(new Point3d(0, 0, 0), new Point3d(0, 0, -1)));
            // The isolator direction needs its index and D2 instead; the last assertion shows that
            // the stiffness warning is then not raised.
            doc.WireList(new GH_ENUM_SpringDirection_ValueList(), isolator, 1, "ESD_SEISMIC_ISOLATOR");
            doc.Solve();

            Assert.Contains("Stiffness input is required for the selected Spring Direction.", global.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
            var warnings = isolator.RuntimeMessages(GH_RuntimeMessageLevel.Warning);
            Assert.Contains("Seismic Isolator Index input is required for the selected Spring Direction (seismic isolator).", warnings);
            Assert.Contains("Isolator D2 input is required for the selected Spring Direction (seismic isolator).", warnings);
            Assert.DoesNotContain("Stiffness input is required for the selected Spring Direction.", warnings);
        }

        // ---- Characteristics ----

        [Fact]
        public void Seismic_Isolator_rubber_characteristics_and_a_CLT_panel_not_yet_sent_go_into_text_and_integer_inputs()
        {
            var doc = Host.NewDocument();
            var isolator = doc.Add<GH_AxisIsolator>();
            // Inputs 2, 3, 4 and 9 read back as k1, kT, f1 and verticalStiffness. springType comes
            // out as eSpringISOL although no input names it.
            isolator.Set(0, "LRB");
            doc.WireList(new GH_ENUM_SpringParIsolatorType_ValueList(), isolator, 1, "eSpringRUBBER");
            isolator.Set(2, 8000.0); isolator.Set(3, 800.0); isolator.Set(4, 90.0); isolator.Set(9, 1e6);
            var panel = doc.Add<GH_XLAMFromLayers>();
            panel.Set(0, "My CLT");
            panel.Set(1, 0.04, 0.02, 0.04);
            // A string parameter fed by both outputs holds each item cast to text, which must
            // equal each item's own ToString, in wiring order.
            var text = doc.Add(new Grasshopper.Kernel.Parameters.Param_String());
            text.AddSource(isolator.Params.Output[0]); text.AddSource(panel.Params.Output[0]);
            // An integer parameter fed by the same two outputs reads 0 from each; neither item has
            // been sent in this test.
            var id = doc.Add(new Grasshopper.Kernel.Parameters.Param_Integer());
            id.AddSource(isolator.Params.Output[0]); id.AddSource(panel.Params.Output[0]);
            doc.Solve();

            var sc = isolator.Value<Structs.AxSpringCharacteristics>();
            Assert.Equal(("LRB", ESpringParType.eSpringISOL, ESpringParIsolatorType.eSpringRUBBER), (sc.name, sc.springType.t, sc.isolatorType.t));
            Assert.Equal((8000.0, 800.0, 90.0, 1e6), (sc.k1, sc.kT, sc.f1, sc.verticalStiffness));
            Assert.Equal(new[] { isolator.Out(0).Single().ToString(), panel.Out(0).Single().ToString() }, text.VolatileData.AllData(true).Select(g => g.ToString()));
            Assert.Equal(new[] { "0", "0" }, id.VolatileData.AllData(true).Select(g => g.ToString()));
        }

        [Fact]
        public void Seismic_Isolator_slider_without_friction_and_radius_gives_nothing()
        {
            var doc = Host.NewDocument();
            var isolator = doc.Add<GH_AxisIsolator>();
            isolator.Set(0, "FP");
            doc.WireList(new GH_ENUM_SpringParIsolatorType_ValueList(), isolator, 1, "eSpringSLIDER");
            // Only the vertical stiffness is set. Friction and radius are left empty, so both
            // warnings come and there is no output.
            isolator.Set(9, 1e6);
            doc.Solve();

            Assert.Empty(isolator.Out(0));
            var warnings = isolator.RuntimeMessages(GH_RuntimeMessageLevel.Warning);
            Assert.Contains("Friction coefficient (mu) must be defined for slider isolator.", warnings);
            Assert.Contains("Radius (R) must be defined for slider isolator.", warnings);
        }

        [Fact]
        public void Nonlinear_Spring_Characteristics_by_parameters_and_by_function()
        {
            var doc = Host.NewDocument();
            var byPar = doc.Add<GH_AxisSpringCharacteristics_NONLIN>();
            byPar.Set(0, "NL");
            doc.WireList(new GH_ENUM_SpringParDOFType_ValueList(), byPar, 1, "SpringDOFTrans");
            doc.WireList(new GH_ENUM_SpringParDampingType_ValueList(), byPar, 3);
            // Inputs 10 to 13 read back as k_T, resistanceDef_T, tangentStiffness_T and
            // resistance_T for the translational DOF.
            byPar.Set(10, 500.0); byPar.Set(11, true); byPar.Set(12, 50.0); byPar.Set(13, 20.0);
            var byFunc = doc.Add<GH_AxisSpringCharacteristics_NONLIN>();
            byFunc.Set(0, "F");
            doc.WireList(new GH_ENUM_SpringParDOFType_ValueList(), byFunc, 1, "SpringDOFRotDeg");
            doc.WireList(new GH_ENUM_SpringParDampingType_ValueList(), byFunc, 3);
            // Input 5 true switches the definition from parameters to a function: the NL
            // definition type reads eSpringPNL_FUNC, and inputs 6 and 7 give the displacement and
            // force points.
            byFunc.Set(5, true);
            byFunc.Set(6, -0.01, 0.0, 0.01);
            byFunc.Set(7, -5.0, 0.0, 5.0);
            doc.Solve();

            var p = byPar.Value<Structs.AxSpringCharacteristics>();
            Assert.Equal(("NL", ESpringParType.eSpringUSER, ESpringParDOFType.eSpringDOFTrans, ESpringParNLDefType.eSpringPNL_PAR), (p.name, p.springType.t, p.springDOFType.t, p.springNLDefType.t));
            Assert.Equal((500.0, true, 50.0, 20.0), (p.k_T, p.resistanceDef_T, p.tangentStiffness_T, p.resistance_T));
            // Input 4 is never set for byPar, yet the model taken is not eSpringLIN.
            Assert.NotEqual(ESpringParNNType.eSpringLIN, p.nnType.t);
            var f = byFunc.Value<Structs.AxSpringCharacteristics>();
            Assert.Equal(ESpringParNLDefType.eSpringPNL_FUNC, f.springNLDefType.t);
            Assert.Equal(new[] { -0.01, 0.0, 0.01 }, f.funcU);
            Assert.Equal(new[] { -5.0, 0.0, 5.0 }, f.funcF);
        }

        /// <summary>A plastic model set on the unwired Model input stays the model when the component solves again.</summary>
        [Fact]
        public void Nonlinear_Spring_Characteristics_keep_the_plastic_model_set_on_the_Model_input()
        {
            var doc = Host.NewDocument();
            var spring = doc.Add<GH_AxisSpringCharacteristics_NONLIN>();
            spring.Set(0, "P");
            doc.WireList(new GH_ENUM_SpringParDOFType_ValueList(), spring, 1, "SpringDOFTrans");
            doc.WireList(new GH_ENUM_SpringParDampingType_ValueList(), spring, 3);
            // The model is given as text on input 4, not from a value list, so nothing wired holds
            // it across solves.
            spring.Set(4, "eSpringNLP");
            doc.Solve();
            // Expiring and solving again reruns the component on the same inputs; the model must
            // still come out as eSpringNLP, not a default.
            spring.ExpireSolution(false);
            doc.Solve();

            Assert.Equal(ESpringParNNType.eSpringNLP, spring.Value<Structs.AxSpringCharacteristics>().nnType.t);
        }

        [Fact]
        public void Nonlinear_Spring_Characteristics_refuse_a_linear_model_and_the_warping_DOF()
        {
            var doc = Host.NewDocument();
            var linear = doc.Add<GH_AxisSpringCharacteristics_NONLIN>();
            linear.Set(0, "L");
            doc.WireList(new GH_ENUM_SpringParDOFType_ValueList(), linear, 1, "SpringDOFTrans");
            doc.WireList(new GH_ENUM_SpringParDampingType_ValueList(), linear, 3);
            // A value list picks eSpringLIN, which this component refuses: it gives no output,
            // only a warning.
            doc.WireList(new GH_ENUM_SpringParNNType_ValueList(), linear, 4, "eSpringLIN");
            var warping = doc.Add<GH_AxisSpringCharacteristics_NONLIN>();
            warping.Set(0, "W");
            // SpringDOFRotWarp is refused in the same way, so the warping component gives no
            // output either.
            doc.WireList(new GH_ENUM_SpringParDOFType_ValueList(), warping, 1, "SpringDOFRotWarp");
            doc.WireList(new GH_ENUM_SpringParDampingType_ValueList(), warping, 3);
            doc.Solve();

            Assert.Empty(linear.Out(0));
            Assert.Contains("Invalid model for this component. Select a nonlinear model.", linear.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
            Assert.Empty(warping.Out(0));
            Assert.Contains("Invalid DOF type for this component. Select translational or rotational DOF. Nonlinear characteristics are not available for warping DOF.", warping.RuntimeMessages(GH_RuntimeMessageLevel.Warning));
        }

        // ---- Mesh, reference, custom material ----

        [Fact]
        public void Mesh_reports_a_line_type_that_edges_cannot_have()
        {
            var doc = Host.NewDocument();
            var mesh = doc.Add<GH_AxMesh>();
            mesh.Set(0, Square());
            // Input 7 takes the line type for the mesh edges; a spring is none of truss, rib, beam
            // or simple line.
            doc.WireList(new GH_ENUM_LineType_ValueList(), mesh, 7, "LT_SPRING");
            doc.Solve();
            Assert.Contains("Selected line type is not valid for this component. Choose truss, rib, beam or simple line.", mesh.RuntimeMessages(GH_RuntimeMessageLevel.Error));
        }

        [Fact]
        public void Reference_needs_the_points_of_its_type_a_plane_three_distinct_ones_an_angle_none()
        {
            var doc = Host.NewDocument();
            var missing = doc.Add<GH_AxisReference>();
            // This plane reference has only points 1 and 2 set, so it gives no output.
            doc.WireList(new GH_ENUM_ReferenceType_ValueList(), missing, 0, "RT_PLANE");
            missing.Set(1, new Point3d(0, 0, 0));
            missing.Set(2, new Point3d(1, 0, 0));
            var coincident = doc.Add<GH_AxisReference>();
            doc.WireList(new GH_ENUM_ReferenceType_ValueList(), coincident, 0, "RT_PLANE");
            coincident.Set(1, new Point3d(0, 0, 0));
            coincident.Set(2, new Point3d(1, 0, 0));
            // Points 2 and 3 are the same, so the plane does not get three distinct points.
            coincident.Set(3, new Point3d(1, 0, 0));
            var angle = doc.Add<GH_AxisReference>();
            // An angle reference sets only input 4, which is read back as beta; it needs no points
            // and still gives output.
            doc.WireList(new GH_ENUM_ReferenceType_ValueList(), angle, 0, "RT_ANGLE");
            angle.Set(4, 0.5);
            doc.Solve();

            Assert.Equal((EReferenceType.RT_ANGLE, 0.5), (angle.Value<Structs.AxReference>().refType.t, angle.Value<Structs.AxReference>().beta));

            Assert.Empty(missing.Out(0));
            Assert.Contains("Point 3 input is required for this reference type.", missing.RuntimeMessages(GH_RuntimeMessageLevel.Error));
            Assert.Contains("Coincident points are not acceptable as input.", coincident.RuntimeMessages(GH_RuntimeMessageLevel.Error));
        }
            /// <summary>Sets every number input of the chosen material type (1 unless given), then expires the component as the inputs' menus do.</summary>
        static void Fill(GH_Mat_Custom mat, params (string nick, double value)[] given)
        {
            // Inputs before fixInputCount are skipped. Of the rest, only those typed "Number" are
            // set: each takes the value of the pair whose nickname matches, or 1.0 if none does,
            // and the first pair wins if a nickname is given twice. Example: Fill(mat, ("E_x",
            // 205000.0), ("f_y", 500.0)) sets E_x to 205000, f_y to 500, and f_u and every other
            // number to 1.0.
            for (int i = mat.fixInputCount; i < mat.Params.Input.Count; i++)
                if (mat.Params.Input[i].TypeName == "Number")
                    mat.Set(i, given.Where(g => g.nick == mat.Params.Input[i].NickName).Select(g => g.value).DefaultIfEmpty(1.0).First());
            // Passing false marks the component for recomputation without solving here; the
            // caller's doc.Solve then recomputes it.
            mat.ExpireSolution(false);
        }

        [Fact]
        public void Material_Custom_builds_the_material_type_chosen_on_the_component()
        {
            var doc = Host.NewDocument();
            var mat = doc.Add<GH_Mat_Custom>();
            mat.Attributes.PerformLayout();   // the canvas lays the component out: its button selects Steel
            mat.Set(0, "S 500 custom");
            doc.WireList(new GH_ENUM_NationalDesignCode_ValueList(), mat, 1, "ndcEuroCode");
            // Fill must come after the layout, because the number inputs it fills are those of the
            // type the button selected.
            Fill(mat, ("E_x", 205000.0), ("f_y", 500.0));
            doc.Solve();

            var m = mat.Value<Structs.Material>();
            Assert.Equal(("S 500 custom", "ndcEuroCode", EMaterialType.mtSteel), (m.name, m.designCode, m.matProps.MatType));
            var values = m.matProps.MatParameterList.ToDictionary(p => p.Nickname, p => p.DoubleValue);
            Assert.Equal((205000.0, 500.0, 1.0), (values["E_x"], values["f_y"], values["f_u"]));

            // Another type from the button's menu gives that type's inputs and material.
            mat.Menu.Items.OfType<System.Windows.Forms.ToolStripItem>().Single(i => i.Text == "Concrete").PerformClick();
            // Clicking rebuilds the inputs for concrete, so they are filled anew; f_y is not among
            // them, as the next assertion shows.
            Fill(mat);
            doc.Solve();
            Assert.DoesNotContain(mat.Params.Input, p => p.NickName == "f_y");
            Assert.Equal(EMaterialType.mtConcrete, mat.Value<Structs.Material>().matProps.MatType);
        }

        [Fact]
        public void Material_Custom_refuses_a_design_code_without_custom_materials()
        {
            var doc = Host.NewDocument();
            var mat = doc.Add<GH_Mat_Custom>();
            mat.Attributes.PerformLayout();
            mat.Set(0, "Alu");
            // The component refuses ndcAlu for custom materials: it gives no output and an error.
            doc.WireList(new GH_ENUM_NationalDesignCode_ValueList(), mat, 1, "ndcAlu");
            Fill(mat);
            doc.Solve();

            Assert.Empty(mat.Out(0));
            Assert.Contains("This national design code is null or can not be used to create custom materials.", mat.RuntimeMessages(GH_RuntimeMessageLevel.Error));
        }
            // ---- Sent to AxisVM ----

        [Fact]
        public void Sends_links_and_a_rigid_element_on_the_lines_sent_with_them()
        {
            // Sender returns the document with a sender component already in it; Send then returns
            // the AxisVM model that sender built.
            var (doc, sender) = SendTests.Sender();
            var column = Line(doc, new Point3d(0, 0, 0), new Point3d(0, 0, 1));
            var nn = doc.Add<GH_NNLink>();
            column.Wire(0, nn, 0);
            // Master point 2 and a global system need no reference, unlike the local case tested
            // earlier.
            nn.Set(1, 2);
            doc.WireList(new GH_ENUM_System_ValueList(), nn, 2, "S_GLOBAL");
            doc.WireList(new GH_ENUM_BeamRibDistrType_ValueList(), nn, 4);
            // x and y get 1e6 and z gets 3e6, so the z stiffness of the record shows which value
            // was sent.
            Six(doc, 1e6, 1e6, 3e6).Wire(0, nn, 6);
            var master = Line(doc, new Point3d(2, 0, 0), new Point3d(6, 0, 0));
            var slave = Line(doc, new Point3d(2, 1, 0), new Point3d(6, 1, 0));
            var start = Line(doc, new Point3d(2, 0, 0), new Point3d(2, 1, 0));
            var end = Line(doc, new Point3d(6, 0, 0), new Point3d(6, 1, 0));
            var ll = doc.Add<GH_LLLink>();
            master.Wire(0, ll, 0); slave.Wire(0, ll, 1); start.Wire(0, ll, 2); end.Wire(0, ll, 3);
            doc.WireList(new GH_ENUM_BeamRibDistrType_ValueList(), ll, 4);
            Six(doc, 5e4, 5e4, 5e4).Wire(0, ll, 6);
            var rigid = doc.Add<GH_RB>();
            var arm = Line(doc, new Point3d(0, 0, 1), new Point3d(1, 0, 1));
            arm.Wire(0, rigid, 0);
            // Every line that the links and the rigid element use is sent on input 2. The links on
            // input 13 and the rigid element on input 11 refer to these lines by the ids they get.
            foreach (var l in new[] { column, master, slave, start, end, arm }) l.Wire(0, sender, 2);
            nn.Wire(0, sender, 13);
            ll.Wire(0, sender, 13);
            rigid.Wire(0, sender, 11);
            // Select Items finds the node-to-node link sent by its id.
            var select = doc.Add<GH_AxSelectItems>();
            // Sender output 1 carries the AxisAppData, which Select Items uses to find items in
            // the model.
            sender.Wire(1, select, 0);
            nn.Wire(0, select, 2);

            var model = doc.Send(sender);
            // The solve runs until the select component outputs a true boolean, because selection
            // can only follow sending.
            doc.Solve(() => select.Out(0).OfType<Grasshopper.Kernel.Types.GH_Boolean>().Any(b => b.Value));
            int nnId = nn.Value<Structs.AxLink>().axisid;
            // The id must be positive, which it is only after sending, and the model must report
            // that link as selected; the failure text carries the select component's messages.
            Assert.True(nnId > 0 && model.LinkElements.get_Selected(nnId) == ELongBoolean.lbTrue, "link " + nnId + " not selected; " + string.Join("; ", select.Problems()));

            // Host.Held gives the calls made on the model's link elements, each with a Kind and
            // its arguments; exactly one AddNN and one AddLL are expected.
            var links = Host.Held(model.LinkElements);
            var nnRec = (RNNLinkElementRec)links.Single(i => i.Kind == "AddNN").Args[0];
            // The link's line id must be the single id the column line got when it was sent.
            Assert.Equal(column.Value<Structs.AxisLine>().axisid_line.Single(), nnRec.LineId);
            Assert.Equal((2, ESystem.S_GLOBAL, 3e6), (nnRec.MasterPoint, nnRec.SystemGLR, nnRec.Stiffnesses.z));
            var llRec = (RLLLinkElementRec)links.Single(i => i.Kind == "AddLL").Args[0];
            Assert.Equal(5e4, llRec.Stiffnesses.z);
            // The rigid body's first argument is an array of line ids, equal to the ids the arm
            // line got.
            var body = (System.Array)Host.Held(model.RigidBodies).Single().Args[0];
            Assert.Equal(arm.Value<Structs.AxisLine>().axisid_line, body.Cast<int>());
        }

        /// <summary>Two node-to-node links sent give each link's id once, in their order.</summary>
        [Fact]
        public void Ids_of_two_sent_node_to_node_links_come_once_each()
        {
            var (doc, sender) = SendTests.Sender();
            // ToList runs the Select at once, so both columns and links are added and wired to the
            // sender before Send; if it were left lazy, nothing would be built.
            var links = new[] { 0, 3 }.Select(x =>
            {
                var column = Line(doc, new Point3d(x, 0, 0), new Point3d(x, 0, 1));
                var nn = doc.Add<GH_NNLink>();
                column.Wire(0, nn, 0);
                nn.Set(1, 2);
                doc.WireList(new GH_ENUM_System_ValueList(), nn, 2, "S_GLOBAL");
                doc.WireList(new GH_ENUM_BeamRibDistrType_ValueList(), nn, 4);
                Six(doc, 1e6).Wire(0, nn, 6);
                column.Wire(0, sender, 2);
                nn.Wire(0, sender, 13);
                return nn;
            }).ToList();

            doc.Send(sender);
            var sent = links.Select(l => l.Value<Structs.AxLink>()).ToList();
            // GetAxItemIDs looks up the node-to-node link ids for the sent links, in the order of
            // the list it is given.
            var ids = sender.Out<AxisAppData>(1).Value.GetAxItemIDs(new Structs.ENUM_ItemType(GHAxItemType.itNNLink), sent);

            // Equal on sequences checks count and order, so a link listed twice or two ids swapped
            // would fail.
            Assert.Equal(sent.Select(l => l.axisid), ids);
        }

        [Fact]
        public void Sends_a_mesh_as_surface_with_its_elastic_foundation()
        {
            var (doc, sender) = SendTests.Sender();
            var mesh = doc.Add<GH_AxMesh>();
            mesh.Set(0, Square());
            // Input 1 sets a plate and input 2 sets a thickness of 0.25; both are read back from
            // the surface attributes.
            doc.WireList(new GH_ENUM_SurfaceType_ValueList(), mesh, 1, "ST_PLATE");
            mesh.Set(2, 0.25);
            var stiffness = doc.Add<GH_XYZ>();
            stiffness.Set(2, 5000.0);
            var foundation = doc.Add<GH_SurfS>();
            mesh.Wire(0, foundation, 0);
            stiffness.Wire(0, foundation, 2);
            var supports = doc.Add<GH_Supports>();
            // The surface support goes into input 2 of GH_Supports; the line support in a later
            // test uses input 1.
            foundation.Wire(0, supports, 2);
            mesh.Wire(0, sender, 4);
            supports.Wire(0, sender, 10);

            var model = doc.Send(sender);

            // There are four nodes, one per mesh vertex, so corners shared by two edges are not
            // duplicated.
            Assert.Equal(4, model.Nodes.Count);
            var surface = (RSurface)Host.Held(model.Surfaces).Single().Args[0];
            Assert.Equal((ESurfaceType.ST_PLATE, 0.25, 4), (surface.Attr.SurfaceType, surface.Attr.Thickness, surface.N));
            // The quad's lines run around its boundary: each shares a node with the next.
            var lines = Host.Held(model.Lines).Select(l => (RLineData)l.Args[0]).ToList();
            // Line indices on the surface are 1-based, so id 1 is lines[0].
            var quad = new[] { surface.LineIndex1, surface.LineIndex2, surface.LineIndex3, surface.LineIndex4 }.Select(id => lines[id - 1]).ToList();
            // For k = 3, the next line is (3 + 1) % 4 = 0, so the last edge must also meet the
            // first, which closes the loop.
            Assert.All(Enumerable.Range(0, 4), k => Assert.NotEmpty(new[] { quad[k].NodeId1, quad[k].NodeId2 }.Intersect(new[] { quad[(k + 1) % 4].NodeId1, quad[(k + 1) % 4].NodeId2 })));
            // MaterialId is 1-based in the same way; the surface gets "S 235" even though no
            // material was wired to the mesh.
            Assert.Equal("S 235", Host.Held(model.Materials)[surface.Attr.MaterialId - 1].Name);
            var support = Host.Held(model.SurfaceSupports).Single();
            Assert.Equal(1, support.Args[0]);
            Assert.Equal(5000.0, ((RStiffnessesXYZ)support.Args[1]).z);
        }

        [Fact]
        public void Sends_spring_characteristics_by_name_and_a_reference()
        {
            var (doc, sender) = SendTests.Sender();
            var warping = doc.Add<GH_WarpingChar>();
            warping.Set(0, "Fork");
            warping.Set(1, 0.5);
            var isolator = doc.Add<GH_AxisIsolator>();
            isolator.Set(0, "LRB");
            doc.WireList(new GH_ENUM_SpringParIsolatorType_ValueList(), isolator, 1, "eSpringRUBBER");
            isolator.Set(2, 8000.0); isolator.Set(3, 800.0); isolator.Set(4, 90.0); isolator.Set(9, 1e6);
            var nonlinear = doc.Add<GH_AxisSpringCharacteristics_NONLIN>();
            nonlinear.Set(0, "NL");
            doc.WireList(new GH_ENUM_SpringParDOFType_ValueList(), nonlinear, 1, "SpringDOFTrans");
            doc.WireList(new GH_ENUM_SpringParDampingType_ValueList(), nonlinear, 3);
            nonlinear.Set(10, 500.0);
            var reference = doc.Add<GH_AxisReference>();
            doc.WireList(new GH_ENUM_ReferenceType_ValueList(), reference, 0, "RT_VECTOR");
            reference.Set(1, new Point3d(0, 0, 0));
            reference.Set(2, new Point3d(0, 1, 0));
            // A line spring on NL in X, and a beam whose start is released semi-rigidly about YY on the rotational K1.
            var chars = doc.Add<GH_XYZXXYYZZ_SC>();
            nonlinear.Wire(0, chars, 0);
            var spring = doc.Add<GH_Spring>();
            spring.Set(0, new Line(new Point3d(0, 0, 0), new Point3d(0, 0, -1)));
            doc.WireList(new GH_ENUM_SpringDirection_ValueList(), spring, 1, "ESD_GLOBAL");
            chars.Wire(0, spring, 2);
            // Springs given by characteristic ids (1, 1, 2), and an isolator given by the id of LRB.
            var byIds = doc.Add<GH_Spring>();
            byIds.Set(0, new Line(new Point3d(0, 1, 0), new Point3d(0, 1, -1)));
            doc.WireList(new GH_ENUM_SpringDirection_ValueList(), byIds, 1, "ESD_GLOBAL");
            Six(doc, 1, 1, 2).Wire(0, byIds, 2);
            var isolatorById = doc.Add<GH_Spring>();
            isolatorById.Set(0, new Line(new Point3d(0, 2, 0), new Point3d(0, 2, -1)));
            doc.WireList(new GH_ENUM_SpringDirection_ValueList(), isolatorById, 1, "ESD_SEISMIC_ISOLATOR");
            isolatorById.Set(3, 2); isolatorById.Set(4, 0.2);
            // SemiRigid from ElementsTests gives a characteristic component and a release; the
            // release feeds input 4 of GH_AxReleases, and that component feeds beam input 17.
            var (k1, release) = ElementsTests.SemiRigid(doc);
            var releases = doc.Add<GH_AxReleases>();
            release.Wire(0, releases, 4);
            var beam = Beam(doc);
            releases.Wire(0, beam, 17);
            // The solve runs until the beam has output, before the rest is wired to the sender.
            doc.Solve(() => beam.Out(0).Count > 0);
            // All four characteristics go to input 15 in the order Fork, LRB, NL, K1, which is the
            // order the model receives them in.
            warping.Wire(0, sender, 15); isolator.Wire(0, sender, 15); nonlinear.Wire(0, sender, 15); k1.Wire(0, sender, 15);
            reference.Wire(0, sender, 14);
            spring.Wire(0, sender, 2); byIds.Wire(0, sender, 2); isolatorById.Wire(0, sender, 2); beam.Wire(0, sender, 2);

            var model = doc.Send(sender);

            Assert.Equal(new[] { "Fork", "LRB", "NL", "K1" }, Host.Held(model.SpringParams).Select(i => i.Name));
            // Sender output 0, which the last test prints as errors, holds nothing.
            Assert.Empty(sender.Out(0));
            System.Array attrs = null;
            // Attributes are read for the three spring lines in wiring order: spring, byIds,
            // isolatorById.
            model.Lines.BulkGetAttr_V161(new[] { spring, byIds, isolatorById }.Select(springLine => springLine.Value<Structs.AxisLine>().axisid_line.Single()).ToArray(), ref attrs);
            // The spring reaches NL through the characteristics component, and NL is third in the
            // sent list after Fork and LRB, so its x characteristic becomes 3.
            Assert.Equal(3, ((RLineAttr_V161)attrs.GetValue(0)).SpringCharacteristics.x);
            var byId = ((RLineAttr_V161)attrs.GetValue(1)).SpringCharacteristics;
            // Ids given directly as numbers reach the model unchanged as 1, 1 and 2.
            Assert.Equal((1, 1, 2), (byId.x, byId.y, byId.z));
            // The isolator index 2 set on input 3 arrives unchanged; LRB is second in the sent
            // list.
            Assert.Equal(2, ((RLineAttr_V161)attrs.GetValue(2)).SeismicIsolatorIndex);
            Assert.Equal(EReferenceType.RT_VECTOR, ((RReference)Host.Held(model.References).Single().Args[0]).ReferenceType);
            Assert.True(reference.Value<Structs.AxReference>().axisid > 0);
            var sc = warping.Value<Structs.AxSpringCharacteristics>();
            // SPT_WARPING comes out without any input naming it, and 0.5 is the value of input 1.
            Assert.Equal((ESpringParType.SPT_WARPING, 0.5), (sc.springType.t, sc.wF));
            var r = reference.Value<Structs.AxReference>();
            Assert.Equal((new Point3d(0, 0, 0), new Point3d(0, 1, 0)), (r.P1, r.P2));
        }

        [Fact]
        public void Sends_an_eccentric_beam_on_elastic_foundation()
        {
            var (doc, sender) = SendTests.Sender();
            // The helper's beam brings S 235 and I 120, so the member has both a material and a
            // section to index.
            var beam = Beam(doc);
            var ecc = doc.Add<GH_AxLineExcentricity>();
            doc.WireList(new GH_ENUM_LEccType_ValueList(), ecc, 0, "EccentricityType_CustomOffset");
            doc.WireList(new GH_ENUM_LEccType_ValueList(), ecc, 1, "EccentricityType_CustomOffset");
            // Input 6 is start z and input 8 is end z, following the same order as in the
            // eccentricity test: start y, start z, end y, end z from input 5.
            ecc.Set(6, 0.1); ecc.Set(8, 0.2);
            ecc.Wire(0, beam, 13);
            var foundation = doc.Add<GH_LS>();
            beam.Wire(0, foundation, 0);
            doc.WireList(new GH_ENUM_LineSupportType_ValueList(), foundation, 3, "LST_PASTERNAK_BEAM");
            // Only the z stiffness, 2000, is given; the 150 on input 5 is read back as the shear
            // stiffness.
            Six(doc, 0, 0, 2000).Wire(0, foundation, 4);
            foundation.Set(5, 150.0);
            var supports = doc.Add<GH_Supports>();
            foundation.Wire(0, supports, 1);
            beam.Wire(0, sender, 2);
            supports.Wire(0, sender, 10);

            var model = doc.Send(sender);

            // The beam is sent as a member, so its attributes are read with the member id, not a
            // line id.
            int member = beam.Value<Structs.AxisLine>().axisid_member.Single();
            System.Array attrs = null;
            model.Members.BulkGetMembers_V161(new[] { member }, ref attrs);
            var attr = (RLineAttr_V161)attrs.GetValue(0);
            // The custom offsets 0.1 and 0.2 arrive as the z of the start and end eccentricities.
            Assert.Equal((ELineType.LT_BEAM, ELEEccType.EccentricityType_CustomOffset, 0.1, 0.2), (attr.LineType, attr.StartEccentricityType, attr.StartEccentricity.z, attr.EndEccentricity.z));
            Assert.True(attr.MaterialIndex > 0 && attr.StartCrossSectionIndex > 0, "material and section indices: " + attr.MaterialIndex + ", " + attr.StartCrossSectionIndex);
            var bed = (RBulkMemberWSSupport)Host.Held(model.MembersSupports).Single().Args[0];
            Assert.Equal((member, ELineSupportType.LST_PASTERNAK_BEAM, 2000.0, 150.0), (bed.MemberID, bed.SupportType, bed.Stiffnesses.z, bed.ShearStiffness));
        }

        /// <summary>
        /// Every sender sends a gap line given with no local x orientation along its line, as a beam
        /// without one is sent, instead of failing on the missing orientation.
        /// </summary>
        [Fact]
        public void Senders_send_a_gap_without_a_local_x_orientation_along_its_line()
        {
            // AxisVM is registered once, before any sender in the loop is made.
            Host.RegisterAxisVM();
            var at = new Line(new Point3d(0, 0, 0), new Point3d(0, 0, -1));
            // The gap is built directly as an AxisLine of type EGT_GapOnly, with null as its
            // second argument, not through a component. The V5 senders take the
            // AxisLine_OBSOLETE_V5p0 form, built from Rhino Lines.
            var gap = new AxisLine(new System.Collections.Generic.List<Curve> { new LineCurve(at) }, null, new Structs.ENUM_GapType(EGapType.EGT_GapOnly), 1e6, 0, 0);
            var oldGap = new AxisLine_OBSOLETE_V5p0(new System.Collections.Generic.List<Line> { at }, null, new Structs.ENUM_GapType(EGapType.EGT_GapOnly), 1e6, 0, 0);
            var data = new AxisData(true, null, null, false, false, false, false, null, false);
            var v5 = new AxisData_OBSOLETE_V5p0(true, null, false, false, false, false, false);
            // Each tuple pairs a sender with settings of the type it reads and a gap of the type
            // it takes. The three newest senders share data and gap, V7p2 and V6p2 get their own
            // settings, and both V5 senders share v5 and oldGap.
            foreach (var (sender, settings, line) in new (GH_Component, object, object)[] { (new GrassHopperToAxisVMComponent(), data, gap),
                (new GrassHopperToAxisVMComponent_OBSOLETE_V8p2(), data, gap), (new GrassHopperToAxisVMComponent_OBSOLETE_V8p0(), data, gap),
                (new GrassHopperToAxisVMComponent_OBSOLETE_V7p2(), new AxisData_OBSOLETE_V7p2(true, null, false, false, false, false, null, false), gap),
                (new GrassHopperToAxisVMComponent_OBSOLETE_V6p2(), new AxisData_OBSOLETE_V7p0(true, null, false, false, false, false, null), gap),
                (new GrassHopperToAxisVMComponent_OBSOLETE_V5p1(), v5, oldGap), (new GrassHopperToAxisVMComponent_OBSOLETE_V5p0(), v5, oldGap) })
            {
                // Each sender gets a fresh document, so one sender's model cannot satisfy the next
                // sender's check.
                var doc = Host.NewDocument();
                doc.Add(sender);
                sender.Set(0, settings);
                // Settings go into input 0 and the gap into input 2, the line input the other send
                // tests use.
                sender.Set(2, line);
                sender.ExpireSolution(false);
                // The solve runs until the sender keeps a model with exactly one line.
                doc.Solve(() => sender.KeptModel() is AxisVMModel m && m.Lines.Count == 1);
                System.Array attrs = null;
                // Line id 1 is the only line sent; if no model was kept, attrs stays null.
                sender.KeptModel()?.Lines.BulkGetAttr_V161(new[] { 1 }, ref attrs);
                var attr = (RLineAttr_V161?)attrs?.GetValue(0);
                // Null-conditional access turns a missing model into a failed assertion that names
                // the sender and shows its output and problems, rather than an exception. Every
                // sender must send LT_GAP with MLXO_LINE, except V5p0, whose expected orientation
                // is the enum's default value.
                Assert.True(attr?.LineType == ELineType.LT_GAP && attr?.LocalXOrientation == (sender is GrassHopperToAxisVMComponent_OBSOLETE_V5p0 ? default(EMemberLocXOrientation) : EMemberLocXOrientation.MLXO_LINE),
                    sender.Name + " sent " + attr?.LineType + " " + attr?.LocalXOrientation + " | errors: " + string.Join("; ", sender.Out(0)) + string.Join("; ", sender.Problems()));
            }
        }
    }
}
